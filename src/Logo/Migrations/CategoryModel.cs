/*
 * Migration step whose Up creates the testimonial table, gives categories a nullable Picture text
 * column and removes CompanyID; Down reverses these in opposite order.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CategoryModel : DbMigration
    {
        public override void Up()
        {
            // TestimonialID is not an identity column, so each insert must supply its own key.
            CreateTable(
                "dbo.TestimonialModels",
                c => new
                    {
                        TestimonialID = c.Int(nullable: false),
                        QuoteText = c.String(nullable: false),
                        Username = c.String(),
                        Designation = c.String(),
                    })
                .PrimaryKey(t => t.TestimonialID);
            
            AddColumn("dbo.CategoryModels", "Picture", c => c.String());
            // Dropped CompanyID values are not kept; Down restores the column only, not its data.
            DropColumn("dbo.CategoryModels", "CompanyID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.CategoryModels", "CompanyID", c => c.Int(nullable: false));
            DropColumn("dbo.CategoryModels", "Picture");
            DropTable("dbo.TestimonialModels");
        }
    }
}
