/*
 * Holds a list of reviews, one review, its language, from and a user for review views.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class ReviewModelView
    {
        public List<Review> ReviewList { get; set; }
        public Review Review { get; set; }
        public Language language { get; set; }
        public string from { get; set; }
        public ApplicationUser user { get; set; }
    }
}
