/*
 * Adds a nullable Link string column to dbo.SliderModels, with Down dropping it; rows that exist
 * before the change get null links.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SliderModel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SliderModels", "Link", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.SliderModels", "Link");
        }
    }
}
