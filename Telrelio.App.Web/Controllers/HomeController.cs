/*
 * Runs the web front end of a book catalogue as one MVC controller: listings, details and
 * create/edit/delete/approve actions for e-books, audiobooks, reviews and authors, plus list and
 * edit pages for publishers, genres, languages, artists and formats. Every action reads and writes
 * through the injected services, except the edit posts, which first load the stored record through
 * the controller's own data context to recover its owner and approval flag. Visibility and edit
 * rights share one rule: approved records are public, while unapproved ones are shown only to
 * their owner or to a user whose first role id is "0". The data context and user manager are built
 * in the constructor, used by every action that needs the current user, and released in Dispose.
 * The create-book forms are rendered only after the generateJSON helpers have rewritten the lookup
 * files under ~/Uploads/JSON.
 */
using Microsoft.AspNet.Identity;
using Telrelio.App.Model;
using Telrelio.App.Service;
using Telrelio.App.Web.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.Script.Serialization;

namespace Telrelio.App.Web.Controllers {
    /// <summary>
    /// The class-level Authorize means any action without AllowAnonymous needs a signed-in user,
    /// and Roles = "Admin" narrows some actions further. Actions with no attribute of their own,
    /// such as DeleteBook, Artist or CreateFormat, therefore need only a sign-in.
    /// </summary>
    [Authorize]
    public class HomeController: BaseController {
        /// <summary>
        /// The constructor sets each service field once and the actions only read them; the GetAll,
        /// GetItem, Create, Update and Delete behaviour behind them lives in the service
        /// implementations.
        /// </summary>
        private Service.IAuthorService _authorService;
        private Service.IBookService _bookService;
        private Service.IPublishingHouseService _houseService;
        private Service.IGenreService _genreService;
        private Service.IFormatService _formatService;
        private Service.ILanguageService _languageService;
        private Service.IKindOfBookService _kindOfBookService;
        private Service.IArtistService _artistService;
        private Service.IReviewService _reviewService;
        private Service.IReviewTypeService _reviewTypeService;
        private Service.IBook_GenreService _bookGenreService;
        private Service.IBook_KindOfBookService _bookKindOfBookService;
        private Service.IAuthor_BookService _authorBookService;
        private Service.IBook_KindOfBook_ArtistService _book_KindOfBook_ArtistService;
        private object entities;
        /// <summary>
        /// This list is checked only for uploads whose content type is neither image/jpeg nor
        /// image/png. The extension is lower-cased before the lookup, so "Cover.PNG" is checked as
        /// ".png" and accepted, while "notes.txt" is rejected and nothing is saved.
        /// </summary>
        private static readonly string[] pictureExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };

        /// <summary>
        /// One context per controller instance. The edit posts use it to Find the stored row and
        /// read its owner and approval flag, the UserStore behind UserManager uses it, and Dispose
        /// releases it.
        /// </summary>
        protected TelrelioDataContext ApplicationDbContext { get; set; }
        /// <summary>
        /// Every action that fills a view model's user property, or checks ownership, calls
        /// FindById on this manager with the id from User.Identity.GetUserId().
        /// </summary>
        protected UserManager<ApplicationUser> UserManager { get; set; }

        public HomeController(Service.IAuthorService authorService, Service.IBookService bookService, Service.IPublishingHouseService houseService, Service.IGenreService genreService, Service.IFormatService formatService, Service.ILanguageService languageService, Service.IKindOfBookService kindOfBookService, Service.IArtistService artistService, Service.IReviewService reviewService, Service.IReviewTypeService reviewTypeService, Service.IBook_GenreService bookGenreService, Service.IBook_KindOfBookService bookKindOfBookService, Service.IAuthor_BookService authorBookService, Service.IBook_KindOfBook_ArtistService book_KindOfBook_ArtistService) {
            _authorService = authorService;
            _bookService = bookService;
            _houseService = houseService;
            _genreService = genreService;
            _formatService = formatService;
            _languageService = languageService;
            _kindOfBookService = kindOfBookService;
            _artistService = artistService;
            _reviewService = reviewService;
            _reviewTypeService = reviewTypeService;
            _bookGenreService = bookGenreService;
            _bookKindOfBookService = bookKindOfBookService;
            _authorBookService = authorBookService;
            _book_KindOfBook_ArtistService = book_KindOfBook_ArtistService;
            // The context is created before the manager because the UserStore on the next line is
            // built on top of it, so both share the same context.
            ApplicationDbContext = new TelrelioDataContext();
            UserManager = new UserManager<ApplicationUser>(new Microsoft.AspNet.Identity.EntityFramework.UserStore<ApplicationUser>(ApplicationDbContext));
        }

