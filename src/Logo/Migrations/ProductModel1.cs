/*
 * Adds a non-nullable integer DisLike column to dbo.ProductModels in Up, and Down drops that
 * single column again.
 */
namespace Logo.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ProductModels", "DisLike", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProductModels", "DisLike");
        }
    }
}
