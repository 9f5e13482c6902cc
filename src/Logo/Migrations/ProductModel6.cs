/*
 * Replaces the Description column of dbo.ProductModels with ShortDescription and FullDescription
 * and adds a required double DeliveryCharge; Down undoes these steps in reverse order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel6 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProductModels", "ShortDescription", c => c.String());
            AddColumn("dbo.ProductModels", "FullDescription", c => c.String());
            AddColumn("dbo.ProductModels", "DeliveryCharge", c => c.Double(nullable: false));
            // The drop runs after the new columns exist, and this migration moves no Description
            // text into them.
            DropColumn("dbo.ProductModels", "Description");
        }
        
        public override void Down()
        {
            AddColumn("dbo.ProductModels", "Description", c => c.String());
            DropColumn("dbo.ProductModels", "DeliveryCharge");
            DropColumn("dbo.ProductModels", "FullDescription");
            DropColumn("dbo.ProductModels", "ShortDescription");
        }
    }
}
