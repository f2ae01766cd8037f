/*
 * Entity Framework context holding the Identity tables for ApplicationUser plus a DbSet for each
 * model table, opened with the TelrelioDataContext connection string. Its SaveChanges override
 * stamps audit fields on added and modified IEntityAudit entities, then saves with validation
 * switched off.
 */
using Microsoft.AspNet.Identity.EntityFramework;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading;

namespace Telrelio.App.Model
{
    public class TelrelioDataContext:IdentityDbContext<ApplicationUser>
    {
        public TelrelioDataContext() : base("Name=TelrelioDataContext") { }

        public DbSet<Author> Authors { get; set; }
        public DbSet<Book> Books { get; set; }
        public DbSet<Publishing_House> PublishHouses { get; set; }
        public DbSet<Genre> Genres { get; set; }
        public DbSet<Format> Formats { get; set; }
        public DbSet<Language> Languages { get; set; }
        public DbSet<KindOfBook> KindOfBooks { get; set; }
        public DbSet<Artist> Artists { get; set; }
        public DbSet<Author_Book> Author_Book { get; set; }
        public DbSet<Book_Genre> Book_Genre { get; set; }
        public DbSet<Book_KindOfBook> Book_KindOfBook { get; set; }
        public DbSet<Review> Reviews { get; set; }
        public DbSet<Book_KindOfBook_Artist> Book_KindOfBook_Artist { get; set; }
        public DbSet<ReviewType> ReviewTypes { get; set; }

        public override int SaveChanges()
        {
            //Nastavení datumu zmeny a uživatele.
            var entities = from e in ChangeTracker.Entries()
                           where e.Entity is IEntityAudit &&
                               (e.State == System.Data.Entity.EntityState.Added
                               || e.State == System.Data.Entity.EntityState.Modified)
                           select e;
            foreach (var entity in entities)
            {
                var baseEntity = entity.Entity as IEntityAudit;
                if (baseEntity != null)
                {
                    // Name and time are read again for each entity, so entities saved in one call
                    // can differ by a few ticks, while an added entity gets equal created and
                    // updated stamps.
                    var currentUsername = System.Threading.Thread.CurrentPrincipal.Identity.Name;
                    var now = DateTime.UtcNow;

                    if (entity.State == System.Data.Entity.EntityState.Added)
                    {
                        baseEntity.CreatedBy = currentUsername;
                        baseEntity.CreatedDate = now;
                    }
                    else
                    {
                        // Marks the created fields unmodified so an update built from a form that
                        // lacks them cannot overwrite the stored values with defaults.
                        Entry(baseEntity).Property(x => x.CreatedBy).IsModified = false;
                        Entry(baseEntity).Property(x => x.CreatedDate).IsModified = false;
                    }
                    // Runs for both states, so an added entity gets UpdatedDate equal to
                    // CreatedDate.
                    baseEntity.UpdatedBy = currentUsername;
                    baseEntity.UpdatedDate = now;
                }
            }
            //kvuli aspnetusers validace na jmeno a mail
            this.Configuration.ValidateOnSaveEnabled = false;
            //ulozeni zmen
            return base.SaveChanges();
        }
        /// <summary>
        /// Returns a new context on each call; the caller owns its disposal.
        /// </summary>
        public static TelrelioDataContext Create()
        {
            return new TelrelioDataContext();
        }
    }
}
