/*
 * Schema step that creates a product packing table and adds an order number column to sales, with
 * Down reversing both in opposite order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SaleModel2 : DbMigration
    {
        public override void Up()
        {
            // ProductPackingID has no identity: true, so packing rows need caller-assigned keys;
            // retail price is an int while weight and volume are doubles.
            CreateTable(
                "dbo.ProductPackingModels",
                c => new
                    {
                        ProductPackingID = c.Int(nullable: false),
                        TP_ProductPackingBarcode = c.String(),
                        TPA_ProductAmountID = c.Int(nullable: false),
                        TP_ProductPackingAmount = c.Int(nullable: false),
                        TP_ProductPackingPiece = c.Boolean(nullable: false),
                        TP_ProductPackingWeight = c.Double(nullable: false),
                        TP_ProductPackingVolume = c.Double(nullable: false),
                        TP_ProductPackingRetailPrice = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ProductPackingID);
            
            // Nullable string column, so existing sales rows receive null.
            AddColumn("dbo.SalesModels", "OrderNo", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.SalesModels", "OrderNo");
            DropTable("dbo.ProductPackingModels");
        }
    }
}
