/*
 * Adds a required boolean Approved column to the Book, Author and Review tables, and Down removes
 * the three columns again in reverse order.
 */
namespace Telrelio.App.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel10 : DbMigration
    {
        public override void Up()
        {
            // Non-nullable, so every existing row must receive a value when the column is added.
            AddColumn("dbo.Book", "Approved", c => c.Boolean(nullable: false));
            AddColumn("dbo.Author", "Approved", c => c.Boolean(nullable: false));
            AddColumn("dbo.Review", "Approved", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Review", "Approved");
            DropColumn("dbo.Author", "Approved");
            DropColumn("dbo.Book", "Approved");
        }
    }
}
