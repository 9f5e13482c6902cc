/*
 * Manages slider records behind the login filter: list, create, edit and delete. Create and Edit
 * save the uploaded image through TextLib under the name "Slider" plus the record ID, so the ID
 * must be known before the upload. Create assigns IDs as the current maximum plus one, and rejects
 * duplicate titles. Edit reads the stored title and picture through DataLib queries, then attaches
 * the posted model as modified, so each posted property overwrites the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Evtetor.Models;


namespace Evtetor.Controllers
{
    /// <summary>
    /// The login check filter runs before every action in this controller.
    /// </summary>
    [FilterConfig.CheckLoginStatus]
    public class SliderController : Controller
    {
        public dbContext db = new dbContext();
        // GET: /Slider/
        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Slider Manager";
            List<SliderModel> lstSlider = db.SliderModels.ToList();
            return View(lstSlider);
        }
        // GET: /Slider/Create
        public ActionResult Create()
        {
            ViewData["PageTitle"] = "Slider Manager";
            return View();
        }

        // POST: /Slider/Create
        [HttpPost]
        public ActionResult Create(SliderModel s)
        {
            if (ModelState.IsValid)
            {
                // A duplicate title re-renders the form with no model, before any ID or file work.
                if (DataLib.IsDuplicate("SliderModels", "SliderTitle", s.SliderTitle))
                {
                    ModelState.AddModelError("SliderTitle", "Duplicate Record Found");
                    return View();
                }
                // DefaultIfEmpty gives one null row on an empty table, mapped to 0, so the first
                // slider gets ID 1; a maximum of 7 gives 8.
                int max = db.SliderModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SliderID);
                s.SliderID = max + 1;
                // The ID is set first because the stored file name uses it, such as "Slider8".
                s.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Slider" + s.SliderID.ToString());
                db.SliderModels.Add(s);
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            return View();
        }

        // GET: /Slider/Edit/5
        public ActionResult Edit(int id)
        {
            ViewData["PageTitle"] = "Slider Manager";
            SliderModel s = db.SliderModels.Where(x => x.SliderID == id).FirstOrDefault<SliderModel>();
            return View(s);
        }

        // POST: /Slider/Edit/5
        [HttpPost]
        public ActionResult Edit(SliderModel s)
        {
            if (ModelState.IsValid)
            {
                string stSlider = DataLib.GetCellItems("Select SliderTitle from SliderModels Where  SliderID=" + s.SliderID);
                // An unchanged title would match its own row, so this branch skips the duplicate
                // check.
                if (stSlider == s.SliderTitle)
                {
                    // A result of "No" counts as no new file, and the existing Picture is reloaded
                    // so the full-row update keeps it.
                    if (TextLib.UploadFilewithHTMLControl("FileUpload", "Slider" + s.SliderID.ToString()) != "No")
                    {
                        s.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Slider" + s.SliderID.ToString());
                    }
                    else
                    {
                        s.Picture = DataLib.GetCellItems("Select Picture from SliderModels Where SliderID=" + s.SliderID.ToString());
                    }
                    // Marking the entity Modified writes every property of s, not only the changed
                    // ones.
                    db.Entry(s).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
                // A changed title is checked against all rows, including this one's old title.
                if (DataLib.IsDuplicate("SliderModels", "SliderTitle", s.SliderTitle))
                {
                    ModelState.AddModelError("SliderTitle", "Duplicate Record Found");
                    return View();
                }
                // Same picture handling as the unchanged-title branch above.
                if (TextLib.UploadFilewithHTMLControl("FileUpload", "Slider" + s.SliderID.ToString()) != "No")
                {
                    s.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Slider" + s.SliderID.ToString());
                }
                else
                {
                    s.Picture = DataLib.GetCellItems("Select Picture from SliderModels Where SliderID=" + s.SliderID.ToString());
                }
                db.Entry(s).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            return View();
        }
        
        // GET: /Slider/Delete/5
        public ActionResult Delete(int id)
        {
            ViewData["PageTitle"] = "Slider Manager";
            SliderModel s = db.SliderModels.Where(x => x.SliderID == id).FirstOrDefault<SliderModel>();
            return View(s);
        }

        // POST: /Slider/Delete/5
        [HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            try
            {
                // If no row has this id, nothing is removed and the redirect still happens.
                db.SliderModels.RemoveRange(db.SliderModels.Where(x => x.SliderID == id));
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                // Any failure during removal or save re-renders the Delete view without a model.
                return View();
            }
        }
    }
}
