/*
 * Adds an optional ImageName string column to Book, and Down drops it, discarding any stored
 * values.
 */
namespace Telrelio.App.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel6 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Book", "ImageName", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Book", "ImageName");
        }
    }
}
