/*
 * Covers the book pages of the home controller: the newest-books home page, the sample rows added
 * by About, listing filters and visibility, and creating with genres, authors, an edition and a
 * cover. It also covers upload rules and the lookup JSON files, editing, deleting, the detail page
 * with reviews and comments, posting a comment, and approval. Values a form posts beside the model
 * are passed to Home as a NameValueCollection. The keys used are "languages", "genres", "authors",
 * "houses", "formats", "title", "text" and "bookID", and the actions read them alongside the bound
 * model.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Telrelio.App.Model;
using Telrelio.App.Web.Models;
using Xunit;

namespace Telrelio.App.Tests
{
    public class BookTests : WebTest
    {
        /// <summary>
        /// Owner of the books the tests seed; its Id is compared with the stored UserID.
        /// </summary>
        private readonly ApplicationUser _owner;
        /// <summary>
        /// A user in the "Admin" role, used for edits, deletes and approvals that the owner rule
        /// alone would not allow.
        /// </summary>
        private readonly ApplicationUser _admin;

        public BookTests()
        {
            _owner = User("eva");
            _admin = User("admin", "Admin");
        }

        /// <summary>
        /// A valid create model with a release year of 1920; the model holds the year as a number
        /// and the stored edition holds it as the string "1920" (see the create test).
        /// </summary>
        private CreateBookModelView NewBook()
        {
            return new CreateBookModelView { book = new Book { Name = "R.U.R.", OriginalName = "R.U.R.", Annotation = "Roboti", Pages = 120 }, relased = 1920 };
        }

        [Fact]
        public void IndexShowsTheNewestSixEbooks()
        {
            // This adds eight ebooks with IDs 1 to 8, then a ninth book with a time set, which
            // later tests treat as the audio kind.
            for (int i = 1; i <= 8; i++) Book("Kniha " + i, _owner);
            Book("Audiokniha", _owner, time: "5:00");

            var model = Model<BookModelView>(Home().Index());
            // Index returns the six highest IDs among books without a time, newest first: 8 down
            // to 3. Book 9 is left out although it is the newest.
            Assert.Equal(new[] { 8, 7, 6, 5, 4, 3 }, model.BookList.Select(b => b.ID));
        }

        [Fact]
        public void AboutAddsTheSampleAuthorAndHouse()
        {
            // About is called twice, yet only one author and one house exist, so the sample rows
            // are added only when missing.
            Home().About();
            var result = (ViewResult)Home().About();
            Assert.Equal("Your application description page.", result.ViewBag.Message);
            Assert.Equal("Gabaldon", All<Author>().Single().LastName);
            Assert.Equal("Albatros", All<Publishing_House>().Single().Name);
        }

        [Fact]
        public void BooksFilterByLanguageAndGenre()
        {
            // The new language gets an ID other than the existing language 1, which the other
            // books use by default.
            var english = Add(new Language { Name = "Anglický" });
            Book("Česká", _owner, genre: "Drama");
            Book("Anglická", _owner, genre: "Poezie", languageID: english.ID);
            Book("Audio", _owner, time: "1:00");

            // With no filter, the book with a time is left out and the rest keep insertion order.
            Assert.Equal(new[] { "Česká", "Anglická" }, Model<BookModelView>(Home().Books(null, null)).BookList.Select(b => b.Name));
            Assert.Equal("Česká", Model<BookModelView>(Home().Books("cz", null)).BookList.Single().Name);
            Assert.Equal("Anglická", Model<BookModelView>(Home().Books("en", null)).BookList.Single().Name);
            var poetry = Model<BookModelView>(Home().Books(null, "Poezie"));
            Assert.Equal("Anglická", poetry.BookList.Single().Name);
            // Filtering by genre also narrows the genre list in the model to the chosen genre.
            Assert.Equal("Poezie", poetry.genresList.Single().Name);
            // The language and genre filters combine: no Czech book is poetry, so the list is
            // empty.
            Assert.Empty(Model<BookModelView>(Home().Books("cz", "Poezie")).BookList);
        }

        [Fact]
        public void UnapprovedBooksShowOnlyToTheirOwnerAndAdmins()
        {
            Book("Neschválená", _owner, approved: false);

            // The unapproved book shows to its owner and to an admin but not to another user or to
            // a call with no user.
            Assert.Single(Model<BookModelView>(Home(_owner).Books(null, null)).BookList);
            Assert.Single(Model<BookModelView>(Home(_admin).Books(null, null)).BookList);
            Assert.Empty(Model<BookModelView>(Home(User("karel")).Books(null, null)).BookList);
            Assert.Empty(Model<BookModelView>(Home().Books(null, null)).BookList);
        }

        [Fact]
        public void CreateBookStoresTheBookWithItsGenresAuthorsAndEdition()
        {
            var genre = Add(new Genre { Name = "Drama" });
            var author = Add(new Author { FirstName = "Karel", LastName = "Čapek", BirthDate = "1890", BirthPlace = "Úpice", CV = "-" });
            var house = Add(new Publishing_House { Name = "Albatros" });
            // "languages" and "formats" use ID 1, the rows present before the test; genres,
            // authors and houses use the IDs just added.
            var form = new NameValueCollection { { "languages", "1" }, { "genres", genre.ID.ToString() }, { "authors", author.ID.ToString() }, { "houses", house.ID.ToString() }, { "formats", "1" } };
            var home = Home(_owner, form);

            Assert.Equal("/Home/Books", ((RedirectResult)home.CreateBook(NewBook(), Picture("obal.png", "image/png"))).Url);
            Assert.Equal("Kniha (R.U.R.) čeká na schválení.", home.TempData["Success"]);
            var book = All<Book>().Single();
            Assert.False(book.Approved);
            Assert.Equal(_owner.Id, book.UserID);
            // The uploaded PNG is stored under a generated name ending in .jpg, while the next
            // test shows a GIF keeping .gif.
            Assert.EndsWith(".jpg", book.ImageName);
            Assert.True(File.Exists(Path.Combine(Folder, "Uploads", "Book", book.ImageName)));
            Assert.Equal(genre.ID, All<Book_Genre>().Single().GenreID);
            Assert.Equal(author.ID, All<Author_Book>().Single().AuthorID);
            var edition = All<Book_KindOfBook>().Single();
            // One edition row joins the book to the posted house, format and language, with
            // KindOfBookID 1.
            Assert.Equal(new[] { house.ID, 1, 1, 1 }, new[] { edition.Publishing_HouseID, edition.FormatID, edition.LanguageID, edition.KindOfBookID });
            Assert.Equal("1920", edition.Relased);
        }

        [Fact]
        public void CreateBookKeepsOtherPicturesUnderANewNameRefusesOtherFilesAndWritesTheLookupFiles()
        {
            Add(new Publishing_House { Name = "Albatros" });
            Home(_owner).CreateBook();
            Assert.Contains("Albatros", File.ReadAllText(Path.Combine(Folder, "Uploads", "JSON", "houses.json")));
            Assert.Equal(6, Directory.GetFiles(Path.Combine(Folder, "Uploads", "JSON")).Length);

            // This form has no genres or authors, and the create still succeeds without them.
            var form = new NameValueCollection { { "languages", "1" }, { "houses", "1" }, { "formats", "1" } };
            Home(_owner, form).CreateBook(NewBook(), Picture("obal.gif", "image/gif"));
            Home(_owner, form).CreateBook(NewBook(), Picture("obal.aspx", "text/plain"));
            var books = All<Book>();
            Assert.EndsWith(".gif", books[0].ImageName);
            // The GIF keeps its extension but is stored under a new name, not the uploaded one.
            Assert.NotEqual("obal.gif", books[0].ImageName);
            Assert.Null(books[1].ImageName);
            // The text/plain .aspx upload leaves the second book without an image, and the Book
            // upload folder holds only the GIF.
            Assert.Equal(new[] { books[0].ImageName }, Directory.GetFiles(Path.Combine(Folder, "Uploads", "Book")).Select(Path.GetFileName));
        }

        [Fact]
        public void CreateBookReturnsTheFormWhenFieldsAreMissing()
        {
            var home = Home(_owner);
            // An invalid ModelState makes CreateBook return its own view with a Danger message and
            // store no book.
            home.ModelState.AddModelError("book.Name", "Vyplňte název knihy.");

            var result = (ViewResult)home.CreateBook(NewBook(), null);
            Assert.Equal("CreateBook", result.ViewName);
            Assert.Equal("Uložení knihy se nezdařilo.", home.TempData["Danger"]);
            Assert.Empty(All<Book>());
        }

        [Fact]
        public void EditBookUpdatesTheBookAndItsEdition()
        {
            // Albatros is added first so that Host gets an ID other than 1; MOBI likewise follows
            // the existing format 1. Pre-filled IDs equal to 1 therefore cannot pass by chance.
            Add(new Publishing_House { Name = "Albatros" });
            var house = Add(new Publishing_House { Name = "Host" });
            var format = Add(new Format { Name = "MOBI" });
            var stored = Book("R.U.R.", _owner);
            Add(new Book_KindOfBook { BookID = stored.ID, KindOfBookID = 1, Publishing_HouseID = house.ID, FormatID = format.ID, LanguageID = 1, Relased = "1920" });
            var poetry = Add(new Genre { Name = "Poezie" });
            var book = new Book { ID = stored.ID, Name = "Válka s mloky", OriginalName = "-", Annotation = "-", LanguageID = 1, UserID = _owner.Id, Approved = true };

            // The GET EditBook form is pre-filled with the house and format of the book's edition
            // row.
            var form = Model<CreateBookModelView>(Home(_owner).EditBook(stored.ID));
            Assert.Equal(new[] { house.ID, format.ID }, new[] { form.publishHouseID, form.formatID });
            // The posted genres replace the book's genres: only poetry remains, and the edition
            // keeps the same house and format as one row, with no duplicate.
            Home(_owner, new NameValueCollection { { "genres", poetry.ID.ToString() } }).EditBook(new CreateBookModelView { book = book, publishHouseID = form.publishHouseID, formatID = form.formatID }, null);
            Assert.Equal("Válka s mloky", All<Book>().Single().Name);
            var edition = All<Book_KindOfBook>().Single();
            Assert.Equal(new[] { house.ID, format.ID }, new[] { edition.Publishing_HouseID, edition.FormatID });
            Assert.Equal(poetry.ID, All<Book_Genre>().Single().GenreID);
        }

        [Fact]
        public void EditBookIsLeftToTheOwnerOrAnAdminAndOnlyAnAdminApproves()
        {
            var stored = Book("R.U.R.", _owner, approved: false);
            var house = Add(new Publishing_House { Name = "Albatros" });
            // Builds an edit post that claims UserID "karel" and Approved true, with only the name
            // varying between callers.
            Func<string, CreateBookModelView> edit = name => new CreateBookModelView { book = new Book { ID = stored.ID, Name = name, OriginalName = "-", Annotation = "-", LanguageID = 1, UserID = "karel", Approved = true }, publishHouseID = house.ID, formatID = 1 };
            var other = Home(User("karel"));

            // A non-owner is sent to DetailBook with a Danger message and nothing changes.
            Assert.Equal("DetailBook", ((RedirectToRouteResult)other.EditBook(edit("Cizí"), null)).RouteValues["action"]);
            Assert.Equal("Knihu může upravit pouze uživatel, co jej přidal nebo admin!", other.TempData["Danger"]);
            Home(_owner).EditBook(edit("Vlastní"), null);
            var book = All<Book>().Single();
            // The owner's edit saves the name, but Approved stays false and UserID stays the
            // owner's, so the posted UserID and approval are ignored for the owner.
            Assert.Equal(new object[] { "Vlastní", false, _owner.Id }, new object[] { book.Name, book.Approved, book.UserID });
            Home(_admin).EditBook(edit("Vlastní"), null);
            // The same post from an admin sets Approved.
            Assert.True(All<Book>().Single().Approved);
        }

        [Fact]
        public void DeleteBookIsLeftToTheOwnerOrAnAdmin()
        {
            var first = Book("První", _owner);
            var second = Book("Druhá", _owner);
            var other = Home(User("karel"));

            var refused = (RedirectToRouteResult)other.DeleteBook(first.ID);
            Assert.Equal("DetailBook", refused.RouteValues["action"]);
            Assert.Equal("Knihu může smazat pouze uživatel, co jej přidal nebo admin!", other.TempData["Danger"]);
            // The owner deletes their own book and the admin deletes the other one, so after the
            // refused attempt no books remain.
            Home(_owner).DeleteBook(first.ID);
            Home(_admin).DeleteBook(second.ID);
            Assert.Empty(All<Book>());
        }

        [Fact]
        public void DetailBookShowsTheEditionAndTheVisibleReviewsAndComments()
        {
            var book = Book("R.U.R.", _owner);
            var house = Add(new Publishing_House { Name = "Albatros" });
            Add(new Book_KindOfBook { BookID = book.ID, KindOfBookID = 1, Publishing_HouseID = house.ID, FormatID = 1, LanguageID = 1, Relased = "1920" });
            // A type 1 review and a type 4 row, both added without setting Approved; the rest of
            // the test shows which lists each lands in.
            Add(new Review { Title = "Neschválená", Text = "-", BookID = book.ID, UserID = _owner.Id, ReviewTypeID = 1 },
                new Review { Title = "Komentář", Text = "-", BookID = book.ID, UserID = _owner.Id, ReviewTypeID = 4 });

            // The detail page passes fromID 3 back, reads the release year as the number 1920, and
            // takes language, house and format from the edition.
            var model = Model<DetailBookModelView>(Home().DetailBook(book.ID, "DetailAuthor", 3));
            Assert.Equal(new object[] { "Český", "Albatros", "neutrální", 1920, 3 }, new object[] { model.language.Name, model.publishingHouse.Name, model.format.Name, model.relased, model.fromID });
            // With no user the type 1 review is hidden, while the type 4 row appears in the
            // comments list.
            Assert.Empty(model.reviewList);
            Assert.Equal("Komentář", model.commentsList.Single().Title);
            // The review's author sees the same review in reviewList.
            Assert.Single(Model<DetailBookModelView>(Home(_owner).DetailBook(book.ID, null)).reviewList);
            // A book with no edition row gets a placeholder publishing house named "Neznámý".
            Assert.Equal("Neznámý", Model<DetailBookModelView>(Home().DetailBook(Book("Bez vydání", _owner).ID, null)).publishingHouse.Name);
        }

        [Fact]
        public void CommentOnABookIsStoredAsTypeFour()
        {
            var book = Book("R.U.R.", _owner);
            var form = new NameValueCollection { { "title", "Pěkné" }, { "text", "Moc pěkné." }, { "bookID", book.ID.ToString() } };

            // Posting to DetailBook with this form stores a comment and redirects, carrying the
            // model's "from" value in the route.
            var result = (RedirectToRouteResult)Home(_owner, form).DetailBook(new DetailBookModelView { from = "Books" });
            Assert.Equal("Books", result.RouteValues["from"]);
            var comment = All<Review>().Single();
            // The comment takes its title from the form, gets ReviewTypeID 4 and the caller's Id.
            Assert.Equal(new object[] { "Pěkné", 4, _owner.Id }, new object[] { comment.Title, comment.ReviewTypeID, comment.UserID });
            // With no user the post returns 401 Unauthorized and stores nothing, so one review
            // remains.
            Assert.IsType<HttpUnauthorizedResult>(Home(null, form).DetailBook(new DetailBookModelView()));
            Assert.Single(All<Review>());
        }

        [Fact]
        public void ApproveBookApprovesIt()
        {
            var book = Book("R.U.R.", _owner, approved: false);
            // The admin's approval sets Approved on the stored book.
            Home(_admin).ApproveBook(book.ID);
            Assert.True(All<Book>().Single().Approved);
        }
    }
}
