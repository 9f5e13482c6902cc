/*
 * Migration creating two tables that hold company-to-category and company-to-product pairs, each
 * row with its own identity key.
 */
namespace Logo.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ProductArrangeModel : DbMigration
    {
        public override void Up()
        {
            // No foreign keys or unique indexes are declared, so the same CompanyID and CategoryID
            // pair can be stored more than once.
            CreateTable(
                "dbo.CategoryArrangeModels",
                c => new
                    {
                        CategoryArrangeID = c.Int(nullable: false, identity: true),
                        CompanyID = c.Int(nullable: false),
                        CategoryID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CategoryArrangeID);
            
            CreateTable(
                "dbo.ProductArrangeModels",
                c => new
                    {
                        ProductArrangeID = c.Int(nullable: false, identity: true),
                        ProductID = c.Int(nullable: false),
                        CompanyID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ProductArrangeID);
            
        }
        
        public override void Down()
        {
            // Drops run in reverse order of creation; the two tables do not reference each other,
            // so this order only mirrors Up.
            DropTable("dbo.ProductArrangeModels");
            DropTable("dbo.CategoryArrangeModels");
        }
    }
}
