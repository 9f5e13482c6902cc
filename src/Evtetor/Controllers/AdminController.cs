using Evtetor.Models;
using System.Linq;
using System.Web.Mvc;

namespace Evtetor.Controllers
{
    // Back office sign-in: FilterConfig.CheckLoginStatus sends every visitor without Session["LoginStatus"] here.
    public class AdminController : Controller
    {
        public dbContext db = new dbContext();

        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Back Office Sign In";
            return View();
        }

        [HttpPost]
        public ActionResult Index(FormCollection form)
        {
            string name = form["LoginName"];
            string password = form["LoginPassword"];
            if (db.CompanyModels.Where(x => x.LoginName == name).ToList().Any(x => x.LoginName == name && x.LoginPassword == password))
            {
                Session["LoginStatus"] = "Yes";
                return RedirectToAction("Index", "Product");
            }
            ViewData["PageTitle"] = "Back Office Sign In";
            ViewData["Error"] = "Wrong login name or password";
            return View();
        }
    }
}
