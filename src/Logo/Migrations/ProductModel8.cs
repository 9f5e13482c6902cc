/*
 * Schema step adding a required floating-point Price column to products; Down drops it again,
 * discarding any stored prices.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel8 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProductModels", "Price", c => c.Double(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProductModels", "Price");
        }
    }
}
