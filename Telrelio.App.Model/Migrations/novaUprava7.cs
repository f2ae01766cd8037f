/*
 * Migration step that changes no schema in either direction, since both Up and Down are empty.
 */
namespace Telrelio.App.Model.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class novaUprava7 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
