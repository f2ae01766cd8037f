/*
 * Carries a list of artists for a view to show.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class ArtistModelView
    {
        public IEnumerable<Artist> ArtistList { get; set; }
    }
}
