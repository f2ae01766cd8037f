using System.Web.Mvc;

namespace Telrelio.App.Web.Controllers {
    /// <summary>
    /// Keeps a message for the next page the user sees; the layout shows it.
    /// </summary>
    public class BaseController: Controller {
        public void Success(string message, bool dismissable) {
            TempData["Success"] = message;
        }

        public void Danger(string message, bool dismissable) {
            TempData["Danger"] = message;
        }
    }
}
