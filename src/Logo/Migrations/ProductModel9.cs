/*
 * Adds a nullable HSNCode string column to dbo.ProductModels; Down removes it and discards any
 * stored codes.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel9 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProductModels", "HSNCode", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProductModels", "HSNCode");
        }
    }
}
