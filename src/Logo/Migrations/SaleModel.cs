/*
 * Up adds a nullable text SaleMode column to dbo.SalesModels, and Down removes it along with its
 * values.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SaleModel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SalesModels", "SaleMode", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.SalesModels", "SaleMode");
        }
    }
}
