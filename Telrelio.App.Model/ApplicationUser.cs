using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Telrelio.App.Model
{
    // Add profile data for application users by adding properties to the ApplicationUser class. For more information, visit http://go.microsoft.com/fwlink/?LinkID=317594.
    public class ApplicationUser : IdentityUser
    {
        /// <summary>
        /// Called at sign-in. The claims come from the user store, so FirstName, LastName and Nick
        /// appear in the identity only if claims are added here before returning.
        /// </summary>
        public async Task<ClaimsIdentity> GenerateUserIdentityAsync(UserManager<ApplicationUser> manager)
        {
            // Note the authenticationType must match the one defined in CookieAuthenticationOptions.AuthenticationType
            var userIdentity = await manager.CreateIdentityAsync(this, DefaultAuthenticationTypes.ApplicationCookie);
            return userIdentity;
        }

        /// <summary>
        /// All three name fields are required and capped at 30 characters, so registration must
        /// supply them.
        /// </summary>
        [Required]
        [MaxLength(30)]
        [Display(Name="Jméno")]
        public string FirstName { get; set; }

        [Required]
        [MaxLength(30)]
        [Display(Name = "Příjmení")]
        public string LastName { get; set; }

        [Required]
        [MaxLength(30)]
        [Display(Name = "Přezdívka")]
        public string Nick { get; set; }

        public virtual ICollection<Review> Reviews { get; set; }
    }



}
