/*
 * Maps a kind of book to the KindOfBook table; Name has no Required or length limit, and editions
 * link to it by KindOfBookID.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("KindOfBook")]
    public class KindOfBook : Entity<int>
    {
        public string Name { get; set; }
        [ForeignKey("KindOfBookID")]
        public ICollection<Book_KindOfBook> Book_KindOfBook { get; set; }
    }
}
