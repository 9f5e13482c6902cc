using System.Data.Entity;

namespace Evtetor.Models
{
    public class dbContext : DbContext
    {
        static dbContext()
        {
            Database.SetInitializer(new dbInitializer());
            System.Data.Entity.Infrastructure.Interception.DbInterception.Add(new LikeParameterInterceptor());
        }

        public dbContext() : base("name=dbContext")
        {
        }

        public DbSet<VisiterModel> VisiterModels { get; set; }
        public DbSet<CautionModel> CautionModels { get; set; }
        public DbSet<ProductArrangeModel> ProductArrangeModels { get; set; }
        public DbSet<ProductModel> ProductModels { get; set; }
        public DbSet<CategoryModel> CategoryModels { get; set; }
        public DbSet<BrandModel> BrandModels { get; set; }
        public DbSet<UnitModel> UnitModels { get; set; }
        public DbSet<GSTSlabModel> GSTSlabModels { get; set; }
        public DbSet<CustomerModel> CustomerModels { get; set; }
        public DbSet<RegistrationModel> RegistrationModels { get; set; }
        public DbSet<RegistrationPaymentModel> RegistrationPaymentModels { get; set; }
        public DbSet<TRegistrationModel> TRegistrationModels { get; set; }
        public DbSet<DealerModel> DealerModels { get; set; }
        public DbSet<ContactModel> ContactModels { get; set; }
        public DbSet<TOrderModel> TOrderModels { get; set; }
        public DbSet<TOrderTransModel> TOrderTransModels { get; set; }
        public DbSet<SalesModel> SalesModels { get; set; }
        public DbSet<SalesTransModel> SalesTransModels { get; set; }
        public DbSet<PaymentModel> PaymentModels { get; set; }
        public DbSet<CompanyModel> CompanyModels { get; set; }
        public DbSet<SMSTransModel> SMSTransModels { get; set; }
        public DbSet<SMSSetupModel> SMSSetupModels { get; set; }
        public DbSet<SMSTempleteModel> SMSTempleteModels { get; set; }
        public DbSet<SliderModel> SliderModels { get; set; }
        public DbSet<CountryModel> CountryModels { get; set; }
        public DbSet<StateModel> StateModels { get; set; }
        public DbSet<CityModel> CityModels { get; set; }
        public DbSet<ProfessionModel> ProfessionModels { get; set; }
        public DbSet<ServiceModel> ServiceModels { get; set; }
    }
}
