/*
 * Lists, creates, edits and deletes SMS message templates, keeping template titles unique. Create
 * checks the title with DataLib.IsDuplicate before saving. Edit runs that check only when the
 * title differs from the one stored for the same ID. New templates take an ID one above the
 * current maximum. Delete refuses when DataLib.IsUsed finds the ID in either of two other tables.
 */
using Evtetor.Models;
using System.Linq;
using System.Web.Mvc;

namespace Evtetor.Controllers
{
    [FilterConfig.CheckLoginStatus]
    public class SMSTempleteController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by all actions.
        /// </summary>
        public dbContext db = new dbContext();
        // GET: SMSTemplete
        public ActionResult Index()
        {
            ViewData["PageTitle"] = "SMS Templete List";
            var smstempletemodels = db.SMSTempleteModels.ToList();
            return View(smstempletemodels);
        }

        public ActionResult Create()
        {
            ViewData["PageTitle"] = "Add Templete";
            return View();
        }

        // POST: /SMSTemplete/Create

        [HttpPost]
        public ActionResult Create(SMSTempleteModel sms)
        {
            if (DataLib.IsDuplicate("SMSTempleteModels", "Title", sms.Title))
            {
                ModelState.AddModelError("Title", "Duplicate Record Found");
                return View();
            }

            // DefaultIfEmpty maps an empty table to 0, so the first template gets ID 1. The ID is
            // set before validation runs.
            int max = db.SMSTempleteModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SMSTempleteID);
            sms.SMSTempleteID = max + 1;
            if (ModelState.IsValid)
            {
                db.SMSTempleteModels.Add(sms);
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            return View();
        }
        public ActionResult Edit(int id)
        {
            ViewData["PageTitle"] = "Edit Templete";
            SMSTempleteModel SMSTempleteModels = db.SMSTempleteModels.Where(x => x.SMSTempleteID == id).FirstOrDefault();
            return View(SMSTempleteModels);
        }
        [HttpPost]
        public ActionResult Edit(SMSTempleteModel sms)
        {
            // Reads the stored title for this ID, so a template saved with its title unchanged
            // isn't flagged as a duplicate of itself.
            string s= DataLib.GetCellItems("Select Title from SMSTempleteModels Where  SMSTempleteID=" + sms.SMSTempleteID.ToString());
            if (s != sms.Title)
            {
                if (DataLib.IsDuplicate("SMSTempleteModels", "Title", sms.Title))
                {
                    ModelState.AddModelError("Title", "Duplicate Record Found");
                    return View();
                }
                if (ModelState.IsValid)
                {
                    // Marking the posted object Modified writes all its columns for this key
                    // without loading the row first.
                    db.Entry(sms).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
                return View();
            }
            if (ModelState.IsValid)
            {
                db.Entry(sms).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            return View();
        }
        public ActionResult Delete(int id)
        {
            ViewData["PageTitle"] = "Delete Templete";
            SMSTempleteModel SMSTempleteModels = db.SMSTempleteModels.Where(x => x.SMSTempleteID == id).FirstOrDefault();
            return View(SMSTempleteModels);
        }

        // POST: /SMSTemplete/Delete/5

        [HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            // The delete is refused and the view re-rendered when IsUsed finds the ID in the
            // UnitID column of CustomerModels or ServiceModels.
            if (DataLib.IsUsed(id, "CustomerModels", "UnitID") == true || DataLib.IsUsed(id, "ServiceModels", "UnitID") == true)
            {
                return View();
            }
            // Any failure in the removal or save is caught and the view is shown again, leaving
            // the template in place.
            try
            {
                db.SMSTempleteModels.RemoveRange(db.SMSTempleteModels.Where(x => x.SMSTempleteID == id));
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }

    }
}
