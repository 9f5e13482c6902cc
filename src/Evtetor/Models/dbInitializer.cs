using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Evtetor.Models
{
    // Creates the database from the model (the migrations in Logo.Migrations are not run) and seeds
    // what the site needs and no screen can make.
    public class dbInitializer : IDatabaseInitializer<dbContext>
    {
        public void InitializeDatabase(dbContext context)
        {
            if (context.Database.Exists())
            {
                return;
            }
            ((IObjectContextAdapter)context).ObjectContext.CreateDatabase();

            context.CompanyModels.Add(new CompanyModel { CompanyID = 1, CompanyName = "Greenleaf Medicals", CompanyMobile = "9000000001", InvoicePrefix = "GLM", LoginName = "admin", LoginPassword = "admin123" });
            context.CautionModels.Add(new CautionModel { CautionID = 1, CautionMessage = "The delivery charge of each product is added at checkout." });
            context.UnitModels.Add(new UnitModel { UnitID = 1, UnitName = "Nos" });
            context.UnitModels.Add(new UnitModel { UnitID = 2, UnitName = "Strip" });
            context.UnitModels.Add(new UnitModel { UnitID = 3, UnitName = "Bottle" });
            context.GSTSlabModels.Add(new GSTSlabModel { GSTSlabID = 1, GSTSlabName = "GST 0%", PercentValue = 0 });
            context.GSTSlabModels.Add(new GSTSlabModel { GSTSlabID = 2, GSTSlabName = "GST 5%", PercentValue = 5 });
            context.GSTSlabModels.Add(new GSTSlabModel { GSTSlabID = 3, GSTSlabName = "GST 12%", PercentValue = 12 });
            context.GSTSlabModels.Add(new GSTSlabModel { GSTSlabID = 4, GSTSlabName = "GST 18%", PercentValue = 18 });
            context.CategoryModels.Add(new CategoryModel { CategoryID = 1, CategoryName = "Medicines" });
            context.CategoryModels.Add(new CategoryModel { CategoryID = 2, CategoryName = "Health Care" });
            context.CategoryModels.Add(new CategoryModel { CategoryID = 3, CategoryName = "Personal Care" });
            context.BrandModels.Add(new BrandModel { BrandID = 1, BrandName = "Greenleaf" });
            context.BrandModels.Add(new BrandModel { BrandID = 2, BrandName = "Generic" });
            context.SaveChanges();
        }
    }
}
