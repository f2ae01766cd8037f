/*
 * Links one author to one book in the Author_Book table, with both required IDs backing the Book
 * and Author navigation properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Author_Book")]
    public class Author_Book:Entity<int>

    {
        [Required]
        public int BookID { get; set; }
        [Required]
        public int AuthorID { get; set; }
        /// <summary>
        /// Required makes this column non-nullable, so every author-book link must carry a value.
        /// </summary>
        [Required]
        public string Translator { get; set; }

        [ForeignKey("BookID")]
        public virtual Book Book { get; set; }

        [ForeignKey("AuthorID")]
        public virtual Author Author { get; set; }
    }
}