        /// <summary>
        /// The home page shows up to six of the highest-ID e-books plus two fixed featured lists.
        /// Books whose ID is in ids are featured only when their Time is empty. Books whose ID is
        /// in audioBookIds are featured only when Time is set.
        /// </summary>
        [AllowAnonymous]
        public ActionResult Index() {
            int[] ids = new int[] { 68, 85, 71, 72, 73, 74 };
            int[] audioBookIds = new int[] { 75, 76, 77, 78 };

            BookModelView model = new BookModelView();
            // The ascending ID order matters because the loop further down walks this list
            // backwards to pick the newest entries.
            model.BookList = _bookService.GetAll().OrderBy(b => b.ID).ThenBy(b => b.Approved).ToList();
            List<Book> designatedBooksEbooks = new List<Book>();
            List<Book> designatedBooksAudioBooks = new List<Book>();

            List<Author_Book> authorBooks = _authorBookService.GetAll().ToList();
            List<Book_Genre> bookGenres = _bookGenreService.GetAll().ToList();

            List<Book> books = new List<Book>();
            // An empty Time puts a book on the e-book side and a non-empty Time puts it on the
            // audiobook side. Only e-books go into books and feed the "latest" list; audiobooks
            // can reach the page only through the featured ID array.
            foreach (var book in model.BookList) {
                if (string.IsNullOrEmpty(book.Time)) {
                    books.Add(book);
                    if (ids.Contains(book.ID)) {
                        designatedBooksEbooks.Add(book);
                    }
                } else {
                    if (audioBookIds.Contains(book.ID)) {
                        designatedBooksAudioBooks.Add(book);
                    }
                }
            }
            List<Book> bookList = new List<Book>();
            // The loop takes the last six e-books in reverse, newest ID first. With 10 e-books,
            // startIndex is 4, so i runs 9 down to 4 and yields six books. With 3 e-books,
            // startIndex is 0, so all three are returned in reverse order.
            var startIndex = books.Count() > 6 ? books.Count() - 6 : 0;
            for(var i = books.Count - 1; i >= startIndex; i--) {
                bookList.Add(books.ElementAt(i));
            }

            model.newBookList = designatedBooksEbooks;
            model.newAudioBookList = designatedBooksAudioBooks;
            // The full sorted list loaded above is replaced here, so the view receives only the
            // trimmed list of up to six.
            model.BookList = bookList;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [AllowAnonymous]
        public ActionResult About() {
            // This anonymous GET writes seed data. It creates the fixed sample author only when no
            // author with the same first and last name exists, so repeated visits do not add
            // copies.
            Author author = new Author();
            author.FirstName = "Diana";
            author.LastName = "Gabaldon";
            author.BirthDate = "nj";
            author.BirthPlace = "dwd";
            author.CV = "dadad";
            if (!_authorService.GetAll().Any(a => a.FirstName == author.FirstName && a.LastName == author.LastName)) _authorService.Create(author); // ukázkový autor jen jednou

            // The sample publisher follows the same rule, matched by Name alone.
            Publishing_House house = new Publishing_House();
            house.Name = "Albatros";
            if (!_houseService.GetAll().Any(h => h.Name == house.Name)) _houseService.Create(house);

            ViewBag.Message = "Your application description page.";

            return View();
        }
        
        // recenze - controller Home - actionresult Review
        [AllowAnonymous]
        public ActionResult Review(string language, String type) {
            ReviewModelView model = new ReviewModelView();
            // Sorting on a bool puts false before true, so unapproved reviews come first in the
            // list.
            List<Review> designatedReviews = _reviewService.GetAll().OrderBy(r => r.Approved).ToList();
            List<Review> reviews = new List<Review>();
            List<Book_Genre> bookGenres = _bookGenreService.GetAll().ToList();
            foreach(var review in designatedReviews) {
                if (review.ReviewTypeID != 1) { continue; } // pouze recenze (ne komentaře k autorovi nebo knize)
                bool isOk = false;
                // The else branch also runs when the book's language id has no record. For
                // example, a review of a book with language id 9 and no language row passes both
                // the "cz" filter and the non-"cz" filter.
                if(language != null && _languageService.GetItem(review.Book.LanguageID) != null) {
                    if (language.Equals("cz")) {
                        if (_languageService.GetItem(review.Book.LanguageID).Name.Equals("Český")) { // české knihy
                            isOk = true;
                        }
                    }
                    else {
                        if (!_languageService.GetItem(review.Book.LanguageID).Name.Equals("Český")) { // ostatní knihy
                            isOk = true;
                        }
                    }
                } else {
                    isOk = true;
                }
                if (isOk) {
                    // The value of type is never inspected; only whether it is null selects
                    // audiobooks rather than e-books.
                    if (type != null) { // zobrazeni pouze audioknih
                        if (!string.IsNullOrEmpty(review.Book.Time)) { // audiokniha
                            if (review.Approved) { // schválené jsou pro všechny přístupné
                                reviews.Add(review);
                            } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                                // Anonymous visitors have a null user id and never see unapproved
                                // reviews. A signed-in user sees their own, and a user whose first
                                // role id is "0" sees all of them.
                                if (User.Identity.GetUserId() != null) {
                                    if (review.UserID.Equals(User.Identity.GetUserId()) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                                        reviews.Add(review);
                                    }
                                }
                            }
                        }
                    } else { // zobrazit pouze ebooky
                        if (string.IsNullOrEmpty(review.Book.Time)) { // ebook
                            if (review.Approved) { // schválené jsou pro všechny přístupné
                                reviews.Add(review);
                            } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                                if (User.Identity.GetUserId() != null) {
                                    if (review.UserID.Equals(User.Identity.GetUserId()) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                                        reviews.Add(review);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            model.ReviewList = reviews;
            // For anonymous requests the id passed here is null; the view receives whatever
            // FindById returns for it.
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpGet]
        public ActionResult CreateReview(int id) {
            ReviewModelView model = new ReviewModelView();
            model.Review = new Review();
            model.Review.BookID = id;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        public ActionResult CreateReview(ReviewModelView reviewModel) {
            // The type, date and owner are set on the server, so any values for them in the posted
            // form are overwritten before saving.
            reviewModel.Review.ReviewTypeID = 1; // je to recenze
            reviewModel.Review.Date = DateTime.Now;

            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            reviewModel.Review.UserID = user.Id;
            _reviewService.Create(reviewModel.Review);
            // The banner says the review awaits approval. This action sets no approval flag, so
            // the stored value is whatever came in with the bound model.
            Success(string.Format("Recenze ({0}) čeká na schválení.", reviewModel.Review.Title), false);

            return Redirect("/Home/Review");
        }

        [HttpGet]
        public ActionResult EditReview(int id) {
            ReviewModelView reviewModel = new ReviewModelView();
            reviewModel.Review = _reviewService.GetItem(id);
            if (reviewModel.Review == null) {
                return HttpNotFound();
            }
            reviewModel.user = UserManager.FindById(User.Identity.GetUserId());
            return View(reviewModel);
        }

        [HttpPost]
        public ActionResult EditReview(Review review) {
            // The stored review is read through the controller's own context, not the service. Its
            // owner and approval flag are the reference values, so the posted model cannot change
            // them on its own.
            Review stored = ApplicationDbContext.Reviews.Find(review.ID);
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (stored == null) {
                return HttpNotFound();
            }
            // Editing is allowed for the owner or for a user whose first role id is "0". Anyone
            // else is sent back to the review detail with an error banner and nothing is saved.
            if (!user.Id.Equals(stored.UserID) && user.Roles.ElementAt(0).RoleId != "0") {
                Danger("Recenzi může upravit pouze uživatel, co jej přidal nebo admin!", false);
                return RedirectToAction("DetailReview", "Home", new { id = review.ID });
            }
            // The owner is copied back from the stored row so a posted UserID cannot reassign the
            // review. A user without role id "0" also cannot change Approved.
            review.UserID = stored.UserID;
            if (user.Roles.ElementAt(0).RoleId != "0") review.Approved = stored.Approved; // schvaluje pouze admin
            _reviewService.Update(review);
            return Redirect("/Home/Review");
        }

        [HttpGet]
        public ActionResult DeleteReview(int id, int bookID = -1) {
            Review review = _reviewService.GetItem(id);
            if (review == null) {
                return HttpNotFound();
            }
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (user != null) {
                if (review.UserID.Equals(user.Id) || user.Roles.ElementAt(0).RoleId == "0") {
                    _reviewService.Delete(review);
                    // The review is already deleted at this point; bookID only chooses where to
                    // redirect. A book id that no longer resolves falls back to the review list.
                    if (bookID > -1) {
                        Book book = _bookService.GetItem(bookID);
                        if (book == null) {
                            return Redirect("/Home/Review");
                        } else {
                            // An empty Time selects the e-book detail page and a set Time selects
                            // the audiobook page, matching the split used by the listings.
                            if (string.IsNullOrEmpty(book.Time)) { // ebook
                                return RedirectToAction("DetailBook", "Home", new { id = bookID});
                            } else { // audiokniha
                                return RedirectToAction("DetailAudioBook", "Home", new { id = bookID });
                            }
                        }
                    } else {
                        return Redirect("/Home/Review");
                    }
                } else {
                    Danger("Recenzi může smazat pouze uživatel, co jej přidal nebo admin!", false);
                    return RedirectToAction("DetailReview", "Home", new { id = id});
                }
            }
            // This result is reached only when no user record is found for the current identity.
            return new System.Web.Mvc.HttpUnauthorizedResult();
        }

        [AllowAnonymous]
        [HttpGet]
        public ActionResult DetailReview(int id, string from) {
            ReviewModelView model = new ReviewModelView();
            model.Review = _reviewService.GetItem(id);
            model.from = from;
            if (model.Review == null) {
                return HttpNotFound();
            }
            model.language = _languageService.GetItem(model.Review.Book.LanguageID);
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [Authorize(Roles = "Admin")]
        [HttpGet]
        public ActionResult ApproveReview(int id) {
            // Negative ids and unknown ids both give 404. Otherwise the review is marked approved
            // and saved, and the admin lands on its detail page.
            if (id >= 0) {
                Review review = _reviewService.GetItem(id);
                if (review != null) {
                    review.Approved = true;
                    _reviewService.Update(review);
                    return RedirectToAction("DetailReview", "Home", new { id = id });
                }
            }
            return HttpNotFound();
        }

        [Authorize(Roles = "Admin")]
        public ActionResult Publishing_House() {
            // This and the other publisher actions are Admin-only and pass the service's full list
            // or single record straight to the views.
            PublishingHouseModelView model = new PublishingHouseModelView {
                PublishingHouseList = _houseService.GetAll()
            };
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult CreatePublishingHouse() {
            CreatePublishingHouseModelView model = new CreatePublishingHouseModelView();
            model.publishingHouse = new Publishing_House();
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult CreatePublishingHouse(CreatePublishingHouseModelView createPublishingHouse) {
            // The house is saved as bound from the form, and the post always returns to the
            // publisher list; the user assigned afterwards is not part of the redirect.
            _houseService.Create(createPublishingHouse.publishingHouse);
            createPublishingHouse.user = UserManager.FindById(User.Identity.GetUserId());
            return Redirect("/Home/Publishing_House");
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult EditPublishingHouse(int id) {
            // An unknown id gives 404 before the model is built, so the edit view always receives
            // an existing house.
            Publishing_House house = _houseService.GetItem(id);
            if (house == null) {
                return HttpNotFound();
            }
            CreatePublishingHouseModelView model = new CreatePublishingHouseModelView();
            model.publishingHouse = house;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult EditPublishingHouse(CreatePublishingHouseModelView editPublishingHouse) {
            _houseService.Update(editPublishingHouse.publishingHouse);
            editPublishingHouse.user = UserManager.FindById(User.Identity.GetUserId());
            return Redirect("/Home/Publishing_House");
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult DeletePublishingHouse(int id) {
            Publishing_House house = _houseService.GetItem(id);
            if (house == null) {
                return HttpNotFound();
            }
            // The house is removed through the service on a plain GET; whatever happens to books
            // that still refer to it is up to the service and the database.
            _houseService.Delete(house);
            return Redirect("/Home/Publishing_House");
        }

        [Authorize(Roles = "Admin")]
        public ActionResult Genres() {
            // The genre actions follow the same Admin-only pattern as publishers: list, create
            // from the bound model, edit with a 404 for unknown ids, and delete on GET.
            GenreModelView model = new GenreModelView {
                GenreList = _genreService.GetAll()
            };
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult CreateGenre() {
            CreateGenreModelView model = new CreateGenreModelView();
            model.genre = new Genre();
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult CreateGenre(CreateGenreModelView createView) {
            _genreService.Create(createView.genre);

            return Redirect("/Home/Genres");
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult EditGenre(int id) {
            Genre genre = _genreService.GetItem(id);
            if (genre == null) {
                return HttpNotFound();
            }
            CreateGenreModelView model = new CreateGenreModelView();
            model.genre = genre;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult EditGenre(CreateGenreModelView editGenre) {
            _genreService.Update(editGenre.genre);
            editGenre.user = UserManager.FindById(User.Identity.GetUserId());
            return Redirect("/Home/Genres");
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult DeleteGenre(int id) {
            Genre genre = _genreService.GetItem(id);
            if (genre == null) {
                return HttpNotFound();
            }
            _genreService.Delete(genre);
            return Redirect("/Home/Genres");
        }

        [Authorize(Roles = "Admin")]
        public ActionResult Language() {
            // The language actions repeat the same pattern. The names stored here are what the
            // Review and Books filters compare against the literal "Český".
            LanguageModelView model = new LanguageModelView {
                LanguageList = _languageService.GetAll()
            };
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult CreateLanguage() {
            CreateLanguageModelView model = new CreateLanguageModelView();
            model.language = new Language();
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult CreateLanguage(CreateLanguageModelView createView) {
            _languageService.Create(createView.language);

            return Redirect("/Home/Language");
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult EditLanguage(int id) {
            Language language = _languageService.GetItem(id);
            if (language == null) {
                return HttpNotFound();
            }
            CreateLanguageModelView model = new CreateLanguageModelView();
            model.language = language;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult EditLanguage(CreateLanguageModelView editLanguage) {
            _languageService.Update(editLanguage.language);
            editLanguage.user = UserManager.FindById(User.Identity.GetUserId());
            return Redirect("/Home/Language");
        }

        [Authorize(Roles = "Admin")]
        public ActionResult DeleteLanguage(int id) {
            Language language = _languageService.GetItem(id);
            if (language == null) {
                return HttpNotFound();
            }
            _languageService.Delete(language);
            return Redirect("/Home/Language");
        }

        [AllowAnonymous]
        public ActionResult Books(string language, string genre) {
            // Sorting on Approved puts unapproved books first, and the output keeps that order.
            List<Book> designatedBooks = _bookService.GetAll().OrderBy(b => b.Approved).ToList();
            List<Book> books = new List<Book>();
            List<Author_Book> authorBooks = _authorBookService.GetAll().ToList();
            List<Book_Genre> bookGenres = _bookGenreService.GetAll().ToList();
            List<Genre> designatedGenres = new List<Genre>();

            BookModelView model = new BookModelView();
            model.language = language;
            foreach (var book in designatedBooks) {
                bool isOk = false;
                // Audiobooks (non-empty Time) are skipped entirely in this listing.
                if (string.IsNullOrEmpty(book.Time)) { // není to audiokniha
                    if(language != null) {
                        // With a language filter, a book whose language id has no record is added
                        // at once and does not go through the language or genre tests below.
                        if (_languageService.GetItem(book.LanguageID) == null) {
                            books.Add(book);
                        } else {
                            if (language != null) {
                                if (language.Equals("cz")) {
                                    if (_languageService.GetItem(book.LanguageID).Name.Equals("Český")) { // české knihy
                                        isOk = true;
                                    }
                                } else {
                                    if (!_languageService.GetItem(book.LanguageID).Name.Equals("Český")) { // ostatní knihy
                                        isOk = true;
                                    }
                                }
                            }
                        }
                    }
                    // With a genre filter, a book is added when one of its genres has exactly that
                    // Name (a case-sensitive Equals) and it also passed the language test, or when
                    // no language was given. For example, ?genre=Fantasy&language=cz keeps only
                    // books that are both "Český" and tagged "Fantasy".
                    if(genre != null) {
                        if(book.Book_Genre != null) {
                            foreach (var tempBook_Genre in book.Book_Genre) {
                                if (tempBook_Genre.Genre.Name.Equals(genre)) {
                                    if (isOk || language == null) books.Add(book);
                                }
                            }
                        }
                    } else {
                        if(isOk) books.Add(book);
                    }
                    // With neither filter, isOk stays false, so the branches above add nothing and
                    // this line adds each e-book once.
                    if(language == null && genre == null) {
                        books.Add(book);
                    }
                }
            }

            // This second pass applies the visibility rule: approved books for everyone, and
            // unapproved ones only for their owner or a user whose first role id is "0".
            List<Book> bookList = new List<Book>();
            foreach(var book in books) {
                bool isAdd = false;
                if (book.Approved) {
                    bookList.Add(book);
                    isAdd = true;
                } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                    if (User.Identity.GetUserId() != null) {
                        if(book.UserID.Equals(User.Identity.GetUserId()) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                            bookList.Add(book);
                            isAdd = true;
                        }
                    }
                }
                // Genres are gathered only from books that passed the visibility pass, so the
                // genre choices never list a genre that appears only on hidden books. Contains
                // skips a genre object already in the list.
                if (isAdd) {
                    foreach (var bg in book.Book_Genre) {
                        if (!designatedGenres.Contains(bg.Genre)) {
                            designatedGenres.Add(bg.Genre);
                        }
                    }
                }
            }
            model.BookList = bookList;
            model.genresList = designatedGenres;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpGet]
        public ActionResult CreateBook() {
            // Fills the dropdown lists the form needs from the services and attaches the current
            // user.
            CreateBookModelView model = new CreateBookModelView();
            model.book = new Book();
            model.genreList = _genreService.GetAll();
            model.languageList = _languageService.GetAll();
            model.publishingHouseList = _houseService.GetAll();
            model.formatList = _formatService.GetAll();
            model.authorList = _authorService.GetAll();
            model.user = UserManager.FindById(User.Identity.GetUserId());

            // These six calls rewrite the JSON lookup files under ~/Uploads/JSON from the current
            // tables before the form is rendered.
            generateJSONArtistFile();
            generateJSONAuthorFile();
            generateJSONGenreFile();
            generateJSONHousesFile();
            generateJSONLanguageFile();
            generateJSONFormatFile();

            return View(model);
        }

        [HttpPost]
        public ActionResult CreateBook(CreateBookModelView createView, HttpPostedFileBase picture) {
            // Approval is forced off and the owner is set from the signed-in user before
            // validation, so every new book starts unapproved and owned by its creator.
            createView.book.Approved = false;
            
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            createView.book.UserID = user.Id;
            if (ModelState.IsValid) {
                // A JPEG or PNG upload is decoded and re-saved as a JPEG under a fresh GUID name
                // ending in ".jpg"; the Bitmap copy keeps the original dimensions. Any other
                // content type is saved byte for byte only if its lower-cased extension is in
                // pictureExtensions.
                if (picture != null) {
                    if(picture.ContentType == "image/jpeg" || picture.ContentType == "image/png") {
                        var originalImage = Image.FromStream(picture.InputStream);
                        Bitmap miniImage = new Bitmap(originalImage);
                        Guid guid = Guid.NewGuid();
                        var imageName = guid.ToString() + ".jpg";
                        miniImage.Save(Server.MapPath("~/Uploads/Book/" + imageName), ImageFormat.Jpeg);
                        // Both images are released only after the save succeeds. ImageName is set
                        // last, so a failed save leaves the book without a picture name.
                        originalImage.Dispose();
                        miniImage.Dispose();
                        createView.book.ImageName = imageName;
                    } else {
                        // The original file name supplies only its extension; the stored name is a
                        // new GUID. For example, "Scan.GIF" becomes "<guid>.gif".
                        var fileName = Guid.NewGuid().ToString() + Path.GetExtension(picture.FileName).ToLower();
                        if (pictureExtensions.Contains(Path.GetExtension(fileName))) { // jiné soubory než obrázky se neukládají
                            picture.SaveAs(Server.MapPath("~/Uploads/Book/" + fileName));
                            createView.book.ImageName = fileName;
                        }
                    }
                }

                // The language arrives as a separate form field named languages, outside the bound
                // model, and overrides LanguageID whenever it is present.
                string value = Request.Form["languages"];
                if (value != null) {
                    createView.book.LanguageID = int.Parse(value);
                }

                // aby se mi zobrazil v detailu correct název vydavatelství, formát, rok vydání -> je potřeba vytvořit nový záznam v tabulce Book_KindOfBook
                _bookService.Create(createView.book);
                // The book is saved before its links are built. The joins that follow read
                // tempBook.ID, so the book row has to exist first.
                var tempBook = createView.book;
                string genres = Request.Form["genres"];
                if (genres != null) {
                    var tempBook_Genres = tempBook.Book_Genre;
                    var allGenres = _genreService.GetAll();
                    // genres is a comma-separated list of genre ids. For example, "2,5" makes two
                    // Book_Genre rows, one for genre 2 and one for genre 5.
                    string[] arrGenres = genres.Split(',');
                    foreach (string id in arrGenres) {
                        Book_Genre book_Genre = new Book_Genre();
                        Genre tempGenre = null;
                        // The id is matched by a linear search over all genres. An id with no
                        // genre leaves tempGenre null, and that entry is skipped without creating
                        // a row.
                        foreach (var g in allGenres) {
                            if (g.ID == Int32.Parse(id)) {
                                tempGenre = g;
                                break;
                            }
                        }
                        if (tempGenre != null) {
                            // The link is built through the Book and Genre navigation properties
                            // rather than the id fields. It is also added to the book's in-memory
                            // collection, which is assigned back to the book after the loop.
                            book_Genre.Book = tempBook;
                            book_Genre.Genre = tempGenre;
                            _bookGenreService.Create(book_Genre);
                            if (tempBook_Genres == null) {
                                tempBook_Genres = new List<Book_Genre>();
                                tempBook_Genres.Add(book_Genre);
                            } else {
                                if (!tempBook_Genres.Contains(book_Genre)) {
                                    tempBook_Genres.Add(book_Genre);
                                }
                            }
                        }
                    }
                    tempBook.Book_Genre = tempBook_Genres;
                }

                string authors = Request.Form["authors"];
                if(authors != null) {
                    // authors is a comma-separated list of author ids. When the author exists, the
                    // first link row already tied to this book is reused and taken out of the
                    // local copy, so two ids in one request never claim the same row.
                    List<Author_Book> author_Books = _authorBookService.GetAll().ToList();
                    string[] arrAuthors = authors.Split(',');
                    foreach (string id in arrAuthors) {
                        Author_Book author_Book = new Author_Book();
                        Author tempAuthor = _authorService.GetItem(int.Parse(id));
                        if(tempAuthor != null) {
                            foreach(var ab in author_Books) {
                                if(ab.BookID == tempBook.ID) {
                                    author_Book = ab;
                                    author_Books.Remove(ab);
                                    break;
                                }
                            }
                        }
                        // The row gets the author and book ids and an empty Translator. Its ID
                        // then decides the call: above zero means a reused row is updated, zero
                        // means a new one is created.
                        author_Book.AuthorID = int.Parse(id);
                        author_Book.BookID = tempBook.ID;
                        author_Book.Translator = "";
                        if(author_Book.ID > 0) {
                            _authorBookService.Update(author_Book);
                        }else {
                            _authorBookService.Create(author_Book);
                        }
                    }
                }

                // The publisher, format, language and release-year details are held on a
                // Book_KindOfBook row. The first row already linked to the book is taken if there
                // is one; otherwise a new one is filled.
                List<Book_KindOfBook> book_kindOfBooks = _bookKindOfBookService.GetAll().ToList();
                Book_KindOfBook book_kindOfBook = new Book_KindOfBook();
                foreach (var item in book_kindOfBooks) {
                    if (item.BookID == tempBook.ID) {
                        book_kindOfBook = item;
                        break;
                    }
                }
                string houseID = Request.Form["houses"];
                if (houseID != null) {
                    // houses and formats are separate form fields and are parsed as integer ids
                    // only when present. A missing field leaves the current value on the row.
                    book_kindOfBook.Publishing_HouseID = int.Parse(houseID);
                }
                string formatID = Request.Form["formats"];
                if (formatID != null) {
                    book_kindOfBook.FormatID = int.Parse(formatID);
                }
                book_kindOfBook.LanguageID = tempBook.LanguageID;
                book_kindOfBook.BookID = tempBook.ID;
                // The kind id is fixed at 1 for e-books (the audiobook path uses 2). The release
                // year in createView.relased is stored as its string form, for example 2015
                // becomes "2015".
                book_kindOfBook.KindOfBookID = 1;
                book_kindOfBook.Relased = "" + createView.relased;
                _bookKindOfBookService.Create(book_kindOfBook);
                // The final Update saves the book again after the genre collection was attached to
                // it above.
                _bookService.Update(tempBook);
                Success(string.Format("Kniha ({0}) čeká na schválení.", createView.book.Name), false);
            } else {
                // On a failed validation the lists and JSON files are rebuilt the same way as the
                // GET action, so the redisplayed form has its choices again.
                createView.genreList = _genreService.GetAll();
                createView.languageList = _languageService.GetAll();
                createView.publishingHouseList = _houseService.GetAll();
                createView.formatList = _formatService.GetAll();
                createView.authorList = _authorService.GetAll();
                createView.user = UserManager.FindById(User.Identity.GetUserId());

                generateJSONArtistFile();
                generateJSONAuthorFile();
                generateJSONGenreFile();
                generateJSONHousesFile();
                generateJSONLanguageFile();
                generateJSONFormatFile();

                Danger("Uložení knihy se nezdařilo.", false);
                return View("CreateBook", createView);
            }
            return Redirect("/Home/Books");
        }

        [HttpGet]
        public ActionResult EditBook(int id) {
            Book book = _bookService.GetItem(id);
            if (book == null) {
                return HttpNotFound();
            }
            CreateBookModelView model = new CreateBookModelView();
            model.book = book;
            model.genreList = _genreService.GetAll();
            model.languageList = _languageService.GetAll();
            model.publishingHouseList = _houseService.GetAll();
            model.formatList = _formatService.GetAll();
            
            List<Book_Genre> book_Genres = _bookGenreService.GetAll().ToList();
            List<Book_KindOfBook> book_KindOfBooks = _bookKindOfBookService.GetAll().ToList();
            foreach (var item in book_KindOfBooks) {
                // A matching Book_KindOfBook row is added only while the book's collection is
                // empty, so at most one row is added; that first row supplies the preselected ids.
                if (item.BookID == model.book.ID && model.book.Book_KindOfBook.Count() <= 0) {
                    model.book.Book_KindOfBook.Add(item);
                }
            }
            if (model.book.Book_KindOfBook.Count() > 0) {
                // The preselected publisher and format ids come from the first row's navigation
                // properties.
                model.publishHouseID = model.book.Book_KindOfBook.ElementAt(0).Publishing_House.ID;
                model.formatID = model.book.Book_KindOfBook.ElementAt(0).Format.ID;
            }

            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        public ActionResult EditBook(CreateBookModelView createView, HttpPostedFileBase picture) {
            int bookID = createView.book.ID;
            // The stored book is read through the controller's context. Its owner and approval
            // flag govern the edit, as in EditReview.
            Book stored = ApplicationDbContext.Books.Find(bookID);
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (stored == null) {
                return HttpNotFound();
            }
            // Only the owner or a user whose first role id is "0" may save changes. Others go back
            // to the book detail page with an error banner.
            if (!user.Id.Equals(stored.UserID) && user.Roles.ElementAt(0).RoleId != "0") {
                Danger("Knihu může upravit pouze uživatel, co jej přidal nebo admin!", false);
                return RedirectToAction("DetailBook", "Home", new { id = bookID });
            }
            // The owner comes back from the stored row. Approved is kept unless the editor's first
            // role id is "0", so only that role can change approval through an edit.
            createView.book.UserID = stored.UserID;
            if (user.Roles.ElementAt(0).RoleId != "0") createView.book.Approved = stored.Approved; // schvaluje pouze admin

            if (picture != null) {
                if (picture.ContentType == "image/jpeg" || picture.ContentType == "image/png") {
                    var originalImage = Image.FromStream(picture.InputStream);
                    Bitmap miniImage = new Bitmap(originalImage);
                    Guid guid = Guid.NewGuid();
                    var imageName = guid.ToString() + ".jpg";
                    miniImage.Save(Server.MapPath("~/Uploads/Book/" + imageName), ImageFormat.Jpeg);
                    originalImage.Dispose();
                    miniImage.Dispose();
                    createView.book.ImageName = imageName;
                } else {
                    var fileName = Guid.NewGuid().ToString() + Path.GetExtension(picture.FileName).ToLower();
                    if (pictureExtensions.Contains(Path.GetExtension(fileName))) { // jiné soubory než obrázky se neukládají
                        picture.SaveAs(Server.MapPath("~/Uploads/Book/" + fileName));
                        createView.book.ImageName = fileName;
                    }
                }
            }

            // The book's existing genre links are loaded into the posted book's collection first,
            // so the form's genre list can be compared against what is already stored.
            List<Book_Genre> book_Genres = _bookGenreService.GetAll().ToList();
            foreach (var bg in book_Genres) {
                if (bg.BookID == createView.book.ID) {
                    if(createView.book.Book_Genre == null) {
                        createView.book.Book_Genre = new List<Book_Genre>();
                        createView.book.Book_Genre.Add(bg);
                    } else {
                        if (!createView.book.Book_Genre.Contains(bg)) {
                            createView.book.Book_Genre.Add(bg);
                        }
                    }
                }
            }

            string genres = Request.Form["genres"];
            // The form list wins. For example, with stored genres 3 and 5 and a posted "5,7", the
            // link to 3 is deleted, 5 stays, and a link to 7 is created. If the genres field is
            // missing, the links stay as they are.
            if (genres != null) { // uložení změněných žánrů
                string[] arrGenres = genres.Split(',');
                if (createView.book.Book_Genre == null) {
                    createView.book.Book_Genre = new List<Book_Genre>();
                }
                // The loop runs over a ToList snapshot because it removes items from the
                // collection it would otherwise be enumerating, which a List does not allow.
                foreach (var bg in createView.book.Book_Genre.ToList()) {
                    if (!arrGenres.Contains(bg.GenreID.ToString())) {
                        createView.book.Book_Genre.Remove(bg);
                        _bookGenreService.Delete(bg);
                    }
                }
                foreach (string id in arrGenres) {
                    // Only ids with no existing link get a new row, so a genre posted twice, as in
                    // "5,5", still ends with a single link.
                    if (!createView.book.Book_Genre.Any(bg => bg.GenreID == int.Parse(id))) {
                        Book_Genre book_Genre = new Book_Genre();
                        book_Genre.BookID = createView.book.ID;
                        book_Genre.GenreID = int.Parse(id);
                        _bookGenreService.Create(book_Genre);
                    }
                }
            }
            // The first Book_KindOfBook row of the book is reused when there is one. Its publisher
            // and format come from the model's publishHouseID and formatID. Its release year is
            // not touched here.
            List<Book_KindOfBook> book_KindOfBooks = _bookKindOfBookService.GetAll().ToList();
            Book_KindOfBook book_KindOfBook = new Book_KindOfBook();
            foreach (var item in book_KindOfBooks) {
                if (item.BookID == createView.book.ID) {
                    book_KindOfBook = item;
                    break;
                }
            }

            book_KindOfBook.LanguageID = createView.book.LanguageID;
            book_KindOfBook.Publishing_HouseID = createView.publishHouseID;
            book_KindOfBook.BookID = createView.book.ID;
            book_KindOfBook.KindOfBookID = 1;
            book_KindOfBook.FormatID = createView.formatID;
            // The row's ID decides the call: above zero means update, and zero means a new row is
            // created.
            if(book_KindOfBook.ID > 0) _bookKindOfBookService.Update(book_KindOfBook);
            else _bookKindOfBookService.Create(book_KindOfBook);

            // The book is saved last, after its picture, genre links and details row have been
            // handled.
            _bookService.Update(createView.book);
            return Redirect("/Home/Books");
        }

        /// <summary>
        /// Only the class-level Authorize applies, so any signed-in user can call this, but only
        /// the owner or a user whose first role id is "0" actually deletes. Others are redirected
        /// to the detail page with an error banner.
        /// </summary>
        public ActionResult DeleteBook(int id) {
            Book book = _bookService.GetItem(id);
            if (book == null) {
                return HttpNotFound();
            }
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (user != null) {
                if (book.UserID.Equals(user.Id) || user.Roles.ElementAt(0).RoleId == "0") {
                    _bookService.Delete(book);
                    return Redirect("/Home/Books");
                } else {
                    Danger("Knihu může smazat pouze uživatel, co jej přidal nebo admin!", false);
                    return RedirectToAction("DetailBook", "Home", new { id = id });
                }
            }
            return new System.Web.Mvc.HttpUnauthorizedResult();
        }

        [HttpGet]
        [AllowAnonymous]
        public ActionResult DetailBook(int id, string from, int fromID = -1) {
            Book book = _bookService.GetItem(id);
            List<Book_Genre> bookGenres = _bookGenreService.GetAll().ToList();
            List<Author_Book> authorBooks = _authorBookService.GetAll().ToList();
            List<Book_KindOfBook> book_kindOfBooks = _bookKindOfBookService.GetAll().ToList();
            if (book == null) {
                return HttpNotFound();
            }

            DetailBookModelView model = new DetailBookModelView();
            model.book = book;
            // At most one Book_KindOfBook row is added, and only when the book's collection is
            // empty, so ElementAt(0) below reads either an existing row or that first match.
            foreach (var item in book_kindOfBooks) {
                if (item.BookID == model.book.ID) {
                    if (model.book.Book_KindOfBook.Count() <= 0) {
                        model.book.Book_KindOfBook.Add(item);
                    }
                }
            }
            
            model.language = _languageService.GetItem(book.LanguageID);
            if(model.book.Author_Books == null) {
                model.book.Author_Books = new List<Author_Book>();
            }
            if (model.book.Book_KindOfBook.Count() > 0) {
                model.publishingHouse = model.book.Book_KindOfBook.ElementAt(0).Publishing_House;
                model.format = model.book.Book_KindOfBook.ElementAt(0).Format;
                // The release year is stored as a string and parsed back to an int for display.
                // For example, "2015" becomes 2015.
                model.relased = int.Parse(model.book.Book_KindOfBook.ElementAt(0).Relased);
            } else {
                // Without a details row, placeholder publisher and format objects named "Neznámý"
                // are shown, and relased keeps its default value.
                Publishing_House house = new Publishing_House();
                house.Name = "Neznámý";
                model.publishingHouse = house;
                Format format = new Format();
                format.Name = "Neznámý";
                model.format = format;
            }
            // Null collections are replaced by empty lists, so the view can enumerate genres and
            // authors without null checks.
            if(model.book.Book_Genre == null) {
                model.book.Book_Genre = new List<Book_Genre>();
            }

            List<Review> designatedReview = _reviewService.GetAll().ToList();
            List<Review> reviews = new List<Review>();
            List<Review> comments = new List<Review>();
            // Only this book's entries are kept. Type 1 entries are reviews and follow the
            // approval visibility rule. Every other type goes into comments, whatever its approval
            // flag.
            foreach (var review in designatedReview) {
                if (review.BookID == book.ID) {
                    if (review.ReviewTypeID == 1) { // recenze
                        if (review.Approved) {
                            reviews.Add(review);
                        } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                            if (User.Identity.GetUserId() != null) {
                                if (review.UserID.Equals(User.Identity.GetUserId()) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                                    reviews.Add(review);
                                }
                            }
                        }
                    }
                    else comments.Add(review); // komentář
                }
            }
            model.reviewList = reviews;
            model.commentsList = comments;
            model.from = from;
            model.fromID = fromID;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [AllowAnonymous]
        [HttpPost]
        public ActionResult DetailBook(DetailBookModelView detailView) {
            Review comment = new Review();
            string title = Request.Form["title"];
            if(title != null) {
                comment.Title = title;
            }
            string text = Request.Form["text"];
            if(text != null) {
                comment.Text = text;
            }
            string bookID = Request.Form["bookID"];
            if(bookID != null) {
                // Type 4 marks the entry as a comment, so DetailBook lists it under comments and
                // not under reviews.
                comment.BookID = Int32.Parse(bookID);
                comment.ReviewTypeID = 4; // komentář
            comment.Date = DateTime.Now;

                ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
                if (user == null) {
                    return new System.Web.Mvc.HttpUnauthorizedResult();
                }
                comment.UserID = user.Id;
                _reviewService.Create(comment);
                // The redirect carries from and fromID from the posted model so the detail page
                // keeps its navigation context.
                return RedirectToAction("DetailBook", "Home", new { id = bookID, from = detailView.from, fromID = detailView.fromID });
            }
            
            return HttpNotFound();
        }

        [Authorize(Roles = "Admin")]
        [HttpGet]
        public ActionResult ApproveBook(int id) {
            // This works like ApproveReview: negative or unknown ids give 404; otherwise the book
            // is approved, saved, and the admin lands on its detail page.
            if (id >= 0) {
                Book book = _bookService.GetItem(id);
                if (book != null) {
                    book.Approved = true;
                    _bookService.Update(book);
                    return RedirectToAction("DetailBook", "Home", new { id = id });
                }
            }
            return HttpNotFound();
        }

        [AllowAnonymous]
        public ActionResult AudioBook(string genre) {
            List<Book> designatedBooks = _bookService.GetAll().OrderBy(b => b.Approved).ToList();
            List<Author_Book> authorBooks = _authorBookService.GetAll().ToList();
            List<Book_Genre> bookGenres = _bookGenreService.GetAll().ToList();
            List<Book> books = new List<Book>();
            List<Genre> designatedGenres = new List<Genre>();

            BookModelView model = new BookModelView();
            foreach (var book in designatedBooks) {
                if (!string.IsNullOrEmpty(book.Time)) { // jedná se o audioknihu
                    if(genre != null) {
                        if(book.Book_Genre != null) {
                            foreach (var tempBook_Genre in book.Book_Genre) {
                                if (tempBook_Genre.Genre.Name.Equals(genre)) {
                                    books.Add(book);
                                }
                            }
                        }
                    } else {
                        books.Add(book);
                    }
                }
            }

            List<Book> bookList = new List<Book>();
            foreach (var book in books) {
                bool isAdd = false;
                // Unlike Books, this pass also drops any audiobook whose Author_Books collection
                // is null, before approval is considered.
                if (book.Author_Books != null) {
                    if (book.Approved) {
                        bookList.Add(book);
                        isAdd = true;
                    } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                        if (User.Identity.GetUserId() != null) {
                            if (book.UserID.Equals(User.Identity.GetUserId()) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                                bookList.Add(book);
                                isAdd = true;
                            }
                        }
                    }
                }
                if (isAdd) {
                    foreach(var bg in book.Book_Genre) {
                        if (!designatedGenres.Contains(bg.Genre)) {
                            designatedGenres.Add(bg.Genre);
                        }
                    }
                }
            }
            model.genresList = designatedGenres;
            model.BookList = bookList;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpGet]
        public ActionResult CreateAudioBook() {
            CreateBookModelView model = new CreateBookModelView();
            model.book = new Book();
            model.genreList = _genreService.GetAll();
            model.languageList = _languageService.GetAll();
            model.publishingHouseList = _houseService.GetAll();
            model.authorList = _authorService.GetAll();
            model.artistList = _artistService.GetAll();
            model.user = UserManager.FindById(User.Identity.GetUserId());
            // The new book's owner is preset to the signed-in user for the form; the post handler
            // sets it again from the current user anyway.
            model.book.UserID = model.user.Id;

            generateJSONArtistFile();
            generateJSONAuthorFile();
            generateJSONGenreFile();
            generateJSONHousesFile();
            generateJSONLanguageFile();
            generateJSONFormatFile();

            return View(model);
        }

        [HttpPost]
        public ActionResult CreateAudioBook(CreateBookModelView createView, HttpPostedFileBase picture) {
            // The picture handling, genre links and author links that follow work exactly as in
            // CreateBook. Only the details row and the artist step differ.
            createView.book.Approved = false;
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            createView.book.UserID = user.Id;
            if (ModelState.IsValid) {
                if (picture != null) {
                    if (picture.ContentType == "image/jpeg" || picture.ContentType == "image/png") {
                        var originalImage = Image.FromStream(picture.InputStream);
                        Bitmap miniImage = new Bitmap(originalImage);
                        Guid guid = Guid.NewGuid();
                        var imageName = guid.ToString() + ".jpg";
                        miniImage.Save(Server.MapPath("~/Uploads/Book/" + imageName), ImageFormat.Jpeg);
                        originalImage.Dispose();
                        miniImage.Dispose();
                        createView.book.ImageName = imageName;
                    } else {
                        var fileName = Guid.NewGuid().ToString() + Path.GetExtension(picture.FileName).ToLower();
                        if (pictureExtensions.Contains(Path.GetExtension(fileName))) { // jiné soubory než obrázky se neukládají
                            picture.SaveAs(Server.MapPath("~/Uploads/Book/" + fileName));
                            createView.book.ImageName = fileName;
                        }
                    }
                }

                // aby se mi zobrazil v detailu correct název vydavatelství, formát, rok vydání -> je potřeba vytvořit nový záznam v tabulce Book_KindOfBook
                _bookService.Create(createView.book);
                var tempBook = createView.book;
                string genres = Request.Form["genres"];
                if (genres != null) {
                    var tempBook_Genres = tempBook.Book_Genre;
                    var allGenres = _genreService.GetAll();
                    string[] arrGenres = genres.Split(',');
                    foreach (string id in arrGenres) {
                        Book_Genre book_Genre = new Book_Genre();
                        Genre tempGenre = null;
                        foreach (var g in allGenres) {
                            if (g.ID == Int32.Parse(id)) {
                                tempGenre = g;
                                break;
                            }
                        }
                        if (tempGenre != null) {
                            book_Genre.Book = tempBook;
                            book_Genre.Genre = tempGenre;
                            _bookGenreService.Create(book_Genre);
                            if (tempBook_Genres == null) {
                                tempBook_Genres = new List<Book_Genre>();
                                tempBook_Genres.Add(book_Genre);
                            } else {
                                if (!tempBook_Genres.Contains(book_Genre)) {
                                    tempBook_Genres.Add(book_Genre);
                                }
                            }
                        }
                    }
                    tempBook.Book_Genre = tempBook_Genres;
                }

                string authors = Request.Form["authors"];
                if (authors != null) {
                    List<Author_Book> author_Books = _authorBookService.GetAll().ToList();
                    string[] arrAuthors = authors.Split(',');
                    foreach (string id in arrAuthors) {
                        Author_Book author_Book = new Author_Book();
                        Author tempAuthor = _authorService.GetItem(int.Parse(id));
                        if (tempAuthor != null) {
                            foreach (var ab in author_Books) {
                                if (ab.BookID == tempBook.ID) {
                                    author_Book = ab;
                                    author_Books.Remove(ab);
                                    break;
                                }
                            }
                        }
                        author_Book.AuthorID = int.Parse(id);
                        author_Book.BookID = tempBook.ID;
                        author_Book.Translator = "";
                        if (author_Book.ID > 0) {
                            _authorBookService.Update(author_Book);
                        } else {
                            _authorBookService.Create(author_Book);
                        }
                    }
                }

                List<Book_KindOfBook> book_kindOfBooks = _bookKindOfBookService.GetAll().ToList();
                Book_KindOfBook book_kindOfBook = new Book_KindOfBook();
                foreach (var item in book_kindOfBooks) {
                    if (item.BookID == tempBook.ID) {
                        book_kindOfBook = item;
                        break;
                    }
                }
                string houseID = Request.Form["houses"];
                if (houseID != null) {
                    book_kindOfBook.Publishing_HouseID = int.Parse(houseID);
                }
                // For audiobooks the details row uses fixed ids: language 1, kind 2 and format 1,
                // whatever language the book itself was given. Only the publisher comes from the
                // form.
                book_kindOfBook.LanguageID = 1;
                book_kindOfBook.BookID = tempBook.ID;
                book_kindOfBook.KindOfBookID = 2; // KOB=2 -> hudba, audio apod.
                book_kindOfBook.FormatID = 1; // neutral format...
                
                // The details row is created before the artist loop because each artist link below
                // needs its ID.
                _bookKindOfBookService.Create(book_kindOfBook);
                _bookService.Update(tempBook);

                // artists is a comma-separated list. An integer token is read as an existing
                // artist id. A token with a space creates a new artist. Any other token, such as
                // "Smith", is ignored.
                string artists = Request.Form["artists"];
                if(artists != null) {
                    string[] arrArtists = artists.Split(',');
                    foreach(string id in arrArtists) {
                        int ida;
                        bool isInt = int.TryParse(id, out ida);
                        Artist artist = null;
                        if(isInt) {
                            artist = _artistService.GetItem(int.Parse(id));
                        }else {
                            if (id.Contains(" ")) {
                                artist = new Artist();
                                // The first word becomes FirstName and the remaining words are
                                // rejoined with spaces. For example, "A B C" gives FirstName "A"
                                // and LastName "B C", because the loop builds "B C " and the
                                // Substring drops the trailing space.
                                string[] arrArtist = id.Split(' ');
                                artist.FirstName = arrArtist[0];
                                for (var i = 1; i < arrArtist.Length; i++) {
                                    // LastName starts out null, and concatenating null in C#
                                    // counts as an empty string, so the first pass yields "B " and
                                    // not an error.
                                    artist.LastName = artist.LastName + arrArtist[i] + " ";
                                }
                                artist.LastName = artist.LastName.Substring(0, artist.LastName.Length - 1);
                                _artistService.Create(artist);
                            }
                        }
                        if(artist != null) {
                            Book_KindOfBook_Artist bka = new Book_KindOfBook_Artist();
                            bka.ArtistID = artist.ID;
                            // Each link row joins the artist to this book's details row. It is
                            // added to the artist's collection as well, creating the collection
                            // when it is null, and the artist is saved.
                            bka.Book_KindOfBookID = book_kindOfBook.ID;
                            _book_KindOfBook_ArtistService.Create(bka);
                            if (artist.Book_KindOfBook_Artist != null) {
                                artist.Book_KindOfBook_Artist.Add(bka);
                            } else {
                                artist.Book_KindOfBook_Artist = new List<Book_KindOfBook_Artist>();
                                artist.Book_KindOfBook_Artist.Add(bka);
                            }
                            _artistService.Update(artist);
                        }
                    }
                }

                Success(string.Format("Kniha ({0}) čeká na schválení.", createView.book.Name), false);
            } else {
                createView.genreList = _genreService.GetAll();
                createView.languageList = _languageService.GetAll();
                createView.publishingHouseList = _houseService.GetAll();
                createView.authorList = _authorService.GetAll();
                createView.artistList = _artistService.GetAll();
                createView.user = UserManager.FindById(User.Identity.GetUserId());
                // The redisplayed form keeps the owner set to the current user, as the GET action
                // does.
                createView.book.UserID = createView.user.Id;

                generateJSONArtistFile();
                generateJSONAuthorFile();
                generateJSONGenreFile();
                generateJSONHousesFile();
                generateJSONLanguageFile();
                generateJSONFormatFile();

                Danger("Uložení knihy se nezdařilo.", false);
                return View("CreateAudioBook", createView);
            }
            return Redirect("/Home/AudioBook");
        }

        [HttpGet]
        public ActionResult EditAudioBook(int id) {
            Book book = _bookService.GetItem(id);
            if (book == null) {
                return HttpNotFound();
            }
            return View(book);
        }

        [HttpPost]
        public ActionResult EditAudioBook(Book book, HttpPostedFileBase picture) {
            // The ownership and approval handling is the same as in EditBook. On a denied edit the
            // user is sent to the audiobook detail page instead.
            Book stored = ApplicationDbContext.Books.Find(book.ID);
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (stored == null) {
                return HttpNotFound();
            }
            if (!user.Id.Equals(stored.UserID) && user.Roles.ElementAt(0).RoleId != "0") {
                Danger("Knihu může upravit pouze uživatel, co jej přidal nebo admin!", false);
                return RedirectToAction("DetailAudioBook", "Home", new { id = book.ID });
            }
            book.UserID = stored.UserID;
            if (user.Roles.ElementAt(0).RoleId != "0") book.Approved = stored.Approved; // schvaluje pouze admin
            if (picture != null) {
                if (picture.ContentType == "image/jpeg" || picture.ContentType == "image/png") {
                    var originalImage = Image.FromStream(picture.InputStream);
                    Bitmap miniImage = new Bitmap(originalImage);
                    Guid guid = Guid.NewGuid();
                    var imageName = guid.ToString() + ".jpg";
                    miniImage.Save(Server.MapPath("~/Uploads/Book/" + imageName), ImageFormat.Jpeg);
                    originalImage.Dispose();
                    miniImage.Dispose();
                    book.ImageName = imageName;
                } else {
                    var fileName = Guid.NewGuid().ToString() + Path.GetExtension(picture.FileName).ToLower();
                    if (pictureExtensions.Contains(Path.GetExtension(fileName))) { // jiné soubory než obrázky se neukládají
                        picture.SaveAs(Server.MapPath("~/Uploads/Book/" + fileName));
                        book.ImageName = fileName;
                    }
                }
            }

            // Only the book row itself is saved. Genre, author, artist and details links are not
            // changed by this action.
            _bookService.Update(book);
            return Redirect("/Home/AudioBook/");
        }

        public ActionResult DeleteAudioBook(int id) {
            // Deletion follows DeleteBook: only the owner or a user whose first role id is "0" may
            // delete; others get an error banner, and a missing user record gives 401.
            Book book = _bookService.GetItem(id);
            if (book == null) {
                return HttpNotFound();
            }
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (user != null) {
                if (book.UserID.Equals(user.Id) || user.Roles.ElementAt(0).RoleId == "0") {
                    _bookService.Delete(book);
                    return Redirect("/Home/AudioBook");
                } else {
                    Danger("Knihu může smazat pouze uživatel, co jej přidal nebo admin!", false);
                    return RedirectToAction("DetailAudioBook", "Home", new { id = id });
                }
            }
            return new System.Web.Mvc.HttpUnauthorizedResult();
        }

        [HttpGet]
        [AllowAnonymous]
        public ActionResult DetailAudioBook(int id, string from, int fromID = -1) {
            Book book = _bookService.GetItem(id);
            List<Book_Genre> bookGenres = _bookGenreService.GetAll().ToList();
            List<Author_Book> authorBooks = _authorBookService.GetAll().ToList();
            List<Artist> artists = _artistService.GetAll().ToList();
            List<Book_KindOfBook> book_kindOfBooks = _bookKindOfBookService.GetAll().ToList();
            List<Book_KindOfBook_Artist> bdas = _book_KindOfBook_ArtistService.GetAll().ToList();
            if (book == null) {
                return HttpNotFound();
            }
            if (book.Book_Genre == null) {
                book.Book_Genre = new List<Book_Genre>();
            }
            if (book.Author_Books == null) {
                book.Author_Books = new List<Author_Book>();
            }
            DetailBookModelView model = new DetailBookModelView();
            model.book = book;
            foreach (var item in book_kindOfBooks) {
                if (item.BookID == model.book.ID) {
                    if (model.book.Book_KindOfBook.Count() <= 0) {
                        model.book.Book_KindOfBook.Add(item);
                    }
                }
            }
            // For each details row, every artist is checked for a link to that row. The break
            // stops after the first matching link, so an artist appears once per details row even
            // with several links to it.
            List<Artist> artistList = new List<Artist>();
            if (model.book.Book_KindOfBook.Count() > 0) {
                model.publishingHouse = model.book.Book_KindOfBook.ElementAt(0).Publishing_House;
                model.format = model.book.Book_KindOfBook.ElementAt(0).Format;
                foreach (var bok in model.book.Book_KindOfBook){
                    foreach (var a in artists) {
                        if (a.Book_KindOfBook_Artist != null){
                            foreach (var bda in a.Book_KindOfBook_Artist) {
                                if (bda.Book_KindOfBookID == bok.ID) {
                                    artistList.Add(a);
                                    break;
                                }
                            }
                        }
                    }
                }
            } else {
                Publishing_House house = new Publishing_House();
                house.Name = "Neznámý";
                model.publishingHouse = house;
                Format format = new Format();
                format.Name = "Neznámý";
                model.format = format;
            }
            model.artistList = artistList;

            List<Review> designatedReview = _reviewService.GetAll().ToList();
            List<Review> reviews = new List<Review>();
            List<Review> comments = new List<Review>();
            foreach (var review in designatedReview) {
                if (review.BookID == book.ID) {
                    if (review.ReviewTypeID == 1) { // recenze
                        if (review.Approved) {
                            reviews.Add(review);
                        } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                            if (User.Identity.GetUserId() != null) {
                                if (review.UserID.Equals(User.Identity.GetUserId()) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                                    reviews.Add(review);
                                }
                            }
                        }
                    }
                    else comments.Add(review); // komentář
                }
            }
            model.reviewList = reviews;
            model.commentsList = comments;
            model.from = from;
            model.fromID = fromID;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        public ActionResult DetailAudioBook(DetailBookModelView detailView) {
            Review comment = new Review();
            string title = Request.Form["title"];
            if (title != null) {
                comment.Title = title;
            }
            string text = Request.Form["text"];
            if (text != null) {
                comment.Text = text;
            }
            string bookID = Request.Form["bookID"];
            if (bookID != null) {
                comment.BookID = Int32.Parse(bookID);
                comment.ReviewTypeID = 4; // komentář
            comment.Date = DateTime.Now;

                ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
                comment.UserID = user.Id;
                _reviewService.Create(comment);
                return RedirectToAction("DetailAudioBook", "Home", new { id = bookID, from = detailView.from, fromID = detailView.fromID });
            }

            return HttpNotFound();
        }

        [Authorize(Roles = "Admin")]
        [HttpGet]
        public ActionResult ApproveAudioBook(int id) {
            if (id >= 0) {
                Book book = _bookService.GetItem(id);
                if (book != null) {
                    book.Approved = true;
                    _bookService.Update(book);
                    return RedirectToAction("DetailAudioBook", "Home", new { id = id });
                }
            }
            return HttpNotFound();
        }

        [AllowAnonymous]
        public ActionResult Authors(string firstLetterOfLastName) {
            List<Author> designatedAuthors = _authorService.GetAll().OrderBy(a => a.Approved).ToList();
            List<Author> authors = new List<Author>();
            List<string> firstLetterOfLastNameList = new List<string>();

            AuthorModelView model = new AuthorModelView();
            foreach (var author in designatedAuthors) {
                // The index letter is the upper-cased first character, so "Smith" and "sanchez"
                // both give "S". The filter, though, uses StartsWith, which is case-sensitive, so
                // "S" matches only "Smith".
                string firstLetter = author.LastName.First().ToString().ToUpper();

                if (firstLetterOfLastName != null) { // zobrazení pouze Authorů, kteří začínají danou počáteční literou
                    // The letter list is filled only from authors that are both filtered in and
                    // visible. With a filter applied, it therefore holds at most the letters of
                    // the matching names.
                    if (author.LastName.StartsWith(firstLetterOfLastName)) {
                        if (author.Approved) {
                            authors.Add(author);
                            if (!firstLetterOfLastNameList.Contains(firstLetter)) firstLetterOfLastNameList.Add(firstLetter);
                        } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                            if (User.Identity.GetUserId() != null) {
                                if (User.Identity.GetUserId().Equals(author.UserID) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                                    authors.Add(author);
                                    if (!firstLetterOfLastNameList.Contains(firstLetter)) firstLetterOfLastNameList.Add(firstLetter);
                                }
                            }
                        }
                    }
                } else { // zobrazení všech
                    if (author.Approved) {
                        authors.Add(author);
                        if (!firstLetterOfLastNameList.Contains(firstLetter)) firstLetterOfLastNameList.Add(firstLetter);
                    } else { // pouze uživatel, co daný záznam vložil, a administrátor může vidět svoje neschválené záznamy
                        if (User.Identity.GetUserId() != null) {
                            if (User.Identity.GetUserId().Equals(author.UserID) || UserManager.FindById(User.Identity.GetUserId()).Roles.ElementAt(0).RoleId == "0") {
                                authors.Add(author);
                                if (!firstLetterOfLastNameList.Contains(firstLetter)) firstLetterOfLastNameList.Add(firstLetter);
                            }
                        }
                    }
                }
            }
            // The letters are sorted with the default string comparer before they reach the view.
            firstLetterOfLastNameList.Sort();
            model.letterList = firstLetterOfLastNameList;
            model.AuthorList = authors;
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpGet]
        public ActionResult CreateAuthor() {
            AuthorModelView model = new AuthorModelView();
            model.author = new Author();
            model.user = UserManager.FindById(User.Identity.GetUserId());
            return View(model);
        }

        [HttpPost]
        public ActionResult CreateAuthor(AuthorModelView createView, HttpPostedFileBase picture) {
            // New authors start unapproved and owned by the signed-in user. Pictures go to
            // ~/Uploads/Author/ under the same JPEG and extension rules used for books.
            createView.author.Approved = false;

            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            createView.author.UserID = user.Id;
            if (ModelState.IsValid) {
                if (picture != null) {
                    if(picture.ContentType == "image/jpeg" || picture.ContentType == "image/png") {
                        var originalImage = Image.FromStream(picture.InputStream);
                        Bitmap miniImage = new Bitmap(originalImage);
                        Guid guid = Guid.NewGuid();
                        var imageName = guid.ToString() + ".jpg";
                        miniImage.Save(Server.MapPath("~/Uploads/Author/" + imageName), ImageFormat.Jpeg);
                        originalImage.Dispose();
                        miniImage.Dispose();
                        createView.author.ImageName = imageName;
                    } else {
                        var fileName = Guid.NewGuid().ToString() + Path.GetExtension(picture.FileName).ToLower();
                        if (pictureExtensions.Contains(Path.GetExtension(fileName))) { // jiné soubory než obrázky se neukládají
                            picture.SaveAs(Server.MapPath("~/Uploads/Author/" + fileName));
                            createView.author.ImageName = fileName;
                        }
                    }
                }
                Success(string.Format("Autor ({0}) čeká na schválení.", createView.author.LastName), false);
            } else {
                Danger("Uložení autora se nezdařilo.", false);
                createView.user = UserManager.FindById(User.Identity.GetUserId());
                return View("CreateAuthor", createView);
            }
            // The author is saved only after the ModelState branch, because the invalid case
            // returns the form before reaching this line.
            _authorService.Create(createView.author);
            return Redirect("/Home/Authors");
        }

        [HttpGet]
        public ActionResult EditAuthor(int id) {
            AuthorModelView authorModel = new AuthorModelView();
            authorModel.author = _authorService.GetItem(id);
            if (authorModel.author == null) {
                return HttpNotFound();
            }
            authorModel.user = UserManager.FindById(User.Identity.GetUserId());
            return View(authorModel);
        }

        [HttpPost]
        public ActionResult EditAuthor(AuthorModelView createView, HttpPostedFileBase picture) {
            // The stored author read through the context decides permissions. Only the owner or a
            // user whose first role id is "0" may save, and only the latter can change Approved.
            Author stored = ApplicationDbContext.Authors.Find(createView.author.ID);
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (stored == null) {
                return HttpNotFound();
            }
            if (!user.Id.Equals(stored.UserID) && user.Roles.ElementAt(0).RoleId != "0") {
                Danger("Autora může upravit pouze uživatel, co jej přidal nebo admin!", false);
                return RedirectToAction("DetailAuthor", "Home", new { id = createView.author.ID });
            }
            createView.author.UserID = stored.UserID;
            if (user.Roles.ElementAt(0).RoleId != "0") createView.author.Approved = stored.Approved; // schvaluje pouze admin
            if (picture != null) {
                if (picture.ContentType == "image/jpeg" || picture.ContentType == "image/png") {
                    var originalImage = Image.FromStream(picture.InputStream);
                    Bitmap miniImage = new Bitmap(originalImage);
                    Guid guid = Guid.NewGuid();
                    var imageName = guid.ToString() + ".jpg";
                    miniImage.Save(Server.MapPath("~/Uploads/Author/" + imageName), ImageFormat.Jpeg);
                    originalImage.Dispose();
                    miniImage.Dispose();
                    createView.author.ImageName = imageName;
                } else {
                    var fileName = Guid.NewGuid().ToString() + Path.GetExtension(picture.FileName).ToLower();
                    if (pictureExtensions.Contains(Path.GetExtension(fileName))) { // jiné soubory než obrázky se neukládají
                        picture.SaveAs(Server.MapPath("~/Uploads/Author/" + fileName));
                        createView.author.ImageName = fileName;
                    }
                }
            }
            _authorService.Update(createView.author);
            return Redirect("/Home/Authors");
        }

        public ActionResult DeleteAuthor(int id) {
            // Deletion follows the same owner-or-role-"0" rule as the other delete actions, with
            // 401 when no user record is found.
            Author author = _authorService.GetItem(id);
            if (author == null) {
                return HttpNotFound();
            }
            ApplicationUser user = UserManager.FindById(User.Identity.GetUserId());
            if (user != null) {
                if (user.Id.Equals(author.UserID) || user.Roles.ElementAt(0).RoleId == "0") {
                    _authorService.Delete(author);
                    return Redirect("/Home/Authors");
                } else {
                    Danger("Autora může smazat pouze uživatel, co jej přidal nebo admin!", false);
                    return RedirectToAction("DetailAuthor", "Home", new { id = id });
                }
            }
            return new System.Web.Mvc.HttpUnauthorizedResult();
        }

        [HttpGet]
        [AllowAnonymous]
        public ActionResult DetailAuthor(int id, string from) {
            AuthorModelView authorModel = new AuthorModelView();
            authorModel.author = _authorService.GetItem(id);
            authorModel.from = from;
            if (authorModel.author == null) {
                return HttpNotFound();
            }
            authorModel.user = UserManager.FindById(User.Identity.GetUserId());
            return View(authorModel);
        }

        [Authorize(Roles = "Admin")]
        [HttpGet]
        public ActionResult ApproveAuthor(int id) {
            // This works like the other approve actions: negative or unknown ids give 404;
            // otherwise the author is approved and the admin lands on its detail page.
            if (id >= 0) {
                Author author = _authorService.GetItem(id);
                if (author != null) {
                    author.Approved = true;
                    _authorService.Update(author);
                    return RedirectToAction("DetailAuthor", "Home", new { id = id });
                }
            }
            return HttpNotFound();
        }

        public ActionResult Artist() {
            // Any signed-in user can list and create artists. Editing and deleting are limited to
            // the Admin role by the attributes on those actions.
            ArtistModelView model = new ArtistModelView {
                ArtistList = _artistService.GetAll()
            };
            return View(model);
        }

        [HttpGet]
        public ActionResult CreateArtist() {
            Artist artist = new Artist();
            return View(artist);
        }

        [HttpPost]
        public ActionResult CreateArtist(Artist artist) {
            // The artist is saved exactly as bound from the form; names created through the
            // audiobook form take the split-name path in CreateAudioBook instead.
            _artistService.Create(artist);

            return Redirect("/Home/Artist");
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult EditArtist(int id) {
            Artist artist = _artistService.GetItem(id);
            if (artist == null) {
                return HttpNotFound();
            }
            return View(artist);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult EditArtist(Artist artist) {
            _artistService.Update(artist);
            return Redirect("/Home/Artist");
        }

        [Authorize(Roles = "Admin")]
        public ActionResult DeleteArtist(int id) {
            Artist artist = _artistService.GetItem(id);
            if (artist == null) {
                return HttpNotFound();
            }
            _artistService.Delete(artist);
            return Redirect("/Home/Artist");
        }

        public ActionResult Format() {
            // Formats follow the artist pattern: signed-in users may list and create, and only the
            // Admin role may edit or delete.
            FormatModelView model = new FormatModelView {
                FormatList = _formatService.GetAll()
            };
            return View(model);
        }

        [HttpGet]
        public ActionResult CreateFormat() {
            Format format = new Format();
            return View(format);
        }

        [HttpPost]
        public ActionResult CreateFormat(Format format) {
            _formatService.Create(format);

            return Redirect("/Home/Format");
        }

        [HttpGet]
        [Authorize(Roles = "Admin")]
        public ActionResult EditFormat(int id) {
            Format format = _formatService.GetItem(id);
            if (format == null) {
                return HttpNotFound();
            }
            return View(format);
        }

        [HttpPost]
        [Authorize(Roles = "Admin")]
        public ActionResult EditFormat(Format format) {
            _formatService.Update(format);
            return Redirect("/Home/Format");
        }

        [Authorize(Roles = "Admin")]
        public ActionResult DeleteFormat(int id) {
            Format format = _formatService.GetItem(id);
            if (format == null) {
                return HttpNotFound();
            }
            _formatService.Delete(format);
            return Redirect("/Home/Format");
        }

        protected override void Dispose(bool disposing) {
            // Only on a managed dispose is the context from the constructor released, and the base
            // controller is disposed afterwards in both cases.
            if (disposing) {
                ApplicationDbContext.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Writes all artists as a JSON array of {value, text} pairs to artists.json, where value
        /// is the ID as a string and text is FullName. WriteAllText replaces the whole file on each
        /// call.
        /// </summary>
        public void generateJSONArtistFile() {
            List<Artist> list = _artistService.GetAll().ToList();
            List<JSONModel> load = new List<JSONModel>();
            foreach (var item in list) {
                JSONModel model = new JSONModel();
                // The id is written as a string, so an artist with ID 12 is written as
                // {"value":"12","text":...} and not as a number.
                model.value = string.Format("{0}", item.ID);
                model.text = item.FullName;
                load.Add(model);
            }
            var json = new JavaScriptSerializer().Serialize(load);
            var location = Server.MapPath("~/Uploads/JSON/");
            System.IO.File.WriteAllText(location + "artists.json", json);
        }

        /// <summary>
        /// The author file follows the same shape, written to authors.json with FullName as the
        /// text.
        /// </summary>
        public void generateJSONAuthorFile() {
            List<Author> list = _authorService.GetAll().ToList();
            List<JSONModel> load = new List<JSONModel>();
            foreach (var item in list) {
                JSONModel model = new JSONModel();
                model.value = string.Format("{0}", item.ID);
                model.text = item.FullName;
                load.Add(model);
            }
            var json = new JavaScriptSerializer().Serialize(load);
            var location = Server.MapPath("~/Uploads/JSON/");
            System.IO.File.WriteAllText(location + "authors.json", json);
        }

        /// <summary>
        /// The genre file follows the same shape, written to genres.json with Name as the text.
        /// </summary>
        public void generateJSONGenreFile() {
            List<Genre> list = _genreService.GetAll().ToList();
            List<JSONModel> load = new List<JSONModel>();
            foreach (var item in list) {
                JSONModel model = new JSONModel();
                model.value = string.Format("{0}", item.ID);
                model.text = item.Name;
                load.Add(model);
            }
            var json = new JavaScriptSerializer().Serialize(load);
            var location = Server.MapPath("~/Uploads/JSON/");
            System.IO.File.WriteAllText(location + "genres.json", json);
        }

        /// <summary>
        /// The publisher file follows the same shape, written to houses.json with Name as the text.
        /// </summary>
        public void generateJSONHousesFile() {
            List<Publishing_House> list = _houseService.GetAll().ToList();
            List<JSONModel> load = new List<JSONModel>();
            foreach (var item in list) {
                JSONModel model = new JSONModel();
                model.value = string.Format("{0}", item.ID);
                model.text = item.Name;
                load.Add(model);
            }
            var json = new JavaScriptSerializer().Serialize(load);
            var location = Server.MapPath("~/Uploads/JSON/");
            System.IO.File.WriteAllText(location + "houses.json", json);
        }

        /// <summary>
        /// The language file follows the same shape, written to languages.json with Name as the
        /// text.
        /// </summary>
        public void generateJSONLanguageFile() {
            List<Language> list = _languageService.GetAll().ToList();
            List<JSONModel> load = new List<JSONModel>();
            foreach (var item in list) {
                JSONModel model = new JSONModel();
                model.value = string.Format("{0}", item.ID);
                model.text = item.Name;
                load.Add(model);
            }
            var json = new JavaScriptSerializer().Serialize(load);
            var location = Server.MapPath("~/Uploads/JSON/");
            System.IO.File.WriteAllText(location + "languages.json", json);
        }

        /// <summary>
        /// The format file follows the same shape, written to formats.json with Name as the text.
        /// Every generateJSON helper writes into the same ~/Uploads/JSON/ folder.
        /// </summary>
        public void generateJSONFormatFile() {
            List<Format> list = _formatService.GetAll().ToList();
            List<JSONModel> load = new List<JSONModel>();
            foreach (var item in list) {
                JSONModel model = new JSONModel();
                model.value = string.Format("{0}", item.ID);
                model.text = item.Name;
                load.Add(model);
            }
            var json = new JavaScriptSerializer().Serialize(load);
            var location = Server.MapPath("~/Uploads/JSON/");
            System.IO.File.WriteAllText(location + "formats.json", json);
        }
    }
}
