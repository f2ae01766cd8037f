namespace Telrelio.App.Model.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class novaUprava7 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(novaUprava7));

        string IMigrationMetadata.Id
        {
            get { return "201803161849083_novaUprava7"; }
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
