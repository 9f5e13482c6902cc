/*
 * Adds a SealPicture string column to companies and a SaleState flag to sales; Down drops them in
 * reverse order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SalesModel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CompanyModels", "SealPicture", c => c.String());
            // SaleState is nullable: false, so every sales row must hold a value once this runs.
            AddColumn("dbo.SalesModels", "SaleState", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.SalesModels", "SaleState");
            DropColumn("dbo.CompanyModels", "SealPicture");
        }
    }
}
