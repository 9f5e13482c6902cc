/*
 * Handles sales invoices: it lists sales and payments, creates and edits a sale with its line
 * items, deletes a sale together with its lines and payments, and renders print views to PDF. Line
 * items are collected in a DataTable kept in session under "STrans". A GET Create or Edit puts a
 * fresh empty table there. The JSON actions change or read that table and return running totals. A
 * POST Create or Edit sums the table into the sale and writes its rows as SalesTransModel records,
 * so the GET must come first in the session. New IDs are the current maximum plus one.
 */
using Logo;
using Evtetor.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Evtetor;

namespace Logo.Controllers
{
    public class SaleController : Controller
    {
        /// <summary>
        /// One context per controller instance, and every database read and save in this controller
        /// goes through it.
        /// </summary>
        public dbContext db = new dbContext();
        /// <summary>
        /// Assigned only by the GET Create and Edit, which store it in session. Other actions read
        /// the session copy, because MVC builds a new controller for each request.
        /// </summary>
        public DataTable STrans;

        /// <summary>
        /// Any request whose session has no LoginStatus entry is sent to Admin/Index before the
        /// action runs. The same holds for every action carrying this attribute.
        /// </summary>
        [FilterConfig.CheckLoginStatus]
        public ActionResult PaymentList()
        {
            ViewData["PageTitle"] = "Payment List";
            // Payments are listed newest first, by descending PaymentID.
            var data = db.PaymentModels.OrderByDescending(x=>x.PaymentID).ToList();
            return View(data);
        }

