/*
 * Maps a language name of up to 20 characters to the Language table and lists the editions that
 * reference it by LanguageID.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Language")]
    public class Language:Entity<int>
    {
        [Required]
        [MaxLength(20)]
        public string Name { get; set; }

        [ForeignKey("LanguageID")]
        public virtual ICollection<Book_KindOfBook> Book_KindOfBook { get; set; }
    }
}
