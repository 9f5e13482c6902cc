/*
 * Adds a product code, a brand number and four picture columns to dbo.ProductModels, and Down
 * removes them in reverse order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel2 : DbMigration
    {
        public override void Up()
        {
            // ProductCode and BrandID are both non-nullable, so rows already in the table need a
            // value when each column is added.
            AddColumn("dbo.ProductModels", "ProductCode", c => c.String(nullable: false));
            AddColumn("dbo.ProductModels", "BrandID", c => c.Int(nullable: false));
            // The four picture columns allow null, so existing rows simply hold null in them.
            AddColumn("dbo.ProductModels", "Picture1", c => c.String());
            AddColumn("dbo.ProductModels", "Picture2", c => c.String());
            AddColumn("dbo.ProductModels", "Picture3", c => c.String());
            AddColumn("dbo.ProductModels", "Picture4", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProductModels", "Picture4");
            DropColumn("dbo.ProductModels", "Picture3");
            DropColumn("dbo.ProductModels", "Picture2");
            DropColumn("dbo.ProductModels", "Picture1");
            DropColumn("dbo.ProductModels", "BrandID");
            DropColumn("dbo.ProductModels", "ProductCode");
        }
    }
}
