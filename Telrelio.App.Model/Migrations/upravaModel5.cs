/*
 * Migration step with empty Up and Down, so applying or reverting it alters nothing.
 */
namespace Telrelio.App.Model.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel5 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
