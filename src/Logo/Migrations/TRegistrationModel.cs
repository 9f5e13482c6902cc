/*
 * Migration that creates the TRegistrationModels table with an auto-incrementing TOrderID as its
 * key, and drops the table on rollback.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TRegistrationModel : DbMigration
    {
        public override void Up()
        {
            // CompanyID and MakeupMoney are required, and MakeupMoney is stored as a double, so
            // amounts are floating point; InvoiceNumber and AdditionalInformation may be null.
            CreateTable(
                "dbo.TRegistrationModels",
                c => new
                    {
                        TOrderID = c.Int(nullable: false, identity: true),
                        CompanyID = c.Int(nullable: false),
                        InvoiceNumber = c.String(),
                        MakeupMoney = c.Double(nullable: false),
                        AdditionalInformation = c.String(),
                    })
                .PrimaryKey(t => t.TOrderID);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.TRegistrationModels");
        }
    }
}
