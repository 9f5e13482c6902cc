/*
 * Entity Framework migration that creates a table of caution texts keyed by an auto-incrementing
 * integer, and drops that table again on rollback.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CautionModel : DbMigration
    {
        public override void Up()
        {
            // CautionText is declared nullable: false, so no row can be stored without text.
            CreateTable(
                "dbo.CautionModels",
                c => new
                    {
                        CautionID = c.Int(nullable: false, identity: true),
                        CautionText = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.CautionID);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.CautionModels");
        }
    }
}
