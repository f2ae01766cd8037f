/*
 * Exercises AccountController, and HomeController's Authorize attributes, against the store
 * through WebTest's helpers. Registration must store a hashed password, the User role and a forms
 * cookie that names the user id, and a taken name must be refused. Login must accept only the
 * right password and follow a local return URL, and log-off must expire the cookie. The Home
 * actions must admit or refuse users according to their role.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Telrelio.App.Model;
using Telrelio.App.Web.Controllers;
using Xunit;

namespace Telrelio.App.Tests
{
    public class AccountTests : WebTest
    {
        public AccountTests()
        {
            // the application's virtual path, which forms authentication reads as ASP.NET hosts it
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        /// <summary>
        /// Returns null when the action added no forms cookie to its response.
        /// </summary>
        private static HttpCookie AuthCookie(Controller controller)
        {
            return controller.Response.Cookies[FormsAuthentication.FormsCookieName];
        }

        [Fact]
        public void RegisterStoresTheUserWithHashedPasswordAndTheUserRoleAndSignsIn()
        {
            var user = new ApplicationUser { UserName = "eva", FirstName = "Eva", LastName = "Malá", Nick = "evi" };
            var controller = Request<AccountController>(null);
            var result = controller.Register(user, "tajne");

            Assert.Equal("/Home/Index", ((RedirectResult)result).Url);
            var stored = Users().FindById(user.Id);
            // The stored hash must differ from the password that was typed.
            Assert.NotEqual("tajne", stored.PasswordHash);
            // Expects the role added at registration to have id "1" in the test database.
            Assert.Equal("1", stored.Roles.ElementAt(0).RoleId);
            // Decrypting the ticket shows that its name is the user id, which is the key
            // Application_PostAuthenticateRequest looks up.
            Assert.Equal(user.Id, FormsAuthentication.Decrypt(AuthCookie(controller).Value).Name);
        }

        [Fact]
        public void RegisterRefusesATakenName()
        {
            User("eva");
            var controller = Request<AccountController>(null);
            var result = controller.Register(new ApplicationUser { UserName = "eva", FirstName = "E", LastName = "M", Nick = "e" }, "x");

            Assert.IsType<ViewResult>(result);
            // Create's duplicate-name error went into ModelState, and the store still holds only
            // the first eva.
            Assert.False(controller.ModelState.IsValid);
            Assert.Single(All<ApplicationUser>());
        }

        [Fact]
        public void LoginChecksThePasswordAndLogOffSignsOut()
        {
            var user = User("eva");
            var wrong = Request<AccountController>(null);
            Assert.IsType<ViewResult>(wrong.Login("eva", "spatne", null));
            // The failed login leaves its message in TempData under Danger.
            Assert.NotNull(wrong.TempData["Danger"]);

            var login = Request<AccountController>(null);
            // /Home/Books is a local URL, so the login redirects there instead of to the home
            // page.
            Assert.Equal("/Home/Books", ((RedirectResult)login.Login("eva", "heslo", "/Home/Books")).Url);
            Assert.Equal(user.Id, FormsAuthentication.Decrypt(AuthCookie(login).Value).Name);

            var logOff = Request<AccountController>(user);
            logOff.LogOff();
            // The cookie that LogOff puts in its place has already expired.
            Assert.True(AuthCookie(logOff).Expires < System.DateTime.Now);
        }

        [Fact]
        public void SignInIdentityCarriesTheUserIdAndRolesThatAuthorizeChecks()
        {
            var admin = User("admin", "Admin");
            var identity = admin.GenerateUserIdentityAsync(Users()).Result;
            // GetUserId reads the NameIdentifier claim, so that claim must carry the user's id.
            Assert.Equal(admin.Id, identity.GetUserId());

            var genres = typeof(HomeController).GetMethod("Genres");
            // Genres admits the user made with the Admin role and refuses eva, who was made
            // without it.
            Assert.True(Authorized(genres, admin));
            Assert.False(Authorized(genres, User("eva")));
            // An empty Type array selects the parameterless CreateBook, whose Authorize attribute
            // refuses a request with no user.
            Assert.False(Authorized(typeof(HomeController).GetMethod("CreateBook", new System.Type[0]), null));
        }

        /// <summary>
        /// Runs the action's Authorize attributes, then the controller's, as MVC would. It returns
        /// false at the first one that sets a result (a refusal). It returns true when all of them
        /// pass or when there are none.
        /// </summary>
        private bool Authorized(MethodInfo action, ApplicationUser user)
        {
            var controller = Home(user);
            var descriptor = new ReflectedActionDescriptor(action, action.Name, new ReflectedControllerDescriptor(typeof(HomeController)));
            var context = new AuthorizationContext(controller.ControllerContext, descriptor);
            foreach (var attribute in descriptor.GetFilterAttributes(true).Concat(descriptor.ControllerDescriptor.GetFilterAttributes(true)).OfType<AuthorizeAttribute>())
            {
                attribute.OnAuthorization(context);
                if (context.Result != null) return false;
            }
            return true;
        }
    }
}
