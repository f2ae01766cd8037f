/*
 * Maps an author to the Author table with required names, birth details and a CV of up to 1000
 * characters. As an EntityAudit it gets creation and update stamps from
 * TelrelioDataContext.SaveChanges, and Author_Book rows keyed by AuthorID link it to books.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Author")]
    public class Author :EntityAudit<int>
    {
        [Required]
        [MaxLength(50)]
        public string FirstName { get; set; }
        [Required]
        [MaxLength(50)]
        public string LastName { get; set; }

        public string FullName
        {
            get
            {
                return FirstName + " " + LastName;
            }
        }
        /// <summary>
        /// Kept as free text of up to 20 characters rather than a DateTime, so no date parsing or
        /// range check applies.
        /// </summary>
        [Required]
        [MaxLength(20)]
        [Display(Name = "Datum narození")]
        public string BirthDate { get; set; }

        [Required]
        [MaxLength(20)]
        [Display(Name = "Místo narození")]
        public string BirthPlace { get; set; }

        [Required]
        [MaxLength(1000)]
        [Display(Name = "Životopis")]
        public string CV { get; set; }
        public string ImageName { get; set; }
        public string UserID { get; set; }
        public bool Approved { get; set; }

        [ForeignKey("AuthorID")]
        public virtual ICollection<Author_Book> Author_Books { get; set; } 
    }
}
