/*
 * Holds a genre for the create form, along with a user.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class CreateGenreModelView
    {
        public Genre genre { get; set; }
        public ApplicationUser user { get; set; }
    }
}
