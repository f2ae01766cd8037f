/*
 * Carries the list of genres and a user to a view.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class GenreModelView
    {
        public IEnumerable<Genre> GenreList { get; set; }
        public ApplicationUser user { get; set; }
    }
}
