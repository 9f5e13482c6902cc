/*
 * Up adds a required DeliveryCharge number to dbo.SalesTransModels and retypes CustomerID on
 * dbo.SalesModels from text to a required integer; Down reverses both in reverse order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SaleModel1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SalesTransModels", "DeliveryCharge", c => c.Double(nullable: false));
            // This conversion succeeds only if every stored CustomerID is non-null text that
            // parses as an integer, such as "42".
            AlterColumn("dbo.SalesModels", "CustomerID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.SalesModels", "CustomerID", c => c.String());
            DropColumn("dbo.SalesTransModels", "DeliveryCharge");
        }
    }
}
