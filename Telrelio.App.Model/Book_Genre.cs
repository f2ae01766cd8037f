/*
 * Links one book to one genre in the Book_Genre table; both IDs are required and back the Book and
 * Genre navigation properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Book_Genre")]
    public class Book_Genre:Entity<int>
    {
        [Required]
        public int BookID { get; set; }
        [Required]
        public int GenreID { get; set; }

        [ForeignKey("BookID")]
        public virtual Book Book { get; set; }

        [ForeignKey("GenreID")]
        public virtual Genre Genre { get; set; }
    }
}
