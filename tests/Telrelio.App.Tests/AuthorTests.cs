/*
 * Exercises the author pages of the home controller: the letter index and filter, who sees
 * unapproved authors, creating with a photo, the failed-form path, editing, deleting, the detail
 * page and approval. Each test seeds rows through the Author helper and calls an action on a
 * controller from Home, given a user or none. It then checks the view model read through Model,
 * the stored rows read through All, or the files under Folder.
 */
using System.Linq;
using System.Web.Mvc;
using Telrelio.App.Model;
using Telrelio.App.Web.Models;
using Xunit;

namespace Telrelio.App.Tests
{
    public class AuthorTests : WebTest
    {
        /// <summary>
        /// User "eva", created again for each test because xUnit builds a new instance per test;
        /// tests use its Id as the UserID that marks an author as owned.
        /// </summary>
        private readonly ApplicationUser _owner;

        public AuthorTests()
        {
            _owner = User("eva");
        }

        /// <summary>
        /// Adds an author whose fields are fixed except the last name, the approval flag (approved
        /// unless told otherwise) and the owning user id (none by default). It returns the added
        /// entity so tests can pass its ID to actions.
        /// </summary>
        private Author Author(string lastName, bool approved = true, string userID = null)
        {
            return Add(new Author { FirstName = "Karel", LastName = lastName, BirthDate = "1890", BirthPlace = "Úpice", CV = "-", Approved = approved, UserID = userID });
        }

        [Fact]
        public void AuthorsListsInitialsAndFiltersByThem()
        {
            Author("Čapek");
            Author("Hašek");
            Author("Havel");

            // The letter list holds each distinct first letter once. Čapek gives "Č", and Hašek
            // and Havel both give "H", so two letters result; both sides are sorted so the order
            // the action uses does not matter.
            var all = Model<AuthorModelView>(Home().Authors(null));
            Assert.Equal(new[] { "H", "Č" }.OrderBy(l => l), all.letterList.OrderBy(l => l));
            // Filtering by "H" keeps only the two authors starting with H, and the expected array
            // fixes their order as Hašek then Havel.
            Assert.Equal(new[] { "Hašek", "Havel" }, Model<AuthorModelView>(Home().Authors("H")).AuthorList.Select(a => a.LastName));
        }

        [Fact]
        public void UnapprovedAuthorsShowOnlyToTheirOwnerAndAdmins()
        {
            Author("Čapek", false, _owner.Id);
            Author("Gabaldon", false);

            // The owner sees their own unapproved Čapek but not the ownerless unapproved Gabaldon;
            // the admin sees both, even with an empty-string letter; another user and a call with
            // no user see neither.
            Assert.Equal("Čapek", Model<AuthorModelView>(Home(_owner).Authors(null)).AuthorList.Single().LastName);
            Assert.Equal(2, Model<AuthorModelView>(Home(User("admin", "Admin")).Authors("")).AuthorList.Count);
            Assert.Empty(Model<AuthorModelView>(Home(User("karel")).Authors(null)).AuthorList);
            Assert.Empty(Model<AuthorModelView>(Home().Authors(null)).AuthorList);
        }

