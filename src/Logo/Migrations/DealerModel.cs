/*
 * Migration step whose Up creates the dealer table with required designation, experience and
 * mobile fields, and whose Down drops the table again.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DealerModel : DbMigration
    {
        public override void Up()
        {
            // DealerID has no identity setting, so callers supply the keys; Mobile holds at most
            // 10 characters.
            CreateTable(
                "dbo.DealerModels",
                c => new
                    {
                        DealerID = c.Int(nullable: false),
                        DesignationName = c.String(nullable: false),
                        DealerName = c.String(),
                        City = c.String(),
                        Location = c.String(),
                        Picture = c.String(),
                        Experience = c.String(nullable: false),
                        Mobile = c.String(nullable: false, maxLength: 10),
                        Mail = c.String(),
                        Facebook = c.String(),
                        Instagram = c.String(),
                        Twitter = c.String(),
                    })
                .PrimaryKey(t => t.DealerID);
            
        }
        
        public override void Down()
        {
            // Dropping the table discards every dealer row, and Up does not restore them.
            DropTable("dbo.DealerModels");
        }
    }
}
