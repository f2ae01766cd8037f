/*
 * Maps a genre name of up to 30 characters to the Genre table; books reach it through Book_Genre
 * rows keyed by GenreID.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Genre")]
    public class Genre:Entity<int>
    {
        [Required]
        [MaxLength(30)]
        public string Name { get; set; }

        [ForeignKey("GenreID")]
        public ICollection<Book_Genre> Book_Genre { get; set; }
    }
}
