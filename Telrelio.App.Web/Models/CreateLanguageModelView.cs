/*
 * Holds a language for the create form, along with a user.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class CreateLanguageModelView
    {
        public Language language { get; set; }
        public ApplicationUser user { get; set; }
    }
}
