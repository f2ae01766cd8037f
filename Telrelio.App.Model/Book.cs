/*
 * Maps a book to the Book table with its titles, annotation, page count and language, plus
 * collections reaching authors, genres, editions and reviews through link tables. Name and
 * OriginalName are required and capped at 100 characters, while Annotation is required with no
 * length cap.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    [Table("Book")]
    public class Book:Entity<int>
    {
        [Required (ErrorMessage="Vyplňte název knihy.")]
        [MaxLength(100)]
        [Display(Name="Název")]
        public string Name { get; set; }
        [Required(ErrorMessage = "Vyplňte originální název knihy.")]
        [MaxLength(100)]
        [Display(Name = "Originální název")]
        public string OriginalName { get; set; }
        [Required(ErrorMessage = "Vyplňte anotaci knihy.")]
        [Display(Name = "Anotace")]
        public string Annotation { get; set; }
        [Required(ErrorMessage = "Vyplňte počet stran knihy.")]
        [Display(Name = "Počet stran")]
        public int Pages { get; set; }
        [MaxLength(500)]
        [Display(Name = "Čas")]
        public string Time { get; set; }
        [Display(Name = "ISBN")]
        public string ISBN { get; set; }
        [Display(Name = "Jazyk")]
        public int LanguageID { get; set; }
        /// <summary>
        /// Nullable int with no foreign key attribute, so null is allowed and this class enforces
        /// no relation for it.
        /// </summary>
        [Display(Name = "Main Book")]
        public int? MainBook { get; set; }

        public string ImageName { get; set; }
        public string UserID { get; set; }
        public bool Approved { get; set; }



        /// <summary>
        /// Author_Books and Book_Genre are not virtual, so EF does not lazy-load them; they fill
        /// only when included or when related rows are already tracked.
        /// </summary>
        public ICollection<Author_Book> Author_Books { get; set; }
        public ICollection<Book_Genre> Book_Genre { get; set; }
        public virtual ICollection<Book_KindOfBook> Book_KindOfBook { get; set; }
        public virtual ICollection<Review> Reviwes { get; set; }

    }
}
