namespace Telrelio.App.Model.Migrations
{
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    
    internal sealed class Configuration : DbMigrationsConfiguration<TelrelioDataContext>
    {
        public Configuration()
        {
            // Schema changes happen only through the explicit migration classes beside this one.
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(TelrelioDataContext context)
        {
        }
    }
}
