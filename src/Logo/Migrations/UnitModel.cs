/*
 * Entity Framework migration that swaps the dbo.CustomerModels table for dbo.RegistrationModels,
 * whose columns match but whose identity key is named RegistrationID. Up creates the new table and
 * drops the old one, and Down undoes both steps.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UnitModel : DbMigration
    {
        public override void Up()
        {
            // Mobile_No is required and limited to 10 characters; Offline_mobile_No has the same
            // limit but may be null.
            CreateTable(
                "dbo.RegistrationModels",
                c => new
                    {
                        RegistrationID = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Date_Of_Registration = c.DateTime(nullable: false),
                        Mobile_No = c.String(nullable: false, maxLength: 10),
                        Offline_mobile_No = c.String(maxLength: 10),
                        Age = c.String(),
                        Email = c.String(nullable: false),
                        Location = c.String(),
                        Symptoms = c.String(),
                        Budget = c.String(),
                    })
                .PrimaryKey(t => t.RegistrationID);
            
            // No rows are copied before this drop, so existing customer data is discarded when
            // migrating forward.
            DropTable("dbo.CustomerModels");
        }
        
        public override void Down()
        {
            // Rolling back restores the old schema only; rows in RegistrationModels are dropped
            // below, not moved back.
            CreateTable(
                "dbo.CustomerModels",
                c => new
                    {
                        CustomerID = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Date_Of_Registration = c.DateTime(nullable: false),
                        Mobile_No = c.String(nullable: false, maxLength: 10),
                        Offline_mobile_No = c.String(maxLength: 10),
                        Age = c.String(),
                        Email = c.String(nullable: false),
                        Location = c.String(),
                        Symptoms = c.String(),
                        Budget = c.String(),
                    })
                .PrimaryKey(t => t.CustomerID);
            
            DropTable("dbo.RegistrationModels");
        }
    }
}
