/*
 * Holds data for book list views: all, new and new audio books, the genres shown, a language value
 * and a user.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class BookModelView
    {
        public List<Book> BookList { get; set; }
        public List<Book> newBookList { get; set; }
        public List<Book> newAudioBookList { get; set; }
        public List<Genre> genresList { get; set; }
        public string language { get; set; }
        public ApplicationUser user { get; set; }
    }
}
