/*
 * Runs the maintenance actions for the lookup tables through the home controller: publishing
 * houses, genres, languages, artists and formats. The tests also check audit names on houses, IDs
 * that follow the existing language and format, a not-found result on a repeated delete, and the
 * role required on artist and format actions. Each lookup is created and changed by users with and
 * without the admin role, then read back through its list page or All.
 */
using System.Linq;
using System.Web.Mvc;
using Telrelio.App.Model;
using Telrelio.App.Web.Controllers;
using Telrelio.App.Web.Models;
using Xunit;

namespace Telrelio.App.Tests
{
    /// <summary>
    /// Each lookup created, listed, edited and deleted as its pages do.
    /// </summary>
    public class LookupTests : WebTest
    {
        /// <summary>
        /// A user named "admin" in the "Admin" role; the house audit stamps below expect this user
        /// name.
        /// </summary>
        private readonly ApplicationUser _admin;

        public LookupTests()
        {
            _admin = User("admin", "Admin");
        }

        [Fact]
        public void PublishingHousesAreKeptAndAudited()
        {
            Home(_admin).CreatePublishingHouse(new CreatePublishingHouseModelView { publishingHouse = new Publishing_House { Name = "Albatros" } });
            // The GET edit form loads the house just created, which takes ID 1.
            Assert.Equal("Albatros", Model<CreatePublishingHouseModelView>(Home(_admin).EditPublishingHouse(1)).publishingHouse.Name);
            Home(_admin).EditPublishingHouse(new CreatePublishingHouseModelView { publishingHouse = new Publishing_House { ID = 1, Name = "Host" } });

            var stored = Model<PublishingHouseModelView>(Home(_admin).Publishing_House()).PublishingHouseList.Single();
            // Both audit names are "admin" because the same user created and then edited the
            // house.
            Assert.Equal(new[] { "Host", "admin", "admin" }, new[] { stored.Name, stored.CreatedBy, stored.UpdatedBy });
            // Deleting a house redirects to the house list.
            Assert.Equal("/Home/Publishing_House", ((RedirectResult)Home(_admin).DeletePublishingHouse(1)).Url);
            Assert.Empty(All<Publishing_House>());
        }

        [Fact]
        public void GenresAreKept()
        {
            Home(_admin).CreateGenre(new CreateGenreModelView { genre = new Genre { Name = "Drama" } });
            Home(_admin).EditGenre(new CreateGenreModelView { genre = new Genre { ID = 1, Name = "Poezie" } });
            Assert.Equal("Poezie", Model<GenreModelView>(Home(_admin).Genres()).GenreList.Single().Name);
            Home(_admin).DeleteGenre(1);
            Assert.Empty(All<Genre>());
        }

        [Fact]
        public void LanguagesAreKept()
        {
            // The new language takes ID 2 because language 1 ("Český") already exists, and the
            // edit below renames it by that ID.
            Home(_admin).CreateLanguage(new CreateLanguageModelView { language = new Language { Name = "Anglický" } });
            Home(_admin).EditLanguage(new CreateLanguageModelView { language = new Language { ID = 2, Name = "Německý" } });
            Assert.Equal(new[] { "Český", "Německý" }, Model<LanguageModelView>(Home(_admin).Language()).LanguageList.Select(l => l.Name));
            Home(_admin).DeleteLanguage(2);
            // Only the language present beforehand remains.
            Assert.Single(All<Language>());
        }

        [Fact]
        public void ArtistsAreKept()
        {
            var user = User("eva");
            // A user without the admin role can create an artist.
            Home(user).CreateArtist(new Artist { FirstName = "Jan", LastName = "Hartl" });
            Home(_admin).EditArtist(new Artist { ID = 1, FirstName = "Jan", LastName = "Werich" });
            // FullName joins the first and last names with a space, and a plain user can read the
            // list.
            Assert.Equal("Jan Werich", Model<ArtistModelView>(Home(user).Artist()).ArtistList.Single().FullName);
            Home(_admin).DeleteArtist(1);
            Assert.Empty(All<Artist>());
            AssertLeftToAdmins("EditArtist", "DeleteArtist");
        }

        [Fact]
        public void FormatsAreKept()
        {
            var user = User("eva");
            Home(user).CreateFormat(new Format { Name = "EPUB" });
            // Format 1 ("neutrální") exists beforehand, so the new format is ID 2.
            Home(_admin).EditFormat(new Format { ID = 2, Name = "PDF" });
            Assert.Equal(new[] { "neutrální", "PDF" }, Model<FormatModelView>(Home(user).Format()).FormatList.Select(f => f.Name));
            Home(_admin).DeleteFormat(2);
            Assert.Single(All<Format>());
            // Deleting a format that no longer exists returns 404 Not Found.
            Assert.IsType<HttpNotFoundResult>(Home(_admin).DeleteFormat(2));
            AssertLeftToAdmins("EditFormat", "DeleteFormat");
        }

        /// <summary>
        /// Every overload of the actions carries the admin role, as the other lookups do.
        /// </summary>
        private static void AssertLeftToAdmins(params string[] actions)
        {
            // GetMethods lists each public overload separately, so every GET and POST variant with
            // a matching name is checked. Single requires exactly one AuthorizeAttribute declared
            // on the method itself, and no matching name means nothing is checked.
            foreach (var method in typeof(HomeController).GetMethods().Where(m => actions.Contains(m.Name)))
                Assert.Equal("Admin", method.GetCustomAttributes(typeof(AuthorizeAttribute), false).Cast<AuthorizeAttribute>().Single().Roles);
        }
    }
}
