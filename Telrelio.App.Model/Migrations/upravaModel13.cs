/*
 * Makes UserID on Book and Author optional by altering both columns to nullable strings.
 */
namespace Telrelio.App.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel13 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Book", "UserID", c => c.String());
            AlterColumn("dbo.Author", "UserID", c => c.String());
        }
        
        public override void Down()
        {
            // Restoring NOT NULL fails while any row still holds a null UserID.
            AlterColumn("dbo.Author", "UserID", c => c.String(nullable: false));
            AlterColumn("dbo.Book", "UserID", c => c.String(nullable: false));
        }
    }
}
