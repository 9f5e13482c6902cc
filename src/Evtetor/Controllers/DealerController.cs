/*
 * Lists, creates, edits and deletes dealer records, with every action reading and writing through
 * the one dbContext held by the controller. Create validates the posted dealer and rejects a name
 * already in the table. It then sets the ID to the current maximum plus one, saves the uploaded
 * picture under a name built from that ID, and inserts the row. Edit runs the duplicate-name check
 * only when the stored name differs from the posted one, and keeps the stored picture unless a new
 * file is uploaded. The CheckLoginStatus filter on the class runs for every action.
 */
using Evtetor.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
namespace Evtetor.Controllers
{
    [FilterConfig.CheckLoginStatus]
    public class DealerController : Controller
    {

        /// <summary>
        /// Shared by all actions of this controller instance; the Edit post attaches the posted
        /// entity to it.
        /// </summary>
        public dbContext db = new dbContext();
        // GET: Dealer
        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Dealer Manager";
            List<DealerModel> dealerModels = db.DealerModels.ToList();
            return View(dealerModels);
        }

        // GET: Dealer/Create
        public ActionResult Create()
        {
            ViewData["PageTitle"] = "Dealer Manager";
            return View();
        }

        // POST: Dealer/Create
        [HttpPost]
        public ActionResult Create(DealerModel c)
        {
            if (ModelState.IsValid)
            {
                // A match adds an error on the DealerName field and redisplays the form without
                // saving anything.
                if (DataLib.IsDuplicate("DealerModels", "DealerName", c.DealerName))
                {
                    ModelState.AddModelError("DealerName", "Duplicate Record Found");
                    return View();
                }

                // DefaultIfEmpty yields one null on an empty table, which maps to 0, so the first
                // dealer gets ID 1; with stored IDs 3 and 7, the new ID is 8.
                var intmax = db.DealerModels.DefaultIfEmpty()
                .Max(r => r == null ? 0 : r.DealerID);
                c.DealerID = intmax + 1;

                // The ID must be set first because the file name is built from it, for example
                // "Dealer8"; whatever the helper returns is stored as Picture.
                var filetoSave = TextLib.UploadFilewithHTMLControl("FileUpload", "Dealer" + c.DealerID.ToString());
                c.Picture = filetoSave;

                db.DealerModels.Add(c);
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            return View();
        }

        // GET: Dealer/Edit/5
        public ActionResult Edit(int id)
        {
            ViewData["PageTitle"] = "Dealer Manager";
            // FirstOrDefault gives null for an unknown id, so the view then gets a null model.
            var edit = db.DealerModels.Where(x => x.DealerID == id).FirstOrDefault();
            return View(edit);
        }

        // POST: Dealer/Edit/5
        [HttpPost]
        public ActionResult Edit(DealerModel c)
        {
            if (ModelState.IsValid)
            {
                // The name stored for this ID is read first, because an unchanged name would
                // otherwise match its own row in the duplicate check.
                var name = DataLib.GetCellItems("Select DealerName from DealerModels Where  DealerID=" + c.DealerID.ToString());
                if (name == c.DealerName)
                {
                    // When a file is saved, the helper is called twice: once to compare against
                    // "No" and once to get the value to store. When it returns "No", the old
                    // Picture is reloaded from the table, so an edit without a new file keeps the
                    // existing picture.
                    if (TextLib.UploadFilewithHTMLControl("FileUpload", "Dealer" + c.DealerID.ToString()) != "No")
                    {
                        c.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Dealer" + c.DealerID.ToString());
                    }
                    else
                    {
                        c.Picture = DataLib.GetCellItems("Select Picture from DealerModels Where DealerID =" + c.DealerID.ToString());
                    }

                    // Marking the detached posted entity as Modified makes SaveChanges update all
                    // its columns by DealerID.
                    db.Entry(c).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
                else
                {
                    // This check is reached only when the name was changed.
                    if (DataLib.IsDuplicate("DealerModels", "DealerName", c.DealerName))
                    {
                        ModelState.AddModelError("DealerName", "Duplicate Record Found");
                        return View();
                    }

                    if (TextLib.UploadFilewithHTMLControl("FileUpload", "Dealer" + c.DealerID.ToString()) != "No")
                    {
                        c.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Dealer" + c.DealerID.ToString());
                    }
                    else
                    {
                        c.Picture = DataLib.GetCellItems("Select Picture from DealerModels Where DealerID =" + c.DealerID.ToString());
                    }

                    db.Entry(c).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            return View();
        }

        // GET: Dealer/Delete/5
        public ActionResult Delete(int id)
        {
            ViewData["PageTitle"] = "Dealer Manager";
            var delete = db.DealerModels.Where(x => x.DealerID == id).FirstOrDefault();
            return View(delete);
        }

        // POST: Dealer/Delete/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id, FormCollection collection)
        {

            // RemoveRange over the filtered query deletes every row with this ID; when none match,
            // SaveChanges has nothing to do.
            db.DealerModels.RemoveRange(db.DealerModels.Where(x => x.DealerID == id));
            db.SaveChanges();
            return RedirectToAction("Index");

        }
    }
}
