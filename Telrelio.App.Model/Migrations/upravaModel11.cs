/*
 * Adds a required string UserID column to Book and Author, and Down drops both in reverse order.
 */
namespace Telrelio.App.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel11 : DbMigration
    {
        public override void Up()
        {
            // Non-nullable here; upravaModel13 later relaxes both columns to nullable.
            AddColumn("dbo.Book", "UserID", c => c.String(nullable: false));
            AddColumn("dbo.Author", "UserID", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Author", "UserID");
            DropColumn("dbo.Book", "UserID");
        }
    }
}
