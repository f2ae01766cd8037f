/*
 * Carries the list of languages and a user for a view to show.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class LanguageModelView
    {
        public IEnumerable<Language> LanguageList { get; set; }
        public ApplicationUser user { get; set; }
    }
}
