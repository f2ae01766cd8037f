/*
 * Carries the list of publishing houses and a user for a view to show.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class PublishingHouseModelView
    {
        public IEnumerable<Publishing_House> PublishingHouseList { get; set; }
        public ApplicationUser user { get; set; }
    }
}