        [FilterConfig.CheckLoginStatus]
        public ActionResult Index()
        {
            ViewData["PageTitle"] = "Sale Manager";
            var data = db.SalesModels.OrderByDescending(x => x.SalesID).ToList();
            return View(data);
        }
        [FilterConfig.CheckLoginStatus]
        public ActionResult Create()
        {
            // The column order set here is the order the positional Rows.Add calls in AddTransData
            // and LoadTransData rely on.
            STrans = new DataTable();
            STrans.Columns.Add("SerNo", Type.GetType("System.Int32"));
            STrans.Columns.Add("ItemID", Type.GetType("System.Int32"));
            STrans.Columns.Add("ItemName", Type.GetType("System.String"));
            STrans.Columns.Add("Quantity", Type.GetType("System.Double"));
            // Unit holds a unit ID as text. It is parsed to int when the line is saved, and it is
            // spliced into the UnitName lookup.
            STrans.Columns.Add("Unit", Type.GetType("System.String"));
            STrans.Columns.Add("Rate", Type.GetType("System.Double"));
            STrans.Columns.Add("Amount", Type.GetType("System.Double"));
            STrans.Columns.Add("GSTSlab", Type.GetType("System.Double"));
            STrans.Columns.Add("GSTAmount", Type.GetType("System.Double"));
            STrans.Columns.Add("ItemType", Type.GetType("System.String"));
            // Session.Add replaces any table left from an earlier form, so opening the form starts
            // with no lines.
            Session.Add("STrans", STrans);
            ViewData["PageTitle"] = "Sale Manager";
            return View();
        }
        [HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Create(SalesModel s, FormCollection form)
        {
            // Dropping the SerialNo entry means validation errors on that field do not block the
            // save.
            ModelState.Remove("SerialNo");
            if (ModelState.IsValid)
            {
                // This is the table created by the GET Create and filled by AddTransData and
                // RemovSTransData in this session.
                DataTable STrans = Session["STrans"] as DataTable;
                // When there are no sales, DefaultIfEmpty yields one null, which the lambda maps
                // to 0, so the first sale gets ID 1. If the highest existing ID is 7, the new sale
                // gets 8.
                int maxID = db.SalesModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SalesID);
                s.SalesID = maxID + 1;
                var lastID = s.SalesID;
                // Totals come from the session lines, not from the form. For example, lines of 100
                // and 250 with GST of 18 and 45 give SaleValue 350, SaleGST 63 and SaleTotal 413.
                s.SaleValue = DataLib.DataTableColumnSumDouble(STrans, "Amount");
                s.SaleGST = DataLib.DataTableColumnSumDouble(STrans, "GSTAmount");
                s.SaleTotal = s.SaleValue + s.SaleGST;
                db.SalesModels.Add(s);
                // The sale row is saved first, and each line then carries its ID in SalesID.
                db.SaveChanges();
                if (STrans.Rows.Count > 0)
                {
                    foreach (DataRow row in STrans.Rows)
                    {
                        var STran = new SalesTransModel();
                        // The maximum is read again for every row. Each line is saved inside the
                        // loop, so the next query sees it and the IDs run on consecutively.
                        int maxTransID = db.SalesTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SalesTransID);
                        STran.SalesTransID = maxTransID + 1;
                        STran.SalesID = lastID;
                        // Every cell is turned to text and parsed back into the entity's type.
                        // ProductSerNo keeps the SerNo that numbered the line in session.
                        STran.ProductSerNo = Convert.ToInt32(row["SerNo"].ToString());
                        STran.ProductID = Convert.ToInt32(row["ItemID"].ToString());
                        STran.Quantity = Convert.ToDouble(row["Quantity"].ToString());
                        STran.UnitID = Convert.ToInt32(row["Unit"].ToString());
                        STran.Rate = Convert.ToDouble(row["Rate"].ToString());
                        STran.Amount = Convert.ToDouble(row["Amount"].ToString());
                        STran.GSTSlab = Convert.ToDouble(row["GSTSlab"].ToString());
                        STran.GSTAmount = Convert.ToDouble(row["GSTAmount"].ToString());
                        STran.ItemType = row["ItemType"].ToString();
                        db.SalesTransModels.Add(STran);
                        db.SaveChanges();
                    }
                }
                return RedirectToAction("Index");
            }
            // When validation fails, the redisplayed view receives a script call to
            // LoadTransLocalData, the action that returns the lines still held in session.
            ViewBag.TransLocalData = string.Format("LoadTransLocalData();");
            return View(s);
        }
        [FilterConfig.CheckLoginStatus]
        public ActionResult Edit(int id)
        {
            // This builds the same empty table as the GET Create. LoadTransData later refills it
            // from the stored lines of this sale.
            STrans = new DataTable();
            STrans.Columns.Add("SerNo", Type.GetType("System.Int32"));
            STrans.Columns.Add("ItemID", Type.GetType("System.Int32"));
            STrans.Columns.Add("ItemName", Type.GetType("System.String"));
            STrans.Columns.Add("Quantity", Type.GetType("System.Double"));
            STrans.Columns.Add("Unit", Type.GetType("System.String"));
            STrans.Columns.Add("Rate", Type.GetType("System.Double"));
            STrans.Columns.Add("Amount", Type.GetType("System.Double"));
            STrans.Columns.Add("GSTSlab", Type.GetType("System.Double"));
            STrans.Columns.Add("GSTAmount", Type.GetType("System.Double"));
            STrans.Columns.Add("ItemType", Type.GetType("System.String"));
            Session.Add("STrans", STrans);
            ViewData["PageTitle"] = "Sale Manager";
            var data = db.SalesModels.Where(x => x.SalesID == id).FirstOrDefault();
            // An unknown ID returns 404, but by this point the session table has already been
            // replaced.
            if (data == null) return HttpNotFound();
            var CustID = data.CustomerID;
            var sID = id.ToString();
            // The view gets a script call built from the sale ID and the customer ID. For sale 12
            // and customer 4 it reads LoadTransData('12','4');
            ViewBag.TransData = string.Format("LoadTransData('{0}','{1}');", sID, CustID);
            return View(data);
        }
        [HttpPost]
        [FilterConfig.CheckLoginStatus]
        public ActionResult Edit(SalesModel s, FormCollection form)
        {
            ModelState.Remove("SerialNo");
            if (ModelState.IsValid)
            {
                DataTable STrans = Session["STrans"] as DataTable;
                // Totals are recomputed from the session lines and overwrite whatever values were
                // posted.
                s.SaleValue = DataLib.DataTableColumnSumDouble(STrans, "Amount");
                s.SaleGST = DataLib.DataTableColumnSumDouble(STrans, "GSTAmount");
                s.SaleTotal = s.SaleValue + s.SaleGST;
                string companyID = DataLib.GetCellItems("Select CompanyID From SalesModels Where SalesID="+s.SalesID.ToString()+"");
                // Marking the posted entity as Modified writes all of its mapped columns, taken
                // from the form, over the stored sale.
                db.Entry(s).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                // The sale is saved first, and then its lines are replaced from the session table
                // by UpdateSaleTrans.
                UpdateSaleTrans(s.SalesID, STrans);
                return RedirectToAction("Index");
            }
            return View(s);
        }
        [FilterConfig.CheckLoginStatus]
        public ActionResult Delete(int id)
        {
            // The sale, then its lines, then its payments are removed, and each removal is saved
            // on its own. An ID with no matches in a set just removes nothing there.
            var sales = db.SalesModels.Where(x => x.SalesID == id);
            db.SalesModels.RemoveRange(sales);
            db.SaveChanges();
            var lines = db.SalesTransModels.Where(x => x.SalesID == id);
            db.SalesTransModels.RemoveRange(lines);
            db.SaveChanges();
            var payments = db.PaymentModels.Where(x => x.SaleID == id);
            db.PaymentModels.RemoveRange(payments);
            db.SaveChanges();
            return RedirectToAction("Index");

        }
        /// <summary>
        /// Adds one line to the session table and returns every line with running totals. The text
        /// in iID is parsed to an int first, so input that does not parse becomes 0, and only that
        /// number is spliced into the queries. An iType of "P" reads from ProductModels, and any
        /// other value reads from ServiceModels.
        /// </summary>
        public JsonResult AddTransData(string iID, double iQty, double iRate, string iType)
        {
            DataTable STrans = Session["STrans"] as DataTable;
            int itemNo;
            int.TryParse(iID, out itemNo);
            iID = itemNo.ToString();
            string itmName;
            if (iType == "P")
            {
                string itmUnit = DataLib.GetCellItems("Select UnitID From ProductModels Where ProductID =" + iID + "");
                string itmGST = DataLib.GetCellItems("Select GSTSlabID From ProductModels Where ProductID = " + iID + "");
                itmName = DataLib.GetCellItems("Select ProductName From ProductModels Where ProductID = " + iID + "");
                // The product's GSTSlabID is used to look up the percent value of that slab.
                string gstValue = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + itmGST + "");
                double itmQty = iQty;
                double itmRate = iRate;
                // Amount is quantity times rate, and GST is the amount times the slab percent
                // divided by 100. For example, 2 x 150 gives 300, and at 18 that is 54.
                double itmAmount = itmQty * itmRate;
                double gstAmount = (itmAmount * Convert.ToDouble(gstValue)) / 100;
                // SerNo is the result of TextLib.GetMaxDataTableColoumn on the SerNo column plus
                // one. The values are passed in the table's column order, and the unit ID and GST
                // percent are passed as text.
                STrans.Rows.Add(TextLib.GetMaxDataTableColoumn(STrans, "SerNo") + 1, iID, itmName, itmQty, itmUnit, itmRate, itmAmount, gstValue, gstAmount, iType);
            }
            else
            {
                // Service lines follow the same steps as products but read from ServiceModels, and
                // they are stored with the given iType.
                string itmUnit = DataLib.GetCellItems("Select UnitID From ServiceModels Where ServiceID =" + iID + "");
                string itmGST = DataLib.GetCellItems("Select GSTSlabID From ServiceModels Where ServiceID = " + iID + "");
                itmName = DataLib.GetCellItems("Select ServiceName From ServiceModels Where ServiceID = " + iID + "");
                string gstValue = DataLib.GetCellItems("Select PercentValue From GSTSlabModels Where GSTSlabID = " + itmGST + "");
                double itmQty = iQty;
                double itmRate = iRate;
                double itmAmount = itmQty * itmRate;
                double gstAmount = (itmAmount * Convert.ToDouble(gstValue)) / 100;
                STrans.Rows.Add(TextLib.GetMaxDataTableColoumn(STrans, "SerNo") + 1, iID, itmName, itmQty, itmUnit, itmRate, itmAmount, gstValue, gstAmount, iType);
            }
            // Each reply entry holds one line plus the totals of all lines up to and including it,
            // so the last entry carries the grand totals. For amounts 300 and 200 with GST 54 and
            // 36, the second entry shows 500, 90 and 590.
            Double sum = 0; string sum2;
            Double gstsum = 0; string gstsum2;
            List<QTransaction> itmlist = new List<QTransaction>();
            foreach (DataRow row in STrans.Rows)
            {
                {
                    sum = sum + Convert.ToDouble(row["Amount"].ToString());
                    sum2 = TextLib.IndianRuppes(sum);
                    gstsum = gstsum + Convert.ToDouble(row["GSTAmount"].ToString());
                    gstsum2 = TextLib.IndianRuppes(gstsum);
                    var trsum = sum + gstsum;
                    var trsum2 = TextLib.IndianRuppes(trsum);
                    // Money fields are formatted with TextLib.IndianRuppes, and the unit name is
                    // looked up for each row from UnitModels.
                    itmlist.Add(new QTransaction(Convert.ToInt32(row["SerNo"].ToString()),
                                                 Convert.ToInt32(row["ItemID"].ToString()),
                                                 row["ItemName"].ToString(),
                                                 Convert.ToDouble(row["Quantity"].ToString()),
                                                 DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + row["Unit"].ToString() + ""),
                                                 TextLib.IndianRuppes(row["Rate"].ToString()),
                                                 TextLib.IndianRuppes(row["Amount"].ToString()),
                                                 Convert.ToDouble(row["GSTSlab"].ToString()),
                                                 TextLib.IndianRuppes(row["GSTAmount"].ToString()),
                                                 sum2,
                                                 gstsum2,
                                                 trsum2));
                }
            }
            return Json(itmlist, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Removes every line whose SerNo text equals iSer, then returns the remaining lines with
        /// the same running totals as AddTransData.
        /// </summary>
        public JsonResult RemovSTransData(string iSer)
        {
            DataTable STrans = Session["STrans"] as DataTable;
            // Delete on a row that is still in the Added state removes it at once and shifts the
            // later indexes, so the loop runs backward.
            for (int i = STrans.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = STrans.Rows[i];
                // The match is made on text, so "03" does not match SerNo 3.
                if (row["SerNo"].ToString().Equals(iSer))
                {
                    row.Delete();
                }
            }
            // A row that was already accepted is only marked as deleted. AcceptChanges drops those
            // rows, so the loop below does not read cells of deleted rows.
            STrans.AcceptChanges();
            Double sum = 0; string sum2;
            Double gstsum = 0; string gstsum2;
            List<QTransaction> invlist = new List<QTransaction>();
            foreach (DataRow row in STrans.Rows)
            {
                {
                    sum = sum + Convert.ToDouble(row["Amount"].ToString());
                    sum2 = TextLib.IndianRuppes(sum);
                    gstsum = gstsum + Convert.ToDouble(row["GSTAmount"].ToString());
                    gstsum2 = TextLib.IndianRuppes(gstsum);
                    var trsum = sum + gstsum;
                    var trsum2 = TextLib.IndianRuppes(trsum);
                    invlist.Add(new QTransaction(Convert.ToInt32(row["SerNo"].ToString()),
                                                 Convert.ToInt32(row["ItemID"].ToString()),
                                                 row["ItemName"].ToString(),
                                                 Convert.ToDouble(row["Quantity"].ToString()),
                                                 DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + row["Unit"].ToString() + ""),
                                                 TextLib.IndianRuppes(row["Rate"].ToString()),
                                                 TextLib.IndianRuppes(row["Amount"].ToString()),
                                                 Convert.ToDouble(row["GSTSlab"].ToString()),
                                                 TextLib.IndianRuppes(row["GSTAmount"].ToString()),
                                                 sum2,
                                                 gstsum2,
                                                 trsum2));
                }
            }
            return Json(invlist, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Refills the session table with the stored lines of one sale and returns them with
        /// running totals. A saleID that does not parse becomes 0.
        /// </summary>
        public JsonResult LoadTransData(string saleID)
        {
            int saleNo;
            int.TryParse(saleID, out saleNo);
            DataTable DS = DataLib.GetQueryTable("Select * from SalesTransModels Where SalesID =" + saleNo.ToString() + "");
            DataTable STrans = Session["STrans"] as DataTable;
            // Clear empties the rows but keeps the columns built by the GET Edit, which must have
            // run first in this session.
            STrans.Clear();
            foreach (DataRow row in DS.Rows)
            {
                // For both products and services, ProductSerNo becomes SerNo and ProductID becomes
                // ItemID. Only the table used to look up the name differs by ItemType.
                if (row["ItemType"].ToString() == "P")
                {
                    STrans.Rows.Add(Convert.ToInt32(row["ProductSerNo"].ToString()),
                                    Convert.ToInt32(row["ProductID"].ToString()),
                                    DataLib.GetCellItems("Select ProductName From ProductModels Where ProductID=" + row["ProductID"].ToString() + ""),
                                    Convert.ToDouble(row["Quantity"].ToString()),
                                    row["UnitID"].ToString(),
                                    Convert.ToDouble(row["Rate"].ToString()),
                                    Convert.ToDouble(row["Amount"].ToString()),
                                    Convert.ToDouble(row["GSTSlab"].ToString()),
                                    Convert.ToDouble(row["GSTAmount"].ToString()),
                                    row["ItemType"].ToString());
                }
                else
                {
                    STrans.Rows.Add(Convert.ToInt32(row["ProductSerNo"].ToString()),
                                    Convert.ToInt32(row["ProductID"].ToString()),
                                    DataLib.GetCellItems("Select ServiceName From ServiceModels Where ServiceID=" + row["ProductID"].ToString() + ""),
                                    Convert.ToDouble(row["Quantity"].ToString()),
                                    row["UnitID"].ToString(),
                                    Convert.ToDouble(row["Rate"].ToString()),
                                    Convert.ToDouble(row["Amount"].ToString()),
                                    Convert.ToDouble(row["GSTSlab"].ToString()),
                                    Convert.ToDouble(row["GSTAmount"].ToString()),
                                    row["ItemType"].ToString());
                }
            }

            Double sum = 0; string sum2;
            Double gstsum = 0; string gstsum2;
            List<QTransaction> itmlist = new List<QTransaction>();
            foreach (DataRow row in STrans.Rows)
            {
                {
                    sum = sum + Convert.ToDouble(row["Amount"].ToString());
                    sum2 = TextLib.IndianRuppes(sum);
                    gstsum = gstsum + Convert.ToDouble(row["GSTAmount"].ToString());
                    gstsum2 = TextLib.IndianRuppes(gstsum);
                    var trsum = sum + gstsum;
                    var trsum2 = TextLib.IndianRuppes(trsum);
                    itmlist.Add(new QTransaction(Convert.ToInt32(row["SerNo"].ToString()),
                                                 Convert.ToInt32(row["ItemID"].ToString()),
                                                 row["ItemName"].ToString(),
                                                 Convert.ToDouble(row["Quantity"].ToString()),
                                                 DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + row["Unit"].ToString() + ""),
                                                 TextLib.IndianRuppes(row["Rate"].ToString()),
                                                 TextLib.IndianRuppes(row["Amount"].ToString()),
                                                 Convert.ToDouble(row["GSTSlab"].ToString()),
                                                 TextLib.IndianRuppes(row["GSTAmount"].ToString()),
                                                 sum2,
                                                 gstsum2,
                                                 trsum2));
                }
            }
            return Json(itmlist, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns the session lines as they stand, with running totals, and leaves the table
        /// unchanged.
        /// </summary>
        public JsonResult LoadTransLocalData()
        {
            DataTable STrans = Session["STrans"] as DataTable;
            Double sum = 0;
            Double gstsum = 0; string sum2, gstsum2;
            List<QTransaction> itmlist = new List<QTransaction>();
            foreach (DataRow row in STrans.Rows)
            {
                {
                    sum = sum + Convert.ToDouble(row["Amount"].ToString());
                    sum2 = TextLib.IndianRuppes(sum);
                    gstsum = gstsum + Convert.ToDouble(row["GSTAmount"].ToString());
                    gstsum2 = TextLib.IndianRuppes(gstsum);
                    var trsum = sum + gstsum;
                    var trsum2 = TextLib.IndianRuppes(trsum);
                    itmlist.Add(new QTransaction(Convert.ToInt32(row["SerNo"].ToString()),
                                                 Convert.ToInt32(row["ItemID"].ToString()),
                                                 row["ItemName"].ToString(),
                                                 Convert.ToDouble(row["Quantity"].ToString()),
                                                 DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + row["Unit"].ToString() + ""),
                                                 TextLib.IndianRuppes(row["Rate"].ToString()),
                                                 TextLib.IndianRuppes(row["Amount"].ToString()),
                                                 Convert.ToDouble(row["GSTSlab"].ToString()),
                                                 TextLib.IndianRuppes(row["GSTAmount"].ToString()),
                                                 sum2,
                                                 gstsum2,
                                                 trsum2));
                }
            }
            return Json(itmlist, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Replaces all lines of sale id. It deletes the stored lines, saves, then inserts one
        /// record for each table row. An empty table leaves the sale with no lines.
        /// </summary>
        public void UpdateSaleTrans(int id, DataTable dt)
        {
            db.SalesTransModels.RemoveRange(db.SalesTransModels.Where(x => x.SalesID == id));
            db.SaveChanges();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    var STran = new SalesTransModel();
                    // As in the POST Create, the maximum is read again for each row, and each line
                    // is saved before the next read.
                    int maxID = db.SalesTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SalesTransID);
                    STran.SalesTransID = maxID + 1;
                    STran.SalesID = id;
                    STran.ProductSerNo = Convert.ToInt32(row["SerNo"].ToString());
                    STran.ProductID = Convert.ToInt32(row["ItemID"].ToString());
                    STran.Quantity = Convert.ToDouble(row["Quantity"].ToString());
                    STran.UnitID = Convert.ToInt32(row["Unit"].ToString());
                    STran.Rate = Convert.ToDouble(row["Rate"].ToString());
                    STran.Amount = Convert.ToDouble(row["Amount"].ToString());
                    STran.GSTSlab = Convert.ToDouble(row["GSTSlab"].ToString());
                    STran.GSTAmount = Convert.ToDouble(row["GSTAmount"].ToString());
                    STran.ItemType = row["ItemType"].ToString();
                    db.SalesTransModels.Add(STran);
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Builds the next invoice number as Inv/prefix/n, where prefix is the company's
        /// InvoicePrefix. A prefix of ABC with a maximum of 41 gives Inv/ABC/42.
        /// </summary>
        public JsonResult GetSaleNo(int CompID)
        {
            string invoicePrefix = DataLib.GetCellItems("Select InvoicePrefix from CompanyModels where CompanyID = " + CompID.ToString() + "");
            // n is the highest SalesID among this company's sales plus one, or 1 if it has none.
            // Because SalesID is numbered across all companies, a company whose sales have IDs 3
            // and 9 gets 10.
            int Maxbill = db.SalesModels.Where(x => x.CompanyID == CompID).DefaultIfEmpty().Max(x => x == null ? 0 : x.SalesID);
            Maxbill++;
            var serialNo = "Inv/" + invoicePrefix + "/" + Maxbill.ToString();
            return Json(serialNo, JsonRequestBehavior.AllowGet);
        }
        public ActionResult PrintPreview(int id)
        {
            // The URL joins the scheme, host and port of the current request with /Sale/Print/ and
            // the ID.
            string url = this.HttpContext.Request.Url.GetLeftPart(UriPartial.Authority) + "/Sale/Print/" + id.ToString();
            // The HTML is written to the fixed file temp.html and converted to Temp.pdf, so each
            // preview overwrites the previous output.
            TextLib.CSHTMLtoHTML(url, Server.MapPath("~/UploadFiles/temp.html"));
            TextLib.HTMLtoPDF(Server.MapPath("~/UploadFiles/temp.html"), Server.MapPath("~/UploadFiles/Temp.pdf"));
            // TempData carries the OpenPDF script across the redirect, so it reaches the next
            // request, Index.
            TempData["OpenPDFfile"] = string.Format("OpenPDF();");
            return RedirectToAction("Index");
        }
        public ActionResult Print(int id)
        {
            ViewData["id"] = id;
            return View();
        }
        public ActionResult ThermalPrintPreview(int id)
        {
            string url = this.HttpContext.Request.Url.GetLeftPart(UriPartial.Authority) + "/Sale/ThermalPrint/" + id.ToString();
            TextLib.CSHTMLtoHTML(url, Server.MapPath("~/UploadFiles/temp.html"));
            // This follows the same steps as PrintPreview but renders ThermalPrint and converts it
            // with the thermal-printer variant.
            TextLib.HTMLtoPDFThermalPrinter(Server.MapPath("~/UploadFiles/temp.html"), Server.MapPath("~/UploadFiles/Temp.pdf"));
            TempData["OpenPDFfile"] = string.Format("OpenPDF();");
            return RedirectToAction("Index");
        }
        public ActionResult ThermalPrint(int id)
        {
            ViewData["id"] = id;
            return View();
        }
        public ActionResult MiniPrintPreview(int id)
        {
            string url = this.HttpContext.Request.Url.GetLeftPart(UriPartial.Authority) + "/Sale/MiniPrint/" + id.ToString();
            TextLib.CSHTMLtoHTML(url, Server.MapPath("~/UploadFiles/temp.html"));
            // MiniPrint is converted with the same HTMLtoPDF call that PrintPreview uses.
            TextLib.HTMLtoPDF(Server.MapPath("~/UploadFiles/temp.html"), Server.MapPath("~/UploadFiles/Temp.pdf"));
            TempData["OpenPDFfile"] = string.Format("OpenPDF();");
            return RedirectToAction("Index");
        }
        public ActionResult MiniPrint(int id)
        {
            ViewData["id"] = id;
            return View();
        }
        [FilterConfig.CheckLoginStatus]
        public ActionResult Confirm(int id)
        {
            // SingleOrDefault gives null when no sale matches and throws when more than one does.
            // The next line reads CustomerID from the result.
            var data = db.SalesModels.Where(x => x.SalesID == id).SingleOrDefault();
            var cust = db.CustomerModels.Where(x=>x.CustomerID==data.CustomerID).SingleOrDefault();
            // The message goes to the Mobile number on the sale's customer record and quotes the
            // sale's SerialNo.
            TextLib.SendSMS(cust.Mobile, "We have reciept your order, Order No: " + data.SerialNo, "English");
            return RedirectToAction("Index");
        }
    }
}
