namespace Logo.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class SliderModel : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SliderModel));
        
        string IMigrationMetadata.Id
        {
            get { return "202102281619529_SliderModel"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
