/*
 * Reshapes the sales tables: Up adds delivery and payment columns to dbo.SalesModels, turns
 * SerialNo into nullable text, and drops six columns across dbo.SalesModels and
 * dbo.SalesTransModels; Down restores the dropped columns and SerialNo's integer type, then
 * removes the added ones.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class updatedatabase : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.SalesModels", "DeliveryValue", c => c.Double(nullable: false));
            AddColumn("dbo.SalesModels", "PaymentStatus", c => c.String());
            AddColumn("dbo.SalesModels", "DeliveryStatus", c => c.String());
            AlterColumn("dbo.SalesModels", "SerialNo", c => c.String());
            // Each drop below discards that column's data, and Down recreates the columns but not
            // their values.
            DropColumn("dbo.SalesModels", "RefNo");
            DropColumn("dbo.SalesModels", "AutoNoAuto");
            DropColumn("dbo.SalesModels", "Remark");
            DropColumn("dbo.SalesModels", "CompanyID");
            DropColumn("dbo.SalesTransModels", "ItemType");
            DropColumn("dbo.SalesTransModels", "CompanyID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.SalesTransModels", "CompanyID", c => c.Int(nullable: false));
            AddColumn("dbo.SalesTransModels", "ItemType", c => c.String());
            AddColumn("dbo.SalesModels", "CompanyID", c => c.Int(nullable: false));
            AddColumn("dbo.SalesModels", "Remark", c => c.String());
            AddColumn("dbo.SalesModels", "AutoNoAuto", c => c.Int(nullable: false));
            AddColumn("dbo.SalesModels", "RefNo", c => c.String());
            // Converting SerialNo back to a required integer works only while every stored value
            // is non-null and numeric, so a serial such as "A-7" makes the rollback fail.
            AlterColumn("dbo.SalesModels", "SerialNo", c => c.Int(nullable: false));
            DropColumn("dbo.SalesModels", "DeliveryStatus");
            DropColumn("dbo.SalesModels", "PaymentStatus");
            DropColumn("dbo.SalesModels", "DeliveryValue");
        }
    }
}
