/*
 * Changes the dbo.CustomerModels table through Entity Framework migrations: Up adds four columns,
 * makes Email required, and drops Whatup and Anniversary, while Down reverses each of those steps
 * in the opposite order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerModel1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CustomerModels", "Landmark", c => c.String());
            AddColumn("dbo.CustomerModels", "AlternetMobile", c => c.String(maxLength: 10));
            AddColumn("dbo.CustomerModels", "Password", c => c.String(nullable: false));
            AddColumn("dbo.CustomerModels", "Unniversary", c => c.DateTime());
            AlterColumn("dbo.CustomerModels", "Email", c => c.String(nullable: false));
            DropColumn("dbo.CustomerModels", "Whatup");
            DropColumn("dbo.CustomerModels", "Anniversary");
        }
        
        public override void Down()
        {
            // Columns dropped by Up are created again first, but they come back empty, without the
            // values they held before.
            AddColumn("dbo.CustomerModels", "Anniversary", c => c.DateTime());
            AddColumn("dbo.CustomerModels", "Whatup", c => c.String(maxLength: 10));
            // Email goes back to an optional string with no length limit.
            AlterColumn("dbo.CustomerModels", "Email", c => c.String());
            DropColumn("dbo.CustomerModels", "Unniversary");
            DropColumn("dbo.CustomerModels", "Password");
            DropColumn("dbo.CustomerModels", "AlternetMobile");
            DropColumn("dbo.CustomerModels", "Landmark");
        }
    }
}
