/*
 * Registers, signs in and signs out users through Identity's UserManager over a
 * TelrelioDataContext of its own. Both sign-in paths issue a forms cookie whose ticket name is the
 * user's id. Registration creates the user, adds the User role and sets the cookie before
 * redirecting home; on failure it returns to the form with Identity's errors. Login follows a
 * local return URL or goes home, and log-off overwrites the cookie with an expired one.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Telrelio.App.Model;
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace Telrelio.App.Web.Controllers {
    /// <summary>
    /// Sign-in around the [Authorize] attributes of HomeController; the forms cookie carries the user id.
    /// </summary>
    public class AccountController: BaseController {
        private const string UserRole = "User";

        protected UserManager<ApplicationUser> UserManager { get; set; }

        public AccountController() {
            // A new context is built for each controller rather than taken from the container, so
            // these writes stay out of the request's scope.
            UserManager = new UserManager<ApplicationUser>(new UserStore<ApplicationUser>(new TelrelioDataContext()));
        }

        [HttpGet]
        public ActionResult Register() {
            return View(new ApplicationUser());
        }

        [HttpPost]
        public ActionResult Register(ApplicationUser user, string password) {
            if (ModelState.IsValid) {
                IdentityResult result = UserManager.Create(user, password);
                if (result.Succeeded) {
                    // This runs only after Create has saved the user, because the role link is
                    // added to the stored user looked up by id.
                    UserManager.AddToRole(user.Id, UserRole);
                    // The ticket name is user.Id rather than the user name, because
                    // Application_PostAuthenticateRequest looks the user up by id; false makes
                    // this a session cookie.
                    Response.Cookies.Add(FormsAuthentication.GetAuthCookie(user.Id, false));
                    // The message goes into TempData, so it shows on the page after the redirect.
                    Success(string.Format("Vítejte, {0}.", user.Nick), false);
                    return Redirect("/Home/Index");
                }
                // With an empty key, each error appears in the form-wide validation summary.
                foreach (string error in result.Errors) {
                    ModelState.AddModelError("", error);
                }
            }
            return View(user);
        }

        [HttpGet]
        public ActionResult Login(string returnUrl) {
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        [HttpPost]
        public ActionResult Login(string userName, string password, string returnUrl) {
            // Returns null both for an unknown name and for a wrong password, so the message below
            // does not tell which of the two it was.
            ApplicationUser user = UserManager.Find(userName, password);
            if (user == null) {
                Danger("Neplatné jméno nebo heslo.", false);
                // The return URL is kept so that the form shown again posts to the same target.
                ViewBag.ReturnUrl = returnUrl;
                return View();
            }
            Response.Cookies.Add(FormsAuthentication.GetAuthCookie(user.Id, false));
            // Only local return URLs are followed; a null or empty value, or a URL on another
            // host, sends the user to /Home/Index.
            return Redirect(Url.IsLocalUrl(returnUrl) ? returnUrl : "/Home/Index");
        }

        public ActionResult LogOff() {
            // The forms cookie is replaced by an empty one dated yesterday, so the browser deletes
            // it.
            Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, "") { Expires = DateTime.Now.AddDays(-1) });
            return Redirect("/Home/Index");
        }
    }
}
