/*
 * Adds a required double ProfileComplete column to dbo.CustomerModels in Up and removes it, with
 * its values, in Down.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerModel2 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CustomerModels", "ProfileComplete", c => c.Double(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CustomerModels", "ProfileComplete");
        }
    }
}
