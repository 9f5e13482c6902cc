/*
 * Schema step that adds two order tables and a payment gateway name column, with Down undoing Up
 * in reverse order so a rollback restores the earlier schema.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PaymentModel2 : DbMigration
    {
        public override void Up()
        {
            // Keys are plain non-nullable ints without identity: true, so the database does not
            // generate them and every insert must supply its own TOrderID.
            CreateTable(
                "dbo.TOrderModels",
                c => new
                    {
                        TOrderID = c.Int(nullable: false),
                        TProduct_ProductID = c.Int(nullable: false),
                        ThO_OrachheadID = c.String(),
                        ThO_OrderID = c.String(),
                    })
                .PrimaryKey(t => t.TOrderID);
            
            // ProductPackingID is stored as a plain int, and this migration declares no foreign
            // key for it, so no constraint added here checks it against a packing row.
            CreateTable(
                "dbo.TOrderTransModels",
                c => new
                    {
                        TOrderTransID = c.Int(nullable: false),
                        ProductPackingID = c.Int(nullable: false),
                        TO_OrderTransExclusive = c.Int(nullable: false),
                        TO_OrderTransWeight = c.Double(nullable: false),
                        TO_OrderTransQuantity = c.Int(nullable: false),
                        TO_OrderTransUnitTotal = c.Double(nullable: false),
                        TO_OrderTransTotal = c.Double(nullable: false),
                        TO_OrderTransCancelQuantity = c.Double(nullable: false),
                        TO_OrderTransCancelTotal = c.Double(nullable: false),
                        TO_OrderTransNetTotal = c.Double(nullable: false),
                        TO_OrderQuantity = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.TOrderTransID);
            
            // The new column is a nullable string, so existing payment rows simply get null.
            AddColumn("dbo.PaymentModels", "yPaymentGetwayName", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.PaymentModels", "yPaymentGetwayName");
            DropTable("dbo.TOrderTransModels");
            DropTable("dbo.TOrderModels");
        }
    }
}
