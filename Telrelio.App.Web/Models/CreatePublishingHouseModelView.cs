/*
 * Holds a publishing house for the create form, along with a user.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class CreatePublishingHouseModelView
    {
        public Publishing_House publishingHouse { get; set; }
        public ApplicationUser user { get; set; }
    }
}
