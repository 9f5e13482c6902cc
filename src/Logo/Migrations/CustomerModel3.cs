/*
 * Moves the dbo.CustomerModels table between two schema states: Up adds five nullable text columns
 * and removes Landmark, and Down undoes each step in reverse order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CustomerModel3 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CustomerModels", "AddressType", c => c.String());
            AddColumn("dbo.CustomerModels", "DeliveryTime", c => c.String());
            AddColumn("dbo.CustomerModels", "Area", c => c.String());
            AddColumn("dbo.CustomerModels", "Pin", c => c.String());
            AddColumn("dbo.CustomerModels", "ProfilePicture", c => c.String());
            // Dropping Landmark discards whatever values it held, and Down does not bring them
            // back.
            DropColumn("dbo.CustomerModels", "Landmark");
        }
        
        public override void Down()
        {
            // Landmark returns as an empty nullable text column, so rolled-back rows have no
            // landmark values.
            AddColumn("dbo.CustomerModels", "Landmark", c => c.String());
            DropColumn("dbo.CustomerModels", "ProfilePicture");
            DropColumn("dbo.CustomerModels", "Pin");
            DropColumn("dbo.CustomerModels", "Area");
            DropColumn("dbo.CustomerModels", "DeliveryTime");
            DropColumn("dbo.CustomerModels", "AddressType");
        }
    }
}
