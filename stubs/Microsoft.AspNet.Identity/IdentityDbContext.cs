// Stand-in for ASP.NET Identity (not served here): maps users, roles and user-roles to the
// AspNetUsers, AspNetRoles and AspNetUserRoles tables.
using System.Data.Entity;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityDbContext<TUser> : DbContext where TUser : IdentityUser
    {
        public IdentityDbContext(string nameOrConnectionString) : base(nameOrConnectionString) { }

        public virtual IDbSet<TUser> Users { get; set; }
        public virtual IDbSet<IdentityRole> Roles { get; set; }

        /// <summary>
        /// Identity's own context also maps the claim and login tables and adds a unique user-name
        /// index.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<TUser>().ToTable("AspNetUsers");
            modelBuilder.Entity<TUser>().HasMany(u => u.Roles).WithRequired().HasForeignKey(r => r.UserId);
            modelBuilder.Entity<IdentityUserRole>().HasKey(r => new { r.UserId, r.RoleId }).ToTable("AspNetUserRoles");
            modelBuilder.Entity<IdentityRole>().ToTable("AspNetRoles");
        }
    }

    public class UserStore<TUser> where TUser : IdentityUser
    {
        public UserStore(DbContext context)
        {
            Context = context;
        }

        public DbContext Context { get; private set; }
    }
}
