/*
 * Records a migration step whose Up and Down change no schema.
 */
namespace Telrelio.App.Model.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel12 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
