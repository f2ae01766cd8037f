/*
 * Checks HomeController's audiobook actions against the store: listing and genre filtering,
 * creating a book with an edition and artists taken from form fields, editing and deleting by the
 * owner only, showing an edition's artists, storing comments, and approval by an admin. xUnit
 * builds a new instance for each test, so _owner is a new user every time.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using Telrelio.App.Model;
using Telrelio.App.Web.Models;
using Xunit;

namespace Telrelio.App.Tests
{
    public class AudioBookTests : WebTest
    {
        private readonly ApplicationUser _owner;

        public AudioBookTests()
        {
            _owner = User("eva");
        }

        [Fact]
        public void AudioBookListShowsAudiobooksWithAuthorsAndFiltersByGenre()
        {
            Book("Válka s mloky", _owner, time: "8:30", genre: "Sci-fi");
            Book("Krakatit", _owner, time: "9:00", genre: "Drama");
            Book("E-kniha", _owner);
            // Unlike the first two, the e-book has no time and this book has no author link, so
            // neither is expected in the list.
            var withoutAuthors = new Book { Name = "Bez autorů", OriginalName = "-", Annotation = "-", Time = "1:00", Approved = true };
            Add(withoutAuthors, new Book_Genre { Book = withoutAuthors, Genre = new Genre { Name = "Poezie" } });

            Assert.Equal(new[] { "Válka s mloky", "Krakatit" }, Model<BookModelView>(Home().AudioBook(null)).BookList.Select(b => b.Name));
            var drama = Model<BookModelView>(Home().AudioBook("Drama"));
            Assert.Equal("Krakatit", drama.BookList.Single().Name);
            // With a genre filter, genresList is expected to hold only that genre.
            Assert.Equal("Drama", drama.genresList.Single().Name);
        }

        [Fact]
        public void CreateAudioBookLinksExistingAndNewArtistsToAnAudioEdition()
        {
            var genre = Add(new Genre { Name = "Sci-fi" });
            var author = Add(new Author { FirstName = "Karel", LastName = "Čapek", BirthDate = "1890", BirthPlace = "Úpice", CV = "-" });
            var house = Add(new Publishing_House { Name = "Tympanum" });
            var artist = Add(new Artist { FirstName = "Jan", LastName = "Hartl" });
            // Form values are comma-joined ids; artists mixes the existing artist's id with the
            // name of a new artist.
            var form = new NameValueCollection { { "genres", genre.ID.ToString() }, { "authors", author.ID.ToString() }, { "houses", house.ID.ToString() }, { "artists", artist.ID + ",Jan Werich ml." } };
            var book = new CreateBookModelView { book = new Book { Name = "Válka s mloky", OriginalName = "-", Annotation = "-", Time = "8:30" } };
            var home = Home(_owner, form);

            Assert.Equal("/Home/AudioBook", ((RedirectResult)home.CreateAudioBook(book, null)).Url);
            Assert.Equal("Kniha (Válka s mloky) čeká na schválení.", home.TempData["Success"]);
            var edition = All<Book_KindOfBook>().Single();
            // With no format or language posted, the edition is expected to get kind 2, format 1,
            // language 1 and the posted house.
            Assert.Equal(new[] { 2, 1, 1, house.ID }, new[] { edition.KindOfBookID, edition.FormatID, edition.LanguageID, edition.Publishing_HouseID });
            // "Jan Werich ml." is expected to be split at its first space, which gives the last
            // name "Werich ml.".
            Assert.Equal("Werich ml.", All<Artist>().Last().LastName);
            // Links are expected in the posted order: the existing artist first, then the new one
            // with the next id.
            Assert.Equal(new[] { artist.ID, artist.ID + 1 }, All<Book_KindOfBook_Artist>().Where(a => a.Book_KindOfBookID == edition.ID).Select(a => a.ArtistID));
        }

        [Fact]
        public void EditAudioBookStoresTheBookAndItsCover()
        {
            var stored = Book("Válka s mloky", _owner, time: "8:30");
            var book = new Book { ID = stored.ID, Name = "Válka s Mloky", OriginalName = "-", Annotation = "-", Time = "8:45", UserID = _owner.Id };

            // An edit by another user is sent back to the detail page and leaves the stored name
            // unchanged.
            Assert.Equal("DetailAudioBook", ((RedirectToRouteResult)Home(User("karel")).EditAudioBook(book, null)).RouteValues["action"]);
            Assert.Equal("Válka s mloky", All<Book>().Single().Name);
            Home(_owner).EditAudioBook(book, Picture("obal.jpg", "image/jpeg"));
            var edited = All<Book>().Single();
            Assert.Equal(new[] { "Válka s Mloky", "8:45" }, new[] { edited.Name, edited.Time });
            Assert.EndsWith(".jpg", edited.ImageName);
        }

        [Fact]
        public void DeleteAudioBookIsLeftToTheOwner()
        {
            var book = Book("Válka s mloky", _owner, time: "8:30");

            // Only the owner's delete removes the book; karel's attempt goes back to the detail
            // page.
            Assert.Equal("DetailAudioBook", ((RedirectToRouteResult)Home(User("karel")).DeleteAudioBook(book.ID)).RouteValues["action"]);
            Assert.Equal("/Home/AudioBook", ((RedirectResult)Home(_owner).DeleteAudioBook(book.ID)).Url);
            Assert.Empty(All<Book>());
        }

        [Fact]
        public void DetailAudioBookListsTheArtistsOfItsEditionAndTakesComments()
        {
            var book = Book("Válka s mloky", _owner, time: "8:30");
            var house = Add(new Publishing_House { Name = "Tympanum" });
            var edition = Add(new Book_KindOfBook { BookID = book.ID, KindOfBookID = 2, Publishing_HouseID = house.ID, FormatID = 1, LanguageID = 1 });
            Add(new Book_KindOfBook_Artist { Book_KindOfBookID = edition.ID, Artist = new Artist { FirstName = "Jan", LastName = "Hartl" } });
            // This artist is linked to no edition, so Single proves that it is left out of the
            // list.
            Add(new Artist { FirstName = "Jiří", LastName = "Lábus" });

            var model = Model<DetailBookModelView>(Home().DetailAudioBook(book.ID, null));
            Assert.Equal("Jan Hartl", model.artistList.Single().FullName);
            Assert.Equal("Tympanum", model.publishingHouse.Name);

            var form = new NameValueCollection { { "title", "Super" }, { "text" , "-" }, { "bookID", book.ID.ToString() } };
            // The posted form, not the empty model, supplies the title, text and book id; the
            // comment is expected to be stored with review type 4.
            Assert.Equal("DetailAudioBook", ((RedirectToRouteResult)Home(_owner, form).DetailAudioBook(new DetailBookModelView())).RouteValues["action"]);
            Assert.Equal(4, All<Review>().Single().ReviewTypeID);
        }

        [Fact]
        public void ApproveAudioBookApprovesIt()
        {
            // The book is stored unapproved, and an Admin call to ApproveAudioBook approves it.
            var book = Book("Válka s mloky", _owner, approved: false, time: "8:30");
            Home(User("admin", "Admin")).ApproveAudioBook(book.ID);
            Assert.True(All<Book>().Single().Approved);
        }
    }
}
