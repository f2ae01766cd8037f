/*
 * Maps an artist to the Artist table, requiring first and last names of at most 20 characters, and
 * links the artist to book editions through Book_KindOfBook_Artist rows keyed by ArtistID.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Artist")]
    public class Artist : Entity<int>
    {
        [Required(ErrorMessage="Vyplňte jméno herce.")]
        [MaxLength(20)]
        public string FirstName { get; set; }

        [Required(ErrorMessage = "Vyplňte příjmení herce.")]
        [MaxLength(20)]
        public string LastName { get; set; }

        /// <summary>
        /// Joins the two names with one space on each read; a null part becomes empty, so "Jan" and
        /// null give "Jan ".
        /// </summary>
        public string FullName
        {
            get
            {
                return FirstName + " " + LastName;
            }
        }
        [ForeignKey("ArtistID")]
        public virtual ICollection<Book_KindOfBook_Artist> Book_KindOfBook_Artist { get; set; } 
    }
}
