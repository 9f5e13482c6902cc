/*
 * Adds seven non-nullable columns to dbo.ProductModels in Up and drops them in Down, while the
 * designer half of this partial class supplies the Id and model snapshot Entity Framework uses to
 * order and track the migration.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel : DbMigration
    {
        public override void Up()
        {
            // No column here allows null, so every row already in the table must get a value as
            // each column is added.
            AddColumn("dbo.ProductModels", "GSTInclusive", c => c.Boolean(nullable: false));
            AddColumn("dbo.ProductModels", "MRP", c => c.Double(nullable: false));
            AddColumn("dbo.ProductModels", "IsNew", c => c.Boolean(nullable: false));
            AddColumn("dbo.ProductModels", "IsSeal", c => c.Boolean(nullable: false));
            AddColumn("dbo.ProductModels", "View", c => c.Int(nullable: false));
            AddColumn("dbo.ProductModels", "Like", c => c.Int(nullable: false));
            AddColumn("dbo.ProductModels", "Rating", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Reverses Up column by column, removing the last added first.
            DropColumn("dbo.ProductModels", "Rating");
            DropColumn("dbo.ProductModels", "Like");
            DropColumn("dbo.ProductModels", "View");
            DropColumn("dbo.ProductModels", "IsSeal");
            DropColumn("dbo.ProductModels", "IsNew");
            DropColumn("dbo.ProductModels", "MRP");
            DropColumn("dbo.ProductModels", "GSTInclusive");
        }
    }
}
