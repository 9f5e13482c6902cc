/*
 * Serves one Index action that returns its default view without a model.
 */
using Evtetor.Models;
using Newtonsoft.Json;
using Paytm;
using paytm;
using System;
using System.Web;
using System.Web.Mvc;

namespace Evtetor.Controllers
{
    public class PaymentController : Controller
    {
        // GET: Payment
        public ActionResult Index()
        {
            return View();
        }
    }
}
