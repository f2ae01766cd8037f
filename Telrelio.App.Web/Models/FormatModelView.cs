/*
 * Carries a list of formats for a view to show.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class FormatModelView
    {
        public IEnumerable<Format> FormatList { get; set; }
    }
}
