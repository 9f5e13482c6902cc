/*
 * Migration that swaps RegistrationID on dbo.PaymentModels for CustomerID and SaleID columns, with
 * Down reversing it.
 */
namespace Logo.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PaymentModel1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PaymentModels", "CustomerID", c => c.Int(nullable: false));
            AddColumn("dbo.PaymentModels", "SaleID", c => c.Int(nullable: false));
            DropColumn("dbo.PaymentModels", "RegistrationID");
        }
        
        public override void Down()
        {
            // Down recreates RegistrationID empty, because the values dropped in Up cannot be
            // restored.
            AddColumn("dbo.PaymentModels", "RegistrationID", c => c.Int(nullable: false));
            DropColumn("dbo.PaymentModels", "SaleID");
            DropColumn("dbo.PaymentModels", "CustomerID");
        }
    }
}
