/*
 * Describes one edition of a book in the Book_KindOfBook table: which book and kind, publishing
 * house, format and language, plus a release value and its artists through Book_KindOfBook_Artist
 * rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Book_KindOfBook")]
    public class Book_KindOfBook : Entity<int>
    {
        [Required]
        public int BookID { get; set; }
        [Required]
        public int KindOfBookID { get; set; }

        [Required]
        public int Publishing_HouseID { get; set; }
        /// <summary>
        /// Relased is optional free text, unlike the required foreign keys around it.
        /// </summary>
        public string Relased { get; set; }

        [Required]
        public int FormatID { get; set; }

        /// <summary>
        /// Non-nullable int without Required, so it still cannot be null and must point to an
        /// existing Language row through the key below.
        /// </summary>
        public int LanguageID { get; set; }

        
        [ForeignKey("Book_KindOfBookID")]
        public virtual ICollection<Book_KindOfBook_Artist> Book_KindOfBook_Artist { get; set; } 

        [ForeignKey("Publishing_HouseID")]
        public virtual Publishing_House Publishing_House { get; set; }

        [ForeignKey("FormatID")]
        public virtual Format Format { get; set; }

        [ForeignKey("KindOfBookID")]
        public virtual KindOfBook KindOfBook { get; set; }

        [ForeignKey("BookID")]
        public virtual Book Book { get; set; }

        

        [ForeignKey("LanguageID")]
        public virtual Language Language { get; set; }
    }
}
