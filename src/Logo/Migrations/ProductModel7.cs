/*
 * Adds a nullable string DisplayOn column to dbo.ProductModels on Up; Down drops that column
 * again.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel7 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProductModels", "DisplayOn", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProductModels", "DisplayOn");
        }
    }
}
