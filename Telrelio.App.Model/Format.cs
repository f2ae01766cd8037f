/*
 * Maps a format name of up to 30 characters to the Format table and lists the editions that use it
 * by FormatID.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Format")]
    public class Format:Entity<int>
    {
        [Required]
        [MaxLength(30)]
        public string Name { get; set; }

        [ForeignKey("FormatID")]
        public virtual ICollection<Book_KindOfBook> Book_KindOfBook { get; set; }
    }
}
