// Stand-in for ASP.NET Identity (not served here): the user, role and user-role records.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    /// <summary>
    /// Identity's own user also carries email, phone, security stamp, lockout, claims and logins.
    /// </summary>
    public class IdentityUser
    {
        public IdentityUser()
        {
            Id = Guid.NewGuid().ToString();
            Roles = new List<IdentityUserRole>();
        }

        [MaxLength(128)]
        public string Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string UserName { get; set; }

        public string PasswordHash { get; set; }

        public virtual ICollection<IdentityUserRole> Roles { get; set; }
    }

    public class IdentityUserRole
    {
        public string UserId { get; set; }
        public string RoleId { get; set; }
    }

    public class IdentityRole
    {
        [MaxLength(128)]
        public string Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }
    }
}
