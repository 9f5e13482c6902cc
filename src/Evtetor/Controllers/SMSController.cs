/*
 * Sends text messages to customers and keeps one history row for each message sent. The single and
 * product-share posts save a row for the submitted mobile, link it to the customer whose stored
 * mobile matches, and then hand the text to TextLib. The multiple post walks a comma-separated
 * list of customer IDs, looks up each mobile, and sends and records one row per ID. History IDs
 * are the current maximum plus one, and MessageCount turns the message length into the part count
 * stored on each row. Other actions edit the single setup row, delete history, and supply
 * templates, product links and autocomplete lists to the views.
 */
using InstamojoAPI;
using Evtetor.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using Select.HtmlToPdf;
using System.Data.Entity;

namespace Evtetor.Controllers
{
    [FilterConfig.CheckLoginStatus]
    public class SMSController : Controller
    {
        /// <summary>
        /// One context per controller instance, used by the actions that don't open their own.
        /// </summary>
        public dbContext db = new dbContext();
        public ActionResult History()
        {
            ViewData["PageTitle"] = "SMS History";
            List<SMSTransModel> smstransmodels = db.SMSTransModels.ToList();
            return View(smstransmodels);
        }
        // -------------------------------
        public ActionResult SMSProduct()
        {
            ViewData["PageTitle"] = "Product Share SMS";
            return View();
        }
        [HttpPost]
        public ActionResult SMSProduct(SendSMS s)
        {
            using (dbContext context = new dbContext())
            {
                SMSTransModel smstrans = new SMSTransModel();
                // DefaultIfEmpty yields a single null when the table is empty, which the lambda
                // maps to 0, so the first ID is 1; a current maximum of 41 gives 42.
                int max = context.SMSTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SMSTransID);
                smstrans.SMSTransID = max + 1;
                smstrans.SMSDate = DateTime.Now;
                // Stores the number of 160-character parts; a 200-character message counts as 2.
                smstrans.SMSCount = MessageCount(s.Message.Length);
                smstrans.SMSMessage = s.Message;
                smstrans.Mobile = s.Mobile;
                var CustomerTable = from d in context.CustomerModels
                                    .Where(x => x.Mobile == s.Mobile)
                                    select new { CustomerID = d.CustomerID };
                // SingleOrDefault gives null when no customer has this mobile and throws when
                // several do, so duplicate mobiles end the post before anything is saved or sent.
                var CustomerTableSingle = (from r in CustomerTable select r).SingleOrDefault();
                if (CustomerTableSingle != null)
                {
                    smstrans.CustomerID = CustomerTableSingle.CustomerID;
                }
                else
                {
                    // CustomerID 0 is stored when the number belongs to no customer.
                    smstrans.CustomerID = 0;
                }
                context.SMSTransModels.Add(smstrans);
                context.SaveChanges();
            }
            // The row is committed before sending, so the history entry remains even if this call
            // throws.
            TextLib.SendSMS(s.Mobile, s.Message, "English");
            string SweetMessage = "SMS Send Successfully!";
            // The text is wrapped as a script call for the view to run; TempData carries it across
            // the redirect to the GET action.
            TempData["SweetMessage"] = "ShowMessage('" + SweetMessage + "');";
            return RedirectToAction("SMSProduct");
        }
        // -------------------------
        public ActionResult SMSSingle()
        {
            ViewData["PageTitle"] = "Send SMS";
            return View();
        }
        [HttpPost]
        public ActionResult SMSSingle(SendSMS s)
        {
            using (dbContext context = new dbContext())
            {
                SMSTransModel smstrans = new SMSTransModel();
                int max = context.SMSTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SMSTransID);
                smstrans.SMSTransID = max + 1;
                smstrans.SMSDate = DateTime.Now;
                smstrans.SMSCount = MessageCount(s.Message.Length);
                smstrans.SMSMessage = s.Message;
                smstrans.Mobile = s.Mobile;
                var CustomerTable = from d in context.CustomerModels
                                    .Where(x => x.Mobile == s.Mobile)
                                    select new { CustomerID = d.CustomerID };
                // Same save-then-send sequence as SMSProduct, differing only in the redirect
                // target.
                var CustomerTableSingle = (from r in CustomerTable select r).SingleOrDefault();
                if (CustomerTableSingle!=null)
                {
                    smstrans.CustomerID = CustomerTableSingle.CustomerID;
                }
                else
                {
                    smstrans.CustomerID = 0;
                }
                context.SMSTransModels.Add(smstrans);
                context.SaveChanges();
            }
            TextLib.SendSMS(s.Mobile, s.Message, "English");
            string SweetMessage = "SMS Send Successfully!";
            TempData["SweetMessage"] = "ShowMessage('" + SweetMessage + "');";
            return RedirectToAction("SMSSingle");
        }
        // -------------------------
        public ActionResult SMSMultiple()
        {
            ViewData["PageTitle"] = "Send SMS";
            return View();
        }
        [HttpPost]
        public ActionResult SMSMultiple(SendSMS s,FormCollection form)
        {
            string CustomerIDS = Convert.ToString(form["CustomerIDs"]);
            // RemoveEmptyEntries drops blanks from stray commas, so "3,,5," yields two IDs.
            string[] strSplit = CustomerIDS.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int i;
            string strMobile;
            for (i = 0; i <= strSplit.Length - 1; i++)
            {
                // A non-numeric entry throws here, after the earlier IDs in the list have already
                // been sent and saved.
                int customerId = Convert.ToInt32(strSplit[i]);
                strMobile = DataLib.GetCellItems("Select Mobile From CustomerModels Where CustomerID =" + customerId.ToString());
                // Unlike the single-number actions, sending comes before the history row is saved.
                TextLib.SendSMS(strMobile, s.Message, "English");
                SMSTransModel smstrans = new SMSTransModel();
                // The maximum is re-read on every pass after the previous SaveChanges, so the IDs
                // within one post climb by one each.
                int max = db.SMSTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SMSTransID);
                smstrans.SMSTransID = max + 1;
                smstrans.SMSDate = DateTime.Now;
                smstrans.SMSCount = MessageCount(s.Message.Length);
                smstrans.SMSMessage = s.Message;
                smstrans.Mobile = strMobile;
                smstrans.CustomerID = customerId;
                db.SMSTransModels.Add(smstrans);
                db.SaveChanges();
            }        
            string SweetMessage = strSplit.Length.ToString() +" SMS Send Successfully!";
            // ViewBag is used because this action renders its view directly instead of
            // redirecting.
            ViewBag.SweetMessage = "ShowMessage('" + SweetMessage + "');";
            return View();
        }
        public ActionResult SMSSetup()
        {
            // Setup is kept as one row with ID 1. On the first visit an empty row is created, so
            // later posts can update it, and the view is rendered with no model.
            int cnt = db.SMSSetupModels.Count();
            if (cnt == 0)
            {
                SMSSetupModel s = new SMSSetupModel();
                s.SmsSetupID = 1;
                s.SMSProviderName = "";
                s.Sender = "";
                s.RequestID = "";
                s.RouteID = "";
                s.UserName = "";               
                s.Password = "";
                s.SMSType = "";
                db.SMSSetupModels.Add(s);
                db.SaveChanges();
                ViewData["PageTitle"] = "SMS Setup Manager";
                return View();
            }
            else
            {
                ViewData["PageTitle"] = "SMS Setup Manager";
                SMSSetupModel s = db.SMSSetupModels.Where(x => x.SmsSetupID == 1).FirstOrDefault();
                return View(s);
            }
        }
        [HttpPost]
        public ActionResult SMSSetup(SMSSetupModel s)
        {
            // Marking the posted object Modified updates every column for its key without loading
            // the row first, so it depends on the row the GET created.
            db.Entry(s).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();
            ViewData["PageTitle"] = "SMS Setup";
            return View();
        }
        // -------
        [HttpPost]
        public ActionResult DeleteHistory(int id)
        {
            // Filtering by ID makes an unknown ID delete nothing rather than throw; the remaining
            // history is then reloaded for the view.
            db.SMSTransModels.RemoveRange(db.SMSTransModels.Where(x => x.SMSTransID == id));
            db.SaveChanges();
            ViewData["PageTitle"] = "SMS History";
            List<SMSTransModel> smstransmodels = db.SMSTransModels.ToList();
            return View(smstransmodels);
        }
        [HttpPost]
        public ActionResult GetMessage(string TempleteID)
        {
            dbContext db = new dbContext();
            int templeteid = Convert.ToInt32(TempleteID);
            // An unknown template ID gives null, which is returned as an empty string.
            var d = db.SMSTempleteModels.Where(x => x.SMSTempleteID == templeteid).SingleOrDefault();
            db.Dispose();
            return Json(d == null ? "" : d.Message, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult GetProductLinkMessage(string ProductID)
        {
            // Builds the product-details link straight from the given ID, without checking that
            // the product exists.
            string message = "https://shop.example/Home/ProductDetails/" + ProductID;
            return Json(message, JsonRequestBehavior.AllowGet);
        }
        // --------------------
        public JsonResult CustomerAutoComplete(string Prefix)
        {
            dbContext context = new dbContext();
            // Matches names that contain the prefix anywhere, not only at the start; Text carries
            // the mobile and Value the name.
            var Customerdetails = (from d in context.CustomerModels
                               .Where(x => x.CustomerName.Contains(Prefix))
                                   select new { Text = d.Mobile, Value = d.CustomerName }).ToList();
            context.Dispose();
            return Json(Customerdetails, JsonRequestBehavior.AllowGet);
        }
        //-----------------------
        public JsonResult ProductAutoComplete(string Prefix)
        {
            dbContext context = new dbContext();
            var Customerdetails = (from d in context.ProductModels
                               .Where(x => x.ProductName.Contains(Prefix))
                                   select new { Text = d.ProductID, Value = d.ProductName }).ToList();
            context.Dispose();
            return Json(Customerdetails, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Static, so it needs no controller instance. A "Select" placeholder with an empty value
        /// leads the list, followed by one item per template keyed by its ID.
        /// </summary>
        public static List<SelectListItem> GetTempleteList()
        {
            List<SelectListItem> SelectList = new List<SelectListItem>();
            dbContext db = new dbContext();
            List<SMSTempleteModel> Templetemodel = db.SMSTempleteModels.ToList();
            SelectList.Add(new SelectListItem
            {
                Text = "Select",
                Value = ""
            });
            foreach (var Templete in Templetemodel)
            {
                SelectList.Add(new SelectListItem
                {
                    Text = Templete.Title,
                    Value = Templete.SMSTempleteID.ToString()
                });
            }
            db.Dispose();
            return SelectList;
        }
        /// <summary>
        /// Each positive length maps to its count of 160-character parts, rounded up. The fixed
        /// bands agree with (Len+159)/160, so 161 gives 2 and 700 gives (700+159)/160 = 5; zero or
        /// a negative length keeps the default of 1.
        /// </summary>
        public int MessageCount(int Len)
        {
            int msg=1;
            if (Len > 0 && Len <= 160)
            {
                msg = 1;
            }
            else if(Len>160 && Len <= 320)
            {
                msg = 2;
            }
            else if (Len > 320 && Len <= 480)
            {
                msg = 3;
            }
            else if (Len > 480 && Len <= 640)
            {
                msg = 4;
            }
            else if (Len > 640)
            {
                msg = (Len + 159) / 160;
            }
            return msg;
        }

    }
}
