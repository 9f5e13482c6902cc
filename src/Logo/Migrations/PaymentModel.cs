/*
 * An Entity Framework 6 code-first migration that creates two payment tables with identical
 * columns and adds a PaymentStatus text column to dbo.RegistrationModels. The migrations runner
 * calls Up to apply it and Down to revert it. The generated partial supplies the migration Id it
 * is tracked under.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PaymentModel : DbMigration
    {
        public override void Up()
        {
            // PaymentID is an identity primary key, so the database assigns it on insert;
            // c.String() with no arguments gives nullable text columns, while the int, DateTime
            // and double columns are required.
            CreateTable(
                "dbo.PaymentModels",
                c => new
                    {
                        PaymentID = c.Int(nullable: false, identity: true),
                        RegistrationID = c.Int(nullable: false),
                        OrderID = c.String(),
                        TXN_DT = c.DateTime(nullable: false),
                        TXN_AMT = c.Double(nullable: false),
                        STATUS = c.String(),
                        RESPCODE = c.String(),
                        RESPMSG = c.String(),
                        GATEWAYNAME = c.String(),
                        BANKTXNID = c.String(),
                        BANKNAME = c.String(),
                        PAYMENTMODE = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PaymentID);
            
            // Same schema as dbo.PaymentModels, with no foreign key linking the two tables.
            CreateTable(
                "dbo.RegistrationPaymentModels",
                c => new
                    {
                        PaymentID = c.Int(nullable: false, identity: true),
                        RegistrationID = c.Int(nullable: false),
                        OrderID = c.String(),
                        TXN_DT = c.DateTime(nullable: false),
                        TXN_AMT = c.Double(nullable: false),
                        STATUS = c.String(),
                        RESPCODE = c.String(),
                        RESPMSG = c.String(),
                        GATEWAYNAME = c.String(),
                        BANKTXNID = c.String(),
                        BANKNAME = c.String(),
                        PAYMENTMODE = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PaymentID);
            
            // The column is nullable, so existing registration rows need no default value.
            AddColumn("dbo.RegistrationModels", "PaymentStatus", c => c.String());
        }
        
        public override void Down()
        {
            // Steps run in the reverse order of Up: the added column first, then the tables in the
            // opposite order of creation.
            DropColumn("dbo.RegistrationModels", "PaymentStatus");
            DropTable("dbo.RegistrationPaymentModels");
            DropTable("dbo.PaymentModels");
        }
    }
}
