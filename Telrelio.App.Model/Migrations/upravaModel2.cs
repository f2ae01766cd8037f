/*
 * Turns Review.UserID into an indexed foreign key to AspNetUsers.Id with cascade delete, so
 * deleting a user deletes their reviews. The column is capped at 128 first to match the Identity
 * key it references.
 */
namespace Telrelio.App.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel2 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Review", "UserID", c => c.String(nullable: false, maxLength: 128));
            CreateIndex("dbo.Review", "UserID");
            AddForeignKey("dbo.Review", "UserID", "dbo.AspNetUsers", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            // Key and index are dropped before the column is widened back, because SQL Server
            // cannot alter an indexed column.
            DropForeignKey("dbo.Review", "UserID", "dbo.AspNetUsers");
            DropIndex("dbo.Review", new[] { "UserID" });
            AlterColumn("dbo.Review", "UserID", c => c.String(nullable: false));
        }
    }
}
