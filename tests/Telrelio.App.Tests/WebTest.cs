/*
 * Test base that runs controllers from the application's real Autofac container against the temp
 * database set up by TestDatabase. Each call to Request opens its own lifetime scope, resolves a
 * controller and gives it a mocked HttpContext. That context carries a principal for the given
 * user, or an anonymous one, and maps Server.MapPath into the test folder. Static helpers create
 * Identity users, save books with a genre and an author in one save, read tables back and fake an
 * uploaded PNG. Dispose releases the request scopes, then the container, then lets the base class
 * delete the folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Autofac;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Moq;
using Telrelio.App.Model;
using Telrelio.App.Web;
using Telrelio.App.Web.Controllers;

namespace Telrelio.App.Tests
{
    /// <summary>
    /// Controllers taken from the container that Application_Start builds, one lifetime scope per
    /// request, with the HTTP context that an action reads.
    /// </summary>
    public abstract class WebTest : TestDatabase
    {
        /// <summary>
        /// Built by the same method as application startup, so controllers get their production
        /// registrations and dependencies.
        /// </summary>
        private readonly IContainer _container = MvcApplication.BuildContainer();
        /// <summary>
        /// Scopes are kept open until Dispose, so a test can still use what a controller resolved
        /// after the action returns.
        /// </summary>
        private readonly List<ILifetimeScope> _requests = new List<ILifetimeScope>();

        protected WebTest()
        {
            // Upload subfolders are created up front so that paths from MapPath exist when an
            // action saves a file.
            foreach (var folder in new[] { "Book", "Author", "JSON" })
                Directory.CreateDirectory(Path.Combine(Folder, "Uploads", folder));
        }

        protected HomeController Home(ApplicationUser user = null, NameValueCollection form = null)
        {
            return Request<HomeController>(user, form);
        }

        protected T Request<T>(ApplicationUser user, NameValueCollection form = null) where T : Controller
        {
            var scope = _container.BeginLifetimeScope();
            _requests.Add(scope);
            var controller = scope.Resolve<T>();
            // With no user the principal has an empty name and no roles; otherwise the claims
            // identity comes from Identity, waited on synchronously through Result.
            IPrincipal principal = user == null
                ? new GenericPrincipal(new GenericIdentity(""), new string[0])
                : (IPrincipal)new System.Security.Claims.ClaimsPrincipal(user.GenerateUserIdentityAsync(Users()).Result);
            // Set as well as HttpContext.User, so code reading either one sees the same principal.
            Thread.CurrentPrincipal = principal;
            var request = new Mock<HttpRequestBase>();
            request.Setup(r => r.Form).Returns(form ?? new NameValueCollection());
            var server = new Mock<HttpServerUtilityBase>();
            // The first two characters are cut off, so an app-relative "~/Uploads/Book/a.png" maps
            // to Folder combined with "Uploads/Book/a.png".
            server.Setup(s => s.MapPath(It.IsAny<string>())).Returns<string>(p => Path.Combine(Folder, p.Substring(2)));
            // DefaultValue.Mock makes members left unset return mocks instead of null, which is
            // what lets the Response.Cookies setup below go through Response.
            var http = new Mock<HttpContextBase> { DefaultValue = DefaultValue.Mock };
            http.Setup(h => h.Request).Returns(request.Object);
            http.Setup(h => h.Server).Returns(server.Object);
            http.Setup(h => h.User).Returns(principal);
            var cookies = new HttpCookieCollection();
            http.Setup(h => h.Response.Cookies).Returns(cookies);
            // Empty RouteData: actions get the mocked request, server and user but no route
            // values.
            controller.ControllerContext = new ControllerContext(http.Object, new RouteData(), controller);
            controller.Url = new UrlHelper(controller.ControllerContext.RequestContext);
            return controller;
        }

        protected static T Model<T>(ActionResult result)
        {
            // Throws InvalidCastException when the action returned something other than a
            // ViewResult, such as a redirect.
            return (T)((ViewResult)result).Model;
        }

        protected static HttpPostedFileBase Picture(string name, string contentType)
        {
            var stream = new MemoryStream();
            // Real PNG bytes of a 4×4 bitmap; the stream is rewound so readers start at the
            // beginning.
            using (var bitmap = new Bitmap(4, 4)) bitmap.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            var file = new Mock<HttpPostedFileBase>();
            file.Setup(f => f.FileName).Returns(name);
            file.Setup(f => f.ContentType).Returns(contentType);
            file.Setup(f => f.InputStream).Returns(stream);
            // SaveAs writes the whole buffer whatever the stream's position, so it still works
            // after an action has read InputStream.
            file.Setup(f => f.SaveAs(It.IsAny<string>())).Callback<string>(path => File.WriteAllBytes(path, stream.ToArray()));
            return file.Object;
        }

        protected static UserManager<ApplicationUser> Users()
        {
            return new UserManager<ApplicationUser>(new UserStore<ApplicationUser>(new TelrelioDataContext()));
        }

        protected static ApplicationUser User(string name, string role = "User")
        {
            var manager = Users();
            var user = new ApplicationUser { UserName = name, FirstName = name, LastName = name, Nick = name };
            manager.Create(user, "heslo");
            manager.AddToRole(user.Id, role);
            // Reloaded so the returned user carries the values the store filled in on create.
            return manager.FindById(user.Id);
        }

        /// <summary>
        /// Stores the entities in one save and returns the first.
        /// </summary>
        protected static T Add<T>(T entity, params object[] more) where T : class
        {
            using (var context = new TelrelioDataContext())
            {
                context.Set<T>().Add(entity);
                // Each extra entity goes into the set for its runtime type, so all of them are
                // saved in the same SaveChanges.
                foreach (var item in more) context.Set(item.GetType()).Add(item);
                context.SaveChanges();
            }
            return entity;
        }

        protected static Book Book(string name, ApplicationUser owner, bool approved = true, string time = null, string genre = "Drama", int languageID = 1)
        {
            var book = new Book { Name = name, OriginalName = name, Annotation = "-", Time = time, LanguageID = languageID, UserID = owner == null ? null : owner.Id, Approved = approved };
            var author = new Author { FirstName = "Karel", LastName = "Čapek", BirthDate = "1890", BirthPlace = "Úpice", CV = "-", Approved = true };
            // Every call adds a new Genre and a new Author, so two books with the same genre name
            // get separate Genre rows.
            return Add(book, new Book_Genre { Book = book, Genre = new Genre { Name = genre } }, new Author_Book { Book = book, Author = author, Translator = "" });
        }

        protected static List<T> All<T>() where T : class
        {
            using (var context = new TelrelioDataContext())
            {
                // Materialized before the context is disposed.
                return context.Set<T>().ToList();
            }
        }

        public override void Dispose()
        {
            // Request scopes are disposed before the container that created them.
            foreach (var scope in _requests) scope.Dispose();
            _container.Dispose();
            base.Dispose();
        }
    }
}
