/*
 * Entity Framework migration that reshapes the dbo.CustomerModels table: Up adds three columns and
 * drops three others, and Down undoes each step.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerModel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CustomerModels", "ReferalCode", c => c.String());
            AddColumn("dbo.CustomerModels", "RegistrationDate", c => c.DateTime());
            AddColumn("dbo.CustomerModels", "Password", c => c.String(maxLength: 10));
            // Dropping these columns discards their stored values, and Down recreates the columns
            // without their contents.
            DropColumn("dbo.CustomerModels", "Country");
            DropColumn("dbo.CustomerModels", "Whatup");
            DropColumn("dbo.CustomerModels", "ProfessionID");
        }
        
        /// <summary>
        /// Steps run in the reverse order of Up, restoring each dropped column with the type
        /// declared here.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.CustomerModels", "ProfessionID", c => c.Int(nullable: false));
            AddColumn("dbo.CustomerModels", "Whatup", c => c.String(maxLength: 10));
            AddColumn("dbo.CustomerModels", "Country", c => c.String());
            DropColumn("dbo.CustomerModels", "Password");
            DropColumn("dbo.CustomerModels", "RegistrationDate");
            DropColumn("dbo.CustomerModels", "ReferalCode");
        }
    }
}
