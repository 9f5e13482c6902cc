/*
 * Adds AlertStockQty, a non-nullable double, to dbo.ProductModels in Up; Down drops the same
 * column and discards what it stored.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel5 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProductModels", "AlertStockQty", c => c.Double(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProductModels", "AlertStockQty");
        }
    }
}
