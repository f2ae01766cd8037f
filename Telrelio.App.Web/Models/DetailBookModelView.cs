/*
 * Holds one book for the detail view with its language, publisher, format, release year, artists,
 * reviews and comments, plus from, fromID and a user.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class DetailBookModelView
    {
        public Book book { get; set; }
        public Language language { get; set; }
        public Publishing_House publishingHouse { get; set; }
        public Format format { get; set; }
        public int relased { get; set; }
        public List<Artist> artistList { get; set; }
        public List<Review> reviewList { get; set; }
        public List<Review> commentsList { get; set; }
        public string from { get; set; }
        public int fromID { get; set; }
        public ApplicationUser user { get; set; }
    }
}
