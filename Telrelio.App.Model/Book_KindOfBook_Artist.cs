/*
 * Links an artist to one book edition, using the same ArtistID and Book_KindOfBookID keys that
 * Artist and Book_KindOfBook name in their collection attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
     [Table("Book_KindOfBook_Artist")]
    public class Book_KindOfBook_Artist:Entity<int>
    {
         [Required]
         public int ArtistID { get; set; }
         [Required]
         public int Book_KindOfBookID { get; set; }

         [ForeignKey("ArtistID")]
         public virtual Artist Artist { get; set; }

         [ForeignKey("Book_KindOfBookID")]
         public virtual Book_KindOfBook Book_KindOfBook { get; set; }
    }
}
