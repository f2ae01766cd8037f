/*
 * Removes Review's self-referencing ParentEntityID link, and Down restores the column, index and
 * foreign key but not the dropped values.
 */
namespace Telrelio.App.Model.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel9 : DbMigration
    {
        public override void Up()
        {
            // The constraint and index go first because the column cannot be dropped while they
            // depend on it.
            DropForeignKey("dbo.Review", "ParentEntityID", "dbo.Review");
            DropIndex("dbo.Review", new[] { "ParentEntityID" });
            DropColumn("dbo.Review", "ParentEntityID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Review", "ParentEntityID", c => c.Int());
            CreateIndex("dbo.Review", "ParentEntityID");
            AddForeignKey("dbo.Review", "ParentEntityID", "dbo.Review", "ID");
        }
    }
}
