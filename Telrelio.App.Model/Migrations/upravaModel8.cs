/*
 * Adds an optional ImageName string column to Author, and Down drops it, discarding any stored
 * values.
 */
namespace Telrelio.App.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel8 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Author", "ImageName", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Author", "ImageName");
        }
    }
}
