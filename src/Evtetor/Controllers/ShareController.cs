/*
 * Backs shared page helpers. One path builds a thermal receipt: it renders the sale's thermal
 * print page to HTML, converts that to PDF in fixed upload files, and redirects to Index with a
 * script call stored in TempData. Prefix lookups return JSON id/name pairs for countries, states,
 * cities and products from the controller's context. GetProfessionList builds dropdown items from
 * its own short-lived context. AutoFillData chains DataLib single-cell queries, each feeding the
 * next, and returns a caret-joined string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Evtetor.Models;
namespace Evtetor.Controllers
{
    public class ShareController : Controller
    {
        /// <summary>
        /// One context per controller instance serves the lookup actions; the static
        /// GetProfessionList cannot reach it and opens its own.
        /// </summary>
        dbContext db = new dbContext();
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult ThermalPrintPreview(int id)
        {
            string url = Request.Url.GetLeftPart(UriPartial.Authority) + "/Sale/ThermalPrint/" + id;
            // Both output paths are fixed, so each call overwrites the same temp.html and
            // Temp.pdf.
            TextLib.CSHTMLtoHTML(url, Server.MapPath("~/UploadFiles/temp.html"));
            TextLib.HTMLtoPDFThermalPrinter(Server.MapPath("~/UploadFiles/temp.html"), Server.MapPath("~/UploadFiles/Temp.pdf"));
            // TempData survives the redirect, letting the Index view read the OpenPDF(); call on
            // the next request.
            TempData["OpenPDFfile"] = string.Format("OpenPDF();");
            return RedirectToAction("Index");
        }

        public ActionResult ThermalPrint(int id)
        {
            ViewData["id"] = id;
            return View();
        }
        public JsonResult CountryAutoComplete(string Prefix)
        {
            // Country and product names match anywhere in the text, while state and city names
            // must start with the prefix; "dia" finds "India" here.
            var country = (from x in db.CountryModels where x.CountryName.Contains(Prefix) select new { x.CountryID, x.CountryName }).ToList();
            return Json(country, JsonRequestBehavior.AllowGet);
        }
        public JsonResult StateAutoComplete(string Prefix)
        {
            var state = (from x in db.StateModels where x.StateName.StartsWith(Prefix) select new { x.StateID, x.StateName }).ToList();
            return Json(state, JsonRequestBehavior.AllowGet);
        }
        public JsonResult CityAutoComplete(string Prefix)
        {
            var city = (from x in db.CityModels where x.CityName.StartsWith(Prefix) select new { x.CityID, x.CityName }).ToList();
            return Json(city, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// POST only, and Json is called without AllowGet, so this action cannot return JSON to a
        /// GET request.
        /// </summary>
        [HttpPost]
        public JsonResult ProductAutoComplete(string Prefix)
        {
            var product = (from x in db.ProductModels where x.ProductName.Contains(Prefix) select new { x.ProductID, x.ProductName }).ToList();
            return Json(product);

        }
        public static List<System.Web.Mvc.SelectListItem> GetProfessionList()
        {
            List<System.Web.Mvc.SelectListItem> items = new List<SelectListItem>();
            dbContext db = new dbContext();
            List<ProfessionModel> prof = db.ProfessionModels.ToList();
            // The blank-valued "Select" entry comes first, so an untouched dropdown posts an empty
            // string.
            items.Add(new SelectListItem { Text = "Select", Value = "" });
            foreach (ProfessionModel item in prof)
            {
                items.Add(new SelectListItem { Text = item.ProfessionName, Value = item.ProfessionID.ToString() });
            }
            // The context is local to this static method and is disposed before returning.
            db.Dispose();
            return items;
        }

        public JsonResult AutoFillData(string iID, string iType)
        {
            string stData = "";
            int id;
            // A non-numeric id returns an empty JSON string, and only the parsed integer is placed
            // in the queries below.
            if (!int.TryParse(iID, out id))
            {
                return Json(stData, JsonRequestBehavior.AllowGet);
            }
            // "P" means product; any other value, null included, is treated as a service.
            if (iType == "P")
            {
                string stUnitID = DataLib.GetCellItems("Select UnitID From ProductModels Where ProductID =" + id);
                // The unit and GST lookups depend on the id returned by the query before them.
                string stUnit = DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + stUnitID);
                string stGstSlabID = DataLib.GetCellItems("Select GSTSlabID From ProductModels Where ProductID = " + id);
                string stGst = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + stGstSlabID);
                string stMrp = DataLib.GetCellItems("Select MRPRate From ProductModels Where ProductID =" + id);
                // Fields are unit, GST percent and rate in that order, for example "Kg^18^120".
                stData = stUnit + "^" + stGst + "^" + stMrp;
            }
            else
            {
                string stUnitID = DataLib.GetCellItems("Select UnitID From ServiceModels Where ServiceID =" + id);
                string stUnit = DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + stUnitID);
                string stGstSlabID = DataLib.GetCellItems("Select GSTSlabID From ServiceModels Where ServiceID = " + id);
                string stGst = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + stGstSlabID);
                // ServiceCharge fills the third position that MRPRate fills for products.
                string stMrp = DataLib.GetCellItems("Select ServiceCharge From ServiceModels Where ServiceID =" + id);
                stData = stUnit + "^" + stGst + "^" + stMrp;
            }


            return Json(stData, JsonRequestBehavior.AllowGet);

        }
    }
}
