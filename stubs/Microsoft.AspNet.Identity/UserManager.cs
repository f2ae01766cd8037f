// Stand-in for ASP.NET Identity (not served here): users, passwords and roles kept in the
// database of the store's context.
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity.EntityFramework;

namespace Microsoft.AspNet.Identity
{
    public class UserManager<TUser> where TUser : IdentityUser
    {
        private readonly DbContext _context;

        public UserManager(UserStore<TUser> store)
        {
            _context = store.Context;
        }

        public TUser FindById(string userId)
        {
            return userId == null ? null : _context.Set<TUser>().Find(userId);
        }

        public TUser Find(string userName, string password)
        {
            var user = _context.Set<TUser>().FirstOrDefault(u => u.UserName == userName);
            return user != null && PasswordHasher.Verify(user.PasswordHash, password) ? user : null;
        }

        /// <summary>
        /// Only an empty password and a taken name fail here; Identity also runs its user and
        /// password validators, which by default require a password of at least six characters.
        /// </summary>
        public IdentityResult Create(TUser user, string password)
        {
            if (string.IsNullOrEmpty(password))
                return new IdentityResult("Vyplňte heslo.");
            if (_context.Set<TUser>().Any(u => u.UserName == user.UserName))
                return new IdentityResult(string.Format("Uživatel {0} už existuje.", user.UserName));
            user.PasswordHash = PasswordHasher.Hash(password);
            _context.Set<TUser>().Add(user);
            _context.SaveChanges();
            return new IdentityResult();
        }

        public IdentityResult AddToRole(string userId, string role)
        {
            // A missing role gives a failed result here, whereas Identity throws
            // InvalidOperationException.
            var found = _context.Set<IdentityRole>().FirstOrDefault(r => r.Name == role);
            if (found == null)
                return new IdentityResult(string.Format("Role {0} neexistuje.", role));
            FindById(userId).Roles.Add(new IdentityUserRole { UserId = userId, RoleId = found.Id });
            _context.SaveChanges();
            return new IdentityResult();
        }

        public Task<ClaimsIdentity> CreateIdentityAsync(TUser user, string authenticationType)
        {
            var identity = new ClaimsIdentity(authenticationType);
            identity.AddClaim(new Claim(ClaimTypes.NameIdentifier, user.Id));
            identity.AddClaim(new Claim(ClaimTypes.Name, user.UserName));
            var roleIds = user.Roles.Select(r => r.RoleId).ToList();
            foreach (var role in _context.Set<IdentityRole>().Where(r => roleIds.Contains(r.Id)).ToList())
            {
                identity.AddClaim(new Claim(ClaimTypes.Role, role.Name));
            }
            return Task.FromResult(identity);
        }
    }

    public class IdentityResult
    {
        public IdentityResult(params string[] errors)
        {
            Errors = errors;
        }

        public bool Succeeded { get { return !Errors.Any(); } }
        public IEnumerable<string> Errors { get; private set; }
    }

    public static class DefaultAuthenticationTypes
    {
        public const string ApplicationCookie = "ApplicationCookie";
    }
}
