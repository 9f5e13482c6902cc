/*
 * Adds a required double StockQty column to dbo.ProductModels when applied, and drops it again
 * when the migration is rolled back.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel4 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProductModels", "StockQty", c => c.Double(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProductModels", "StockQty");
        }
    }
}
