/*
 * Migrations configuration for dbContext: schema changes run only through explicit migrations, and
 * Seed adds no data.
 */
using Evtetor.Models;

namespace Logo.Migrations
{
    using System.Data.Entity.Migrations;
    
    internal sealed class Configuration : DbMigrationsConfiguration<dbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(dbContext context)
        {
        }
    }
}
