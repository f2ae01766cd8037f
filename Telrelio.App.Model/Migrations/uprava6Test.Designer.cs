namespace Telrelio.App.Model.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class uprava6Test : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(uprava6Test));

        string IMigrationMetadata.Id
        {
            get { return "201803161830313_uprava6Test"; }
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
