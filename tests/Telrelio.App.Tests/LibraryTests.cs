/*
 * Tests the data layer directly, without a controller: the artist service over a unit of work and
 * repository, commit and save counts, audit stamps written by SaveChanges, lazy navigations, and
 * the author repository loading its join rows. Each test opens its own TelrelioDataContext
 * instances on the database that TestDatabase prepares, and it often uses a second context to
 * prove that changes were written and not only tracked.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Telrelio.App.Model;
using Telrelio.App.Repository;
using Telrelio.App.Service;
using Xunit;

namespace Telrelio.App.Tests
{
    public class LibraryTests : TestDatabase
    {
        /// <summary>
        /// The unit of work and the repository share one context, so the unit of work commits
        /// exactly what the repository has staged.
        /// </summary>
        private static ArtistService Artists(TelrelioDataContext context)
        {
            return new ArtistService(new UnitOfWork(context), new ArtistRepository(context));
        }

        [Fact]
        public void EntityServiceCommitsEachChange()
        {
            using (var context = new TelrelioDataContext())
            {
                var service = Artists(context);
                var artist = new Artist { FirstName = "Jan", LastName = "Hartl" };
                // Create and Update are not followed by an explicit commit; the second context
                // finding the changes shows each call saved itself.
                service.Create(artist);
                service.Create(new Artist { FirstName = "Jiří", LastName = "Lábus" });
                artist.LastName = "Werich";
                service.Update(artist);
            }
            using (var context = new TelrelioDataContext())
            {
                var service = Artists(context);
                // Both artists are present in insertion order, and the first one carries the
                // updated last name.
                Assert.Equal(new[] { "Werich", "Lábus" }, service.GetAll().Select(a => a.LastName));
                // GetItem(1) is the first artist created here; after Delete the same ID returns
                // null.
                service.Delete(service.GetItem(1));
                Assert.Null(service.GetItem(1));
                service.DeleteAll();
            }
            Assert.Empty(Artists(new TelrelioDataContext()).GetAll());
        }

        [Fact]
        public void EntityServiceRefusesNegativeIdsAndNullEntities()
        {
            var service = Artists(new TelrelioDataContext());
            // A negative ID throws, but ID 0 simply finds no row and returns null.
            Assert.Throws<ArgumentOutOfRangeException>(() => service.GetItem(-1));
            Assert.Null(service.GetItem(0));
            // Create, Update and Delete each reject a null entity with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => service.Create(null));
            Assert.Throws<ArgumentNullException>(() => service.Update(null));
            Assert.Throws<ArgumentNullException>(() => service.Delete(null));
        }

        [Fact]
        public void RepositoryFindsWhatSaveWroteAndUnitOfWorkCountsRows()
        {
            var context = new TelrelioDataContext();
            var genres = new GenreRepository(context);
            var unitOfWork = new UnitOfWork(context);
            genres.Add(new Genre { Name = "Fantasy" });
            // Save commits the first genre, so the later Commit counts only the two added after
            // it.
            genres.Save();
            genres.Add(new Genre { Name = "Drama" });
            genres.Add(new Genre { Name = "Poezie" });
            Assert.Equal(2, unitOfWork.Commit());
            // A second Commit with nothing pending returns 0.
            Assert.Equal(0, unitOfWork.Commit());
            // Of the name lengths 7 (Fantasy), 5 (Drama) and 6 (Poezie), only Drama matches the
            // predicate.
            Assert.Equal("Drama", genres.FindBy(g => g.Name.Length == 5).Single().Name);

            unitOfWork.Dispose();
            // Disposing twice does not throw, but the shared context is then unusable and any
            // query raises InvalidOperationException.
            unitOfWork.Dispose();
            Assert.Throws<InvalidOperationException>(() => genres.GetAll().ToList());
        }

        [Fact]
        public void SaveChangesStampsAuditedEntitiesAndKeepsTheCreationStamp()
        {
            // SaveChanges takes the user name for the audit fields from the thread principal set
            // here.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("eva"), new string[0]);
            var house = new Publishing_House { Name = "Albatros" };
            using (var context = new TelrelioDataContext())
            {
                context.PublishHouses.Add(house);
                context.SaveChanges();
            }
            Assert.Equal("eva", house.CreatedBy);
            // On the first save both the created and updated stamps get the same time.
            Assert.Equal(house.CreatedDate, house.UpdatedDate);

            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("karel"), new string[0]);
            using (var context = new TelrelioDataContext())
            {
                // A detached entity carrying only ID and Name is marked edited in a fresh context;
                // its audit fields are empty.
                var detached = new Publishing_House { ID = house.ID, Name = "Host" };
                new PublishingHouseRepository(context).Edit(detached);
                context.SaveChanges();
            }
            var stored = new TelrelioDataContext().PublishHouses.Single();
            Assert.Equal("Host", stored.Name);
            // SaveChanges keeps the stored CreatedBy and CreatedDate instead of the empty values,
            // and stamps only the Updated fields with the new user and a later time.
            Assert.Equal("eva", stored.CreatedBy);
            Assert.Equal(house.CreatedDate, stored.CreatedDate);
            Assert.Equal("karel", stored.UpdatedBy);
            Assert.True(stored.UpdatedDate > stored.CreatedDate);
        }

        [Fact]
        public void NavigationsLoadLazilyAndAuthorsIncludeTheirBooks()
        {
            using (var context = new TelrelioDataContext())
            {
                var book = new Book { Name = "R.U.R.", OriginalName = "R.U.R.", Annotation = "-", LanguageID = 1 };
                var author = new Author { FirstName = "Karel", LastName = "Čapek", BirthDate = "1890", BirthPlace = "Úpice", CV = "-" };
                var user = new ApplicationUser { UserName = "eva", FirstName = "Eva", LastName = "Malá", Nick = "evi" };
                // Only join and review rows are added here; the book, author, user and publishing
                // house reach the database through their navigations.
                context.Author_Book.Add(new Author_Book { Book = book, Author = author, Translator = "" });
                context.Reviews.Add(new Review { Title = "T", Text = "T", Book = book, User = user, ReviewTypeID = 1, Date = DateTime.Now });
                context.Book_KindOfBook.Add(new Book_KindOfBook { Book = book, KindOfBookID = 1, Publishing_House = new Publishing_House { Name = "Albatros" }, FormatID = 1, LanguageID = 1 });
                context.SaveChanges();
            }
            using (var context = new TelrelioDataContext())
            {
                // A fresh context loads these navigations on first access.
                Assert.Equal("R.U.R.", context.Reviews.Single().Book.Name);
                Assert.Equal("eva", context.Reviews.Single().User.UserName);
                Assert.Equal("Albatros", context.Books.Single().Book_KindOfBook.Single().Publishing_House.Name);
                // With lazy loading off, Author_Books is filled only if AuthorRepository.GetAll
                // loads it with the authors.
                context.Configuration.LazyLoadingEnabled = false;
                Assert.Single(new AuthorRepository(context).GetAll().Single().Author_Books);
            }
        }
    }
}
