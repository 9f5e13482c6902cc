/*
 * Adds a nullable Address text column to dbo.ContactModels, so existing rows hold null there; Down
 * drops the column and its data.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ContactModel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ContactModels", "Address", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.ContactModels", "Address");
        }
    }
}
