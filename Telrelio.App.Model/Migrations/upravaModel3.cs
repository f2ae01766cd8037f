/*
 * Widens Author.CV to 1000 characters to match the Author model; Down shrinks it back to 20
 * characters.
 */
namespace Telrelio.App.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class upravaModel3 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Author", "CV", c => c.String(nullable: false, maxLength: 1000));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Author", "CV", c => c.String(nullable: false, maxLength: 20));
        }
    }
}
