/*
 * Entity Framework 6 migration that creates four tables for brands, customers, sales and sale line
 * rows, and drops them again on rollback. The migrations runner calls Up to apply it and Down to
 * revert it. The designer half of this partial class supplies the Id and the Target model
 * snapshot. Each table gets an int identity primary key and no foreign keys, so link columns such
 * as CustomerID go unchecked by the database.
 */
using System;
using System.Data.Entity.Migrations;
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel3 : DbMigration
    {
        /// <summary>
        /// Only records create-table operations, which EF turns into SQL when the migration is
        /// applied.
        /// </summary>
        public override void Up()
        {
            // BrandID is generated by the database, so inserts leave it out; Brandname has no
            // maxLength, so it maps to an unbounded string column.
            CreateTable(
                "dbo.BrandModels",
                c => new
                    {
                        BrandID = c.Int(nullable: false, identity: true),
                        Brandname = c.String(nullable: false),
                        BrandDescription = c.String(),
                    })
                .PrimaryKey(t => t.BrandID);
            
            // maxLength is enforced by the column, so an 11-character ContactNumber fails on
            // insert.
            CreateTable(
                "dbo.CustomerModels",
                c => new
                    {
                        CustomerID = c.Int(nullable: false, identity: true),
                        Customername = c.String(nullable: false, maxLength: 100),
                        Address = c.String(maxLength: 300),
                        Company = c.String(maxLength: 50),
                        GSTnumber = c.String(maxLength: 50),
                        ContactNumber = c.String(nullable: false, maxLength: 10),
                        ContactNumber1 = c.String(maxLength: 10),
                        Createdate = c.DateTime(),
                        Modifieddate = c.DateTime(),
                        Pettycash = c.String(maxLength: 50),
                        Status = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CustomerID);
            
            // CustomerID and EmployeeID are required ints with no foreign key, so a sale may name
            // a customer row that does not exist.
            CreateTable(
                "dbo.SalesModels",
                c => new
                    {
                        SalesID = c.Int(nullable: false, identity: true),
                        CustomerID = c.Int(nullable: false),
                        EmployeeID = c.Int(nullable: false),
                        Description = c.String(),
                        invoicedate = c.DateTime(nullable: false),
                        TotalAmount = c.Int(nullable: false),
                        PendingAmount = c.String(),
                        AmountPaid = c.Double(nullable: false),
                        GSTAmount = c.Double(nullable: false),
                        GrossAmount = c.Double(nullable: false),
                        DiscountAmont = c.Double(nullable: false),
                        NetAmount = c.Double(nullable: false),
                        InvoiceType = c.String(),
                        Status = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.SalesID);
            
            // Every numeric column is a non-null double, so each insert must supply a value for
            // it, even zero.
            CreateTable(
                "dbo.SalesTransModels",
                c => new
                    {
                        SalesTransID = c.Int(nullable: false, identity: true),
                        SalesID = c.Int(nullable: false),
                        CustomerID = c.Int(nullable: false),
                        Days = c.Double(nullable: false),
                        Weight = c.Double(nullable: false),
                        TotalYards = c.Double(nullable: false),
                        Cost = c.Double(nullable: false),
                        Cgst = c.Double(nullable: false),
                        Igst = c.Double(nullable: false),
                        Sgst = c.Double(nullable: false),
                        Description = c.String(),
                        Status = c.Int(nullable: false),
                        EmployeeID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.SalesTransID);
            
        }
        
        public override void Down()
        {
            // Tables drop in reverse creation order; with no foreign keys between them, no drop
            // depends on another, and all their rows are lost.
            DropTable("dbo.SalesTransModels");
            DropTable("dbo.SalesModels");
            DropTable("dbo.CustomerModels");
            DropTable("dbo.BrandModels");
        }
    }
}