        [Fact]
        public void CreateAuthorStoresTheAuthorWithPhoto()
        {
            var home = Home(_owner);
            var model = new AuthorModelView { author = new Author { FirstName = "Karel", LastName = "Čapek", BirthDate = "1890", BirthPlace = "Úpice", CV = "-" } };

            // A valid create redirects to the author list and sets a Success message. The stored
            // author gets the caller's Id as UserID although the posted model set none, and the
            // PNG is written under Uploads/Author with the stored ImageName.
            Assert.Equal("/Home/Authors", ((RedirectResult)home.CreateAuthor(model, Picture("foto.png", "image/png"))).Url);
            Assert.Equal("Autor (Čapek) čeká na schválení.", home.TempData["Success"]);
            var author = All<Author>().Single();
            Assert.Equal(_owner.Id, author.UserID);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Folder, "Uploads", "Author", author.ImageName)));

            // An upload named .aspx with a text/plain type is refused: the author is still stored
            // but with no ImageName, and the Author upload folder still holds only the first
            // photo.
            Home(_owner).CreateAuthor(new AuthorModelView { author = new Author { FirstName = "Jan", LastName = "Neruda", BirthDate = "1834", BirthPlace = "Praha", CV = "-" } }, Picture("foto.aspx", "text/plain"));
            Assert.Null(All<Author>().Last().ImageName);
            Assert.Single(System.IO.Directory.GetFiles(System.IO.Path.Combine(Folder, "Uploads", "Author")));
        }

        [Fact]
        public void CreateAuthorReturnsTheFormWhenFieldsAreMissing()
        {
            var home = Home(_owner);
            // Adding a model error makes ModelState invalid, so the action takes its failure path:
            // it returns the CreateAuthor view, sets Danger and stores nothing.
            home.ModelState.AddModelError("author.CV", "required");

            Assert.Equal("CreateAuthor", ((ViewResult)home.CreateAuthor(new AuthorModelView { author = new Author() }, null)).ViewName);
            Assert.Equal("Uložení autora se nezdařilo.", home.TempData["Danger"]);
            Assert.Empty(All<Author>());
        }

        [Fact]
        public void EditAuthorStoresEveryFieldAndIsLeftToTheOwnerOrAnAdmin()
        {
            // The edits below go onto the returned entity, and that entity is posted back as the
            // model by both users.
            var author = Author("Čapek", false, _owner.Id);
            author.CV = "Spisovatel";
            author.Approved = true;
            var other = Home(User("karel"));
            // A user other than the owner is redirected to DetailAuthor with a Danger message, and
            // the stored CV stays "-".
            Assert.Equal("DetailAuthor", ((RedirectToRouteResult)other.EditAuthor(new AuthorModelView { author = author }, null)).RouteValues["action"]);
            Assert.Equal("Autora může upravit pouze uživatel, co jej přidal nebo admin!", other.TempData["Danger"]);
            Assert.Equal("-", All<Author>().Single().CV);
            Home(_owner).EditAuthor(new AuthorModelView { author = author }, null);
            // The owner's edit stores the new CV but Approved reads false although the posted
            // author had it true, so an owner cannot approve through an edit.
            Assert.Equal(new object[] { "Spisovatel", false }, new object[] { All<Author>().Single().CV, All<Author>().Single().Approved });
        }

        [Fact]
        public void DeleteAuthorIsLeftToTheOwnerOrAnAdminEvenWithoutOwner()
        {
            var owned = Author("Čapek", userID: _owner.Id);
            var ownerless = Author("Gabaldon");
            var other = Home(User("karel"));

            // Another user cannot delete even an author with no UserID, so a missing owner does
            // not open deletion to everyone; the owner and the admin can each delete.
            Assert.Equal("DetailAuthor", ((RedirectToRouteResult)other.DeleteAuthor(ownerless.ID)).RouteValues["action"]);
            Assert.Equal("Autora může smazat pouze uživatel, co jej přidal nebo admin!", other.TempData["Danger"]);
            Home(_owner).DeleteAuthor(owned.ID);
            Home(User("admin", "Admin")).DeleteAuthor(ownerless.ID);
            Assert.Empty(All<Author>());
        }

        [Fact]
        public void DetailAuthorShowsTheAuthor()
        {
            // The "from" argument comes back in the model next to the author.
            var model = Model<AuthorModelView>(Home().DetailAuthor(Author("Čapek").ID, "Authors"));
            Assert.Equal(new[] { "Čapek", "Authors" }, new[] { model.author.LastName, model.from });
        }

        [Fact]
        public void ApproveAuthorApprovesIt()
        {
            Home(User("admin", "Admin")).ApproveAuthor(Author("Čapek", false).ID);
            Assert.True(All<Author>().Single().Approved);
        }
    }
}
