/*
 * Stores one user's review of a book in the Review table, tying it to the book, a review type and
 * an ApplicationUser through required foreign keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Review")]
    public class Review : Entity<int>
    {
        [Required (ErrorMessage="Vyplňte nadpis.")]
        [Display(Name="Nadpis")]
        public string Title { get; set; }
        [Required (ErrorMessage="Vyplňte text pro recenzi")]
        [Display(Name = "Text")]
        public string Text { get; set; }
        [Required]
        public int BookID { get; set; }
        [Required]
        public DateTime Date { get; set; }
        /// <summary>
        /// Holds the AspNetUsers key; upravaModel2 made it a cascade-deleting foreign key of up to
        /// 128 characters.
        /// </summary>
        [Required]
        public string UserID { get; set; }
        /// <summary>
        /// Plain int with no range check in this class, so any value is stored as given.
        /// </summary>
        public int Rating { get; set; }
        [Required]
        public int ReviewTypeID { get; set; }
        public bool Approved { get; set; }

        [ForeignKey("BookID")]
        public virtual Book Book { get; set; }
        [ForeignKey("ReviewTypeID")]
        public virtual ReviewType ReviewType { get; set; }
        [ForeignKey("UserID")]
        public virtual ApplicationUser User { get; set; }


    }
}
