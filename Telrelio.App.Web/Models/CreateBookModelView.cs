/*
 * Holds the book being created or edited, its release year, the chosen publisher and format ids,
 * and the choice lists the form offers: genres, languages, publishers, formats, authors and
 * artists.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Telrelio.App.Model;

namespace Telrelio.App.Web.Models
{
    public class CreateBookModelView
    {
        public Book book { get; set; }
        [Display(Name = "Rok vydání")]
        public int relased { get; set; }
        /// <summary>
        /// These ints are 0 when the form posts no value for them.
        /// </summary>
        public int publishHouseID { get; set; }
        public int formatID { get; set; }
        public IEnumerable<Genre> genreList { get; set; }
        public IEnumerable<Language> languageList { get; set; }
        public IEnumerable<Publishing_House> publishingHouseList { get; set; }
        public IEnumerable<Format> formatList { get; set; }
        public IEnumerable<Author> authorList { get; set; }
        public IEnumerable<Artist> artistList { get; set; }
        public ApplicationUser user { get; set; }
    }
}
