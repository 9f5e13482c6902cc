/*
 * Up adds a nullable QuoteBy text column to the testimonial table; Down removes it along with its
 * values.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TestimonialModel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TestimonialModels", "QuoteBy", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TestimonialModels", "QuoteBy");
        }
    }
}
