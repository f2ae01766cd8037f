/*
 * Maps a publishing house name of up to 30 characters to the Publishing_House table, with audit
 * stamps from EntityAudit and the editions it publishes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Publishing_House")]
    public class Publishing_House:EntityAudit<int>
    {
        [Required]
        [MaxLength(30)]
        public string Name { get; set; }

        
        public virtual ICollection<Book_KindOfBook> Book_KindOfBook { get; set; }
    }
}
