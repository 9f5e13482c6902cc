/*
 * Admin pages for creating, editing and deleting products, plus static helpers that build dropdown
 * lists. Create and Edit store up to five picture paths per product, each from its own upload
 * input with a file name built from the product id. Edit keeps the stored path for any input that
 * yields "No" and checks for a duplicate name only when the name has changed. The dropdown helpers
 * open and dispose their own context, while the actions share the instance context; GetGSTPercent
 * answers a posted slab id with a JSON number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Evtetor.Models;


namespace Evtetor.Controllers
{
    /// <summary>
    /// The filter applies to every action of this controller.
    /// </summary>
    [FilterConfig.CheckLoginStatus()]
    public class ProductController : Controller
    {

        /// <summary>
        /// Context for the actions; the static helpers below cannot reach this instance field.
        /// </summary>
        public dbContext db = new dbContext();



        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Product Manager";
            return View();
        }


        public ActionResult Create()
        {
            ViewData["PageTitle"] = "Product Manager";
            return View();
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this post, so fields may
        /// carry HTML markup.
        /// </summary>
        [System.Web.Mvc.HttpPost]
        [ValidateInput(false)]
        public ActionResult Create(ProductModel p)
        {

            if (ModelState.IsValid)
            {
                // IsDuplicate gets table, column and value; a match returns the form with an error
                // on ProductName and nothing is saved.
                Boolean isDuplicate = DataLib.IsDuplicate("ProductModels", "ProductName", p.ProductName);
                if (isDuplicate)
                {
                    ModelState.AddModelError("ProductName", "Duplicate Record Found");
                    return View();
                }


                // The id is set before the uploads because file names contain it: with a current
                // maximum of 6 the product becomes 7 and its files Product7 and Product7_A through
                // Product7_D.
                int maxid = db.ProductModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.ProductID);
                p.ProductID = maxid + 1;


                // Each upload input feeds one picture field, storing whatever the upload helper
                // returns.
                p.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Product" + p.ProductID.ToString());
                p.Picture1 = TextLib.UploadFilewithHTMLControl("FileUpload1", "Product" + p.ProductID.ToString() + "_A");
                p.Picture2 = TextLib.UploadFilewithHTMLControl("FileUpload2", "Product" + p.ProductID.ToString() + "_B");
                p.Picture3 = TextLib.UploadFilewithHTMLControl("FileUpload3", "Product" + p.ProductID.ToString() + "_C");
                p.Picture4 = TextLib.UploadFilewithHTMLControl("FileUpload4", "Product" + p.ProductID.ToString() + "_D");

                db.ProductModels.Add(p);
                db.SaveChanges();

                return RedirectToAction("Index");
            }


            return View();

        }

        public ActionResult Edit(int id)
        {
            ViewData["PageTitle"] = "Product Manager";


            // FirstOrDefault hands null to the view when no product has this id.
            ProductModel prod = db.ProductModels.Where(x => x.ProductID == id).FirstOrDefault();
            return View(prod);

        }
       
        /// <summary>
        /// Both branches below write the same fields; they differ only in the duplicate check made
        /// when the name changes.
        /// </summary>
        [System.Web.Mvc.HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(ProductModel p)
        {
            if (ModelState.IsValid)
            {

                // The stored name is read by raw SQL; when it is unchanged the duplicate check is
                // skipped, since the product's own row would otherwise count as a duplicate.
                String Names = DataLib.GetCellItems("Select ProductName from ProductModels Where ProductID =" + p.ProductID.ToString());
                if (Names == p.ProductName)
                {
                    // A result other than "No" means a new file was taken from this input, and the
                    // helper is called again for the path; "No" keeps the path already stored in
                    // the table.
                    if (TextLib.UploadFilewithHTMLControl("FileUpload", "Product" + p.ProductID.ToString()) != "No")
                    {
                        p.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Product" + p.ProductID.ToString());
                    }
                    else
                    {
                        p.Picture = DataLib.GetCellItems("Select Picture from ProductModels Where ProductID =" + p.ProductID.ToString());
                    }
                    if (TextLib.UploadFilewithHTMLControl("FileUpload1", "Product" + p.ProductID.ToString() + "_A") != "No")
                    {
                        p.Picture1 = TextLib.UploadFilewithHTMLControl("FileUpload1", "Product" + p.ProductID.ToString() + "_A");
                    }
                    else
                    {
                        p.Picture1 = DataLib.GetCellItems("Select Picture1 from ProductModels Where ProductID =" + p.ProductID.ToString());
                    }
                    if (TextLib.UploadFilewithHTMLControl("FileUpload2", "Product" + p.ProductID.ToString() + "_B") != "No")
                    {
                        p.Picture2 = TextLib.UploadFilewithHTMLControl("FileUpload2", "Product" + p.ProductID.ToString() + "_B");
                    }
                    else
                    {
                        p.Picture2 = DataLib.GetCellItems("Select Picture2 from ProductModels Where ProductID =" + p.ProductID.ToString());
                    }
                    if (TextLib.UploadFilewithHTMLControl("FileUpload3", "Product" + p.ProductID.ToString() + "_C") != "No")
                    {
                        p.Picture3 = TextLib.UploadFilewithHTMLControl("FileUpload3", "Product" + p.ProductID.ToString() + "_C");
                    }
                    else
                    {
                        p.Picture3 = DataLib.GetCellItems("Select Picture3 from ProductModels Where ProductID =" + p.ProductID.ToString());
                    }
                    if (TextLib.UploadFilewithHTMLControl("FileUpload4", "Product" + p.ProductID.ToString() + "_D") != "No")
                    {
                        p.Picture4 = TextLib.UploadFilewithHTMLControl("FileUpload4", "Product" + p.ProductID.ToString() + "_D");
                    }
                    else
                    {
                        p.Picture4 = DataLib.GetCellItems("Select Picture4 from ProductModels Where ProductID =" + p.ProductID.ToString());
                    }

                    // Modified state writes every column from p, which is why each picture field
                    // is first filled with either the new path or the stored one.
                    db.Entry(p).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    return RedirectToAction("Index");

                }
                // The name has changed, so it must not match any product row.
                Boolean isDuplicate = DataLib.IsDuplicate("ProductModels", "ProductName", p.ProductName);
                if (isDuplicate)
                {
                    ModelState.AddModelError("ProductName", "Duplicate Record Found");
                    return View();
                }

                // Same per-input picture handling as in the unchanged-name branch.
                if (TextLib.UploadFilewithHTMLControl("FileUpload", "Product" + p.ProductID.ToString()) != "No")
                {
                    p.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "Product" + p.ProductID.ToString());
                }
                else
                {
                    p.Picture = DataLib.GetCellItems("Select Picture from ProductModels Where ProductID =" + p.ProductID.ToString());
                }
                if (TextLib.UploadFilewithHTMLControl("FileUpload1", "Product" + p.ProductID.ToString() + "_A") != "No")
                {
                    p.Picture1 = TextLib.UploadFilewithHTMLControl("FileUpload1", "Product" + p.ProductID.ToString() + "_A");
                }
                else
                {
                    p.Picture1 = DataLib.GetCellItems("Select Picture1 from ProductModels Where ProductID =" + p.ProductID.ToString());
                }
                if (TextLib.UploadFilewithHTMLControl("FileUpload2", "Product" + p.ProductID.ToString() + "_B") != "No")
                {
                    p.Picture2 = TextLib.UploadFilewithHTMLControl("FileUpload2", "Product" + p.ProductID.ToString() + "_B");
                }
                else
                {
                    p.Picture2 = DataLib.GetCellItems("Select Picture2 from ProductModels Where ProductID =" + p.ProductID.ToString());
                }
                if (TextLib.UploadFilewithHTMLControl("FileUpload3", "Product" + p.ProductID.ToString() + "_C") != "No")
                {
                    p.Picture3 = TextLib.UploadFilewithHTMLControl("FileUpload3", "Product" + p.ProductID.ToString() + "_C");
                }
                else
                {
                    p.Picture3 = DataLib.GetCellItems("Select Picture3 from ProductModels Where ProductID =" + p.ProductID.ToString());
                }
                if (TextLib.UploadFilewithHTMLControl("FileUpload4", "Product" + p.ProductID.ToString() + "_D") != "No")
                {
                    p.Picture4 = TextLib.UploadFilewithHTMLControl("FileUpload4", "Product" + p.ProductID.ToString() + "_D");
                }
                else
                {
                    p.Picture4 = DataLib.GetCellItems("Select Picture4 from ProductModels Where ProductID =" + p.ProductID.ToString());
                }

                db.Entry(p).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index");

            }
            return View();

        }

        public ActionResult Delete(int id)
        {
            ViewData["PageTitle"] = "Product Manager";
            // Confirmation text shown with the product before the delete is posted.
            ViewData["Error"] = "Do you want to delete this record !";

            ProductModel prod = db.ProductModels.Where(x => x.ProductID == id).FirstOrDefault();
            return View(prod);
        }

        /// <summary>
        /// FormCollection gives this post a signature distinct from the GET Delete(int).
        /// </summary>
        [System.Web.Mvc.HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            // RemoveRange on the id match removes nothing when no row exists, and the redirect
            // still follows.
            db.ProductModels.RemoveRange(db.ProductModels.Where(x => x.ProductID == id));
            db.SaveChanges();
            return RedirectToAction("Index");
        }



        /// <summary>
        /// Static, so it runs without a controller: it opens a context, loads categories with
        /// ToList before disposing, and puts "Select" with an empty value first so leaving it posts
        /// no id.
        /// </summary>
        public static List<SelectListItem> GetCategoryList()
        {
            List<SelectListItem> list = new List<SelectListItem>();
            dbContext context = new dbContext();
            List<CategoryModel> LST = context.CategoryModels.ToList();

            list.Add(new SelectListItem { Text = "Select", Value = "" });
            foreach (CategoryModel item in LST)
            {
                list.Add(new SelectListItem { Text = item.CategoryName, Value = item.CategoryID.ToString() });
            }
            context.Dispose();
            return list;
        }

        /// <summary>
        /// Same pattern as GetCategoryList, for brands.
        /// </summary>
        public static List<SelectListItem> GetBrandList()
        {
            List<SelectListItem> list = new List<SelectListItem>();
            dbContext context = new dbContext();
            List<BrandModel> LST = context.BrandModels.ToList();

            list.Add(new SelectListItem { Text = "Select", Value = "" });
            foreach (BrandModel item in LST)
            {
                list.Add(new SelectListItem { Text = item.BrandName, Value = item.BrandID.ToString() });
            }
            context.Dispose();
            return list;
        }

        /// <summary>
        /// Same pattern as GetCategoryList, for units.
        /// </summary>
        public static List<SelectListItem> GetUnitList()
        {
            List<SelectListItem> list = new List<SelectListItem>();
            dbContext context = new dbContext();
            List<UnitModel> LST = context.UnitModels.ToList();

            list.Add(new SelectListItem { Text = "Select", Value = "" });
            foreach (UnitModel item in LST)
            {
                list.Add(new SelectListItem { Text = item.UnitName, Value = item.UnitID.ToString() });
            }
            context.Dispose();
            return list;
        }

        /// <summary>
        /// Same pattern as GetCategoryList, for GST slabs, showing slab names with slab ids as
        /// values.
        /// </summary>
        public static List<SelectListItem> GetGSTSlabList()
        {
            List<SelectListItem> list = new List<SelectListItem>();
            dbContext context = new dbContext();
            List<GSTSlabModel> LST = context.GSTSlabModels.ToList();

            list.Add(new SelectListItem { Text = "Select", Value = "" });
            foreach (GSTSlabModel item in LST)
            {
                list.Add(new SelectListItem { Text = item.GSTSlabName, Value = item.GSTSlabID.ToString() });
            }
            context.Dispose();
            return list;
        }

        /// <summary>
        /// Fixed choices with no database access: values 1 to 3 after the empty "Select".
        /// </summary>
        public static List<SelectListItem> GetDisplayOnList()
        {
            List<SelectListItem> list = new List<SelectListItem>();
            
            list.Add(new SelectListItem { Text = "Select", Value = "" });
            list.Add(new SelectListItem { Text = "No Display", Value = "1" });
            list.Add(new SelectListItem { Text = "Top Usefull Products", Value = "2" });
            list.Add(new SelectListItem { Text = "Top New Products", Value = "3" });
            
            return list;
        }


        [System.Web.Mvc.HttpPost]
        public ActionResult GetGSTPercent(int ID)
        {

            // The id must match one slab; with none, SLAB is null and the next line throws.
            GSTSlabModel SLAB = db.GSTSlabModels.Where(x => x.GSTSlabID == ID).SingleOrDefault();


            // Returns the percent plus 100, so a slab of 18 yields 118.
            Double gst = (SLAB.PercentValue + 100);

            return Json(gst, JsonRequestBehavior.AllowGet);
        }



    }
}
