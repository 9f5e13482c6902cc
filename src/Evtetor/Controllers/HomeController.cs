/*
 * Runs the storefront of an ASP.NET MVC site. Each Index call logs a visitor row and returns four
 * products for the home page. A shopping cart is kept per session as a DataTable in
 * Session["ShopTrans"]. Index creates the cart the first time a session has no "Application" key,
 * and the cart actions call Index themselves when the table is missing. Checkout goes from the
 * DeliveryDetails GET, through CustomerLogin or CustomerSignUp, to the DeliveryDetails POST, which
 * puts the total in Session["Amount"] and redirects to a payment controller. New row IDs here are
 * the table's current maximum plus one.
 */
using Evtetor.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Evtetor.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Set only by Index when it builds a new cart. Every other action reads the cart from
        /// Session["ShopTrans"] into a local of the same name, so this field is not the cart they
        /// change.
        /// </summary>
        public DataTable ShopTrans;
        /// <summary>
        /// One context per controller instance, shared by the actions. The visitor insert and the
        /// home-page query in Index open their own contexts instead.
        /// </summary>
        public dbContext db = new dbContext();

        /// <summary>
        /// Index3, About, Test and the other parameterless page actions below only render their
        /// view, with no model.
        /// </summary>
        public ActionResult Index3()
        {
            return View();
        }


        public ActionResult Index()
        {
            //Insert Visiter ID
            VisiterModel visiter = new VisiterModel();
            // DefaultIfEmpty yields a single null row when the table is empty, and the conditional
            // maps that to 0, so the first visitor gets ID 1. With existing IDs 3 and 7, the new
            // visitor gets 8.
            int maxid = (from r in db.VisiterModels.DefaultIfEmpty() select r == null ? 0 : r.VisiterID).Max();
            visiter.VisiterID = maxid + 1;
            Session["VisiterID"] = visiter.VisiterID;
            // SessionID holds the visitor number just stored in Session["VisiterID"], not the
            // ASP.NET session identifier.
            visiter.SessionID = Session["VisiterID"].ToString();
            visiter.VisitDate = TextLib.SetDateDDMMYYYY(DateTime.Today.ToString("dd-MM-yyyy"));
            // Start and end times are read one after the other, so Duration is at or near zero
            // when the row is inserted.
            visiter.StartTime = DateTime.Now.TimeOfDay;
            visiter.EndTime = DateTime.Now.TimeOfDay;
            visiter.Duration = visiter.EndTime - visiter.StartTime;
            visiter.DeviceName = TextLib.GetDeviceType();
            visiter.ComputerIP = TextLib.GetIPAddress();
            visiter.ComputerName = TextLib.GetMachineName(visiter.ComputerIP);
            visiter.Location = "Indore";
            visiter.IsRead = false;
            using (dbContext dc = new dbContext())
            {
                dc.VisiterModels.Add(visiter);
                dc.SaveChanges();
            }


            //Get Caution
            Basic.RunningMessage = db.CautionModels.Where(x => x.CautionID == 1).Select(y => y.CautionMessage).SingleOrDefault();

            // The "Application" flag marks that ShopTrans and ItemCount already exist for this
            // session, so a later Index call keeps the cart. The visitor row above is still added
            // on every call.
            if (Session["Application"] == null)
            {

                ShopTrans = new DataTable();
                // Column order matters, because AddShopTransData adds rows by position in this
                // order. Unit holds a unit ID that ShoppingChart later turns into a name. Amount
                // is quantity times rate, and GSTAmount is the tax on Amount.
                ShopTrans.Columns.AddRange(new DataColumn[] { new DataColumn("SerNo", typeof(int)),
                    new DataColumn("ItemID", typeof(int)),new DataColumn("ItemName", typeof(string)),new DataColumn("ItemShortDescription", typeof(string)),
                     new DataColumn("ItemPicture", typeof(string)),
                    new DataColumn("Quantity",typeof(double)),new DataColumn("Unit",typeof(string)),new DataColumn("Rate",typeof(double)),new DataColumn("Amount",typeof(double)),
                    new DataColumn("GSTSlab",typeof(double)),new DataColumn("GSTAmount",typeof(double)),new DataColumn("DeliveryCharge",typeof(double))});
                Session.Add("ShopTrans", ShopTrans);
                Session.Add("ItemCount", 0);
                Session.Add("Application", "Start");


            }
            DataTable dt = new DataTable();
            // This local context shadows the db field inside the using block.
            using (dbContext db = new dbContext())
            {


                // With no ordering, Take(4) returns whichever four arrangement rows the database
                // yields first. Each is joined to its product to give the home-page tiles.
                var q = (from t1 in db.ProductArrangeModels.Take(4)
                         join t2 in db.ProductModels on t1.ProductID equals t2.ProductID
                         select new
                         {
                             t2.ProductID,
                             t2.Picture,
                             t2.ProductName,
                             t2.IsNew,
                             t2.IsSeal,
                             t2.View,
                             t2.Like,
                             t2.DisLike,
                             t2.Rating,
                             t2.Rate,
                             t2.MRP
                         });

                // The anonymous projection becomes a DataTable, which is the model for the Index
                // view.
                dt = DataLib.LINQResultToDataTable(q);
            }
            return View(dt);
        }

        public ActionResult About()
        {
            return View();
        }

        public ActionResult Test()
        {
            return View();
        }

        public ActionResult Shopping()
        {
            // Starts with every product. Either session filter below replaces the list.
            List<ProductModel> lst = db.ProductModels.ToList();
            // Each search key is read once and then removed, so the next visit shows all products
            // again. If both keys are set, the category filter replaces the text result.
            if (Session["SearchText"] != null)
            {
                string search = Session["SearchText"].ToString();
                // A product matches if the search text appears in its name, its full description
                // or its short description.
                lst = db.ProductModels.Where(p => p.ProductName.Contains(search) ||
                p.FullDescription.Contains(search) ||
                p.ShortDescription.Contains(search)).ToList();
                Session.Remove("SearchText");
            }
            if (Session["SearchCategory"] != null)
            {
                int catid = Convert.ToInt32(Session["SearchCategory"]);
                lst = db.ProductModels.Where(p => p.CategoryID ==catid).ToList();
                Session.Remove("SearchCategory");
            }
            return View(lst);

        }

        public ActionResult ProductDetails(int id)
        {
            // Gives null when no product has this ID, and the view then receives a null model.
            ProductModel item = db.ProductModels.Where(x => x.ProductID == id).FirstOrDefault();
            return View(item);
        }

        public ActionResult ShoppingChart()
        {
            // Index is called only for its side effects (it creates the cart and logs a visit).
            // Its view result is discarded.
            if (Session["ShopTrans"] == null) Index();
            DataTable ShopTrans = Session["ShopTrans"] as DataTable;
            double TotalShopAmount = 0;
            double TotalGSTAmount = 0;
            double TotalDeliverCharge = 0;


            List<ShopTransaction> ShopTransactionData = new List<ShopTransaction>();

            // The totals are running totals, so each ShopTransaction carries the sums up to and
            // including its own row, and the last row holds the cart totals. For amounts 100 and
            // 200, GST 5 and 10, and delivery 20 and 0, the second row has 300, 15, 20 and a total
            // of 335.
            foreach (DataRow dr in ShopTrans.Rows)
            {
                TotalShopAmount = TotalShopAmount + Convert.ToDouble(dr["Amount"].ToString());
                var INRTotal = TextLib.IndianRuppes(TotalShopAmount);
                TotalGSTAmount = TotalGSTAmount + Convert.ToDouble(dr["GSTAmount"].ToString());
                var INRTotalGST = TextLib.IndianRuppes(TotalGSTAmount);
                TotalDeliverCharge = TotalDeliverCharge + Convert.ToDouble(dr["DeliveryCharge"].ToString());
                var INRDelCharge = TextLib.IndianRuppes(TotalDeliverCharge);
                var TotalAmount = TotalShopAmount + TotalDeliverCharge + TotalGSTAmount;
                var INRTotalAmount = TextLib.IndianRuppes(TotalAmount);
                // The unit name is fetched with one query per row, using the stored unit ID. Money
                // values are formatted through TextLib.IndianRuppes.
                ShopTransactionData.Add(new ShopTransaction(Convert.ToInt32(dr["SerNo"].ToString()), Convert.ToInt32(dr["ItemID"].ToString()), dr["ItemName"].ToString(), dr["ItemShortDescription"].ToString(), dr["ItemPicture"].ToString(), Convert.ToDouble(dr["Quantity"].ToString()), DataLib.GetCellItems("Select UnitName From UnitModels Where UnitID =" + Convert.ToInt32(dr["Unit"].ToString())), TextLib.IndianRuppes(dr["Rate"].ToString()), TextLib.IndianRuppes(dr["Amount"].ToString()), Convert.ToDouble(dr["GSTSlab"].ToString()), TextLib.IndianRuppes(dr["GSTAmount"].ToString()), TextLib.IndianRuppes(dr["DeliveryCharge"].ToString()), INRTotal, INRTotalGST, INRTotalAmount, INRDelCharge));
            }

            return View(ShopTransactionData);
        }

        public ActionResult DeliveryDetails()
        {
            try
            {
                // A missing cLoginStatus makes ToString throw. The catch then takes the same
                // captcha-form path as a customer who is not logged in.
                if (Session["cLoginStatus"].ToString() == "Yes")
                {
                    int custid = Convert.ToInt32(Session["CustomerID"]);
                    CustomerModel cust = db.CustomerModels.Where(x => x.CustomerID == custid).FirstOrDefault();
                    return View(cust);
                }
                else
                {
                    // The captcha code is kept in session so that CustomerSignUp can compare the
                    // submitted code against it.
                    Session["CaptchaCode"] = TextLib.GetCaptcha();
                    TextLib.DrawCaptch(Session["CaptchaCode"].ToString());
                    return View();
                }
            }
            catch
            {
                Session["CaptchaCode"] = TextLib.GetCaptcha();
                TextLib.DrawCaptch(Session["CaptchaCode"].ToString());
                return View();
            }

        }


        [HttpPost]
        public ActionResult DeliveryDetails(CustomerModel c)
        {
            int newcustid = 0;
            // Convert.ToInt32 of a missing session value gives 0, so with no logged-in customer no
            // row is found and newcustid stays 0.
            int sessioncustid = Convert.ToInt32(Session["CustomerID"]);
            CustomerModel cust = db.CustomerModels.SingleOrDefault(x => x.CustomerID == sessioncustid);
            // Only the delivery fields of an existing customer are overwritten from the posted
            // model. Name and mobile come from the form, but the password is left unchanged.
            if (cust != null)
            {
                newcustid = sessioncustid;
                cust.CustomerName = c.CustomerName;
                cust.Address = c.Address;
                cust.Area = c.Area;
                cust.Pin = c.Pin;
                cust.City = c.City;
                cust.State = c.State;
                cust.AddressType = c.AddressType;
                cust.DeliveryTime = c.DeliveryTime;
                db.SaveChanges();

            }

            // The login check runs after the update above, so a session without cLoginStatus is
            // sent back to the login or sign-up form.
            if (Session["cLoginStatus"] == null)
            {
                Session["UnsignError"] = "Please login or sign in";
                return RedirectToAction("DeliveryDetails", "Home");
            }
            else
            {
                DataTable ShopTrans = Session["ShopTrans"] as DataTable;
                double TotalShopAmount = DataLib.DataTableColumnSumDouble(ShopTrans, "Amount");
                double TotalGSTAmount = DataLib.DataTableColumnSumDouble(ShopTrans, "GSTAmount");
                double TotalAmount = TotalShopAmount + TotalGSTAmount;
                double TotalDelivery = DataLib.DataTableColumnSumDouble(ShopTrans, "DeliveryCharge");
                // The final amount is goods plus GST plus delivery. For example, 900 + 45 + 50
                // gives 995.
                double FinalAmount = 0;
                if (TotalAmount < 1000)
                {
                    FinalAmount = (TotalShopAmount + TotalGSTAmount + TotalDelivery);
                }
                else
                {
                    FinalAmount = (TotalShopAmount + TotalGSTAmount + TotalDelivery);
                }

                // The session's CustomerID is overwritten with newcustid, which is 0 when no
                // customer row was found.
                Session["CustomerID"] = newcustid;
                // Here Amount is stored as a double, while GetPackage stores string values under
                // the same key.
                Session["Amount"] = FinalAmount;
                Session["LoginError"] = "";
                // Sends the buyer to the payment controller's Initiate action, which can read
                // CustomerID and Amount from session.
                return RedirectToAction("Initiate", "Instamojo");

            }

        }

        [HttpPost]
        public ActionResult CustomerLogin(FormCollection form)
        {
            string mobile = form["Mobile"];
            string password = form["Password"];
            // Takes the first customer with this mobile. The password is compared as a plain
            // string against the stored value.
            CustomerModel cust = db.CustomerModels.Where(x => x.Mobile == mobile).FirstOrDefault();
            if (cust == null || cust.Password != password)
            {
                Session["LoginError"] = "Wrong mobile or password";
                return RedirectToAction("DeliveryDetails", "Home");
            }
            // The "Yes" flag is what DeliveryDetails checks to show the delivery form instead of
            // the login form.
            Session["cLoginStatus"] = "Yes";
            Session["CustomerID"] = cust.CustomerID;
            return RedirectToAction("DeliveryDetails", "Home");
        }

        [HttpPost]
        public ActionResult CustomerSignUp(FormCollection form)
        {
            // The duplicate-mobile check runs before the captcha check, so a registered mobile
            // gets that message whatever captcha was entered.
            if (DataLib.IsDuplicate("CustomerModels", "Mobile", form["Mobile"]))
            {
                Session["LoginError"] = "This mobile is already registered, please sign in";
                return RedirectToAction("DeliveryDetails", "Home");
            }
            string code = form["CaptchaCode"];
            // This needs a captcha in session, set by the DeliveryDetails GET. Without one,
            // ToString throws.
            string currentcode = Session["CaptchaCode"].ToString();
            if (currentcode != code)
            {
                Session["LoginError"] = "Wrong captcha code";
                return RedirectToAction("DeliveryDetails", "Home");
            }
            CustomerModel cust = new CustomerModel();
            int maxid = (from r in db.CustomerModels.DefaultIfEmpty() select r == null ? 0 : r.CustomerID).Max();
            cust.CustomerID = maxid + 1;
            cust.CustomerName = form["CustomerName"];
            cust.Mobile = form["Mobile"];
            cust.Email = form["Email"];
            cust.Password = form["Password"];
            db.CustomerModels.Add(cust);
            db.SaveChanges();
            // A successful sign-up logs the customer in at once.
            Session["cLoginStatus"] = "Yes";
            Session["CustomerID"] = cust.CustomerID;
            return RedirectToAction("DeliveryDetails", "Home");
        }

        #region Registration

        public ActionResult Registration()
        {
            // Creates a fresh captcha and a reference code built from the next registration ID.
            // With a maximum ID of 41, the code is "GNPI-42".
            Session["CaptchaCode"] = TextLib.GetCaptcha();
            TextLib.DrawCaptch(Session["CaptchaCode"].ToString());
            int maxid = (from r in db.RegistrationModels.DefaultIfEmpty() select r == null ? 0 : r.RegistrationID).Max();
            maxid = maxid + 1;
            Session["RefCode"] = "GNPI-" + maxid;
            Session["Date"] = TextLib.GetDateDDMMYYYY(DateTime.Today.ToShortDateString());
            return View();
        }

        [HttpPost]
        public ActionResult Registration(FormCollection form)
        {
            // If the session has lost its captcha, a redirect to the GET action makes a new one.
            if (Session["CaptchaCode"] == null) return RedirectToAction("Registration");
            string code = form["CaptchaCode"];
            string currentcode = Session["CaptchaCode"].ToString();
            if (currentcode == code)
            {
                RegistrationModel regs = new RegistrationModel();
                // Each form field is read with ToString, which throws if the field is missing from
                // the post.
                regs.ReferalCode = form["RegistrationNo"].ToString();
                regs.RegistrationDate = TextLib.SetDateDDMMYYYY(form["Date"].ToString());
                regs.Mobile = form["Mobile"].ToString();
                // The password is stored as a Crypto.HashPassword hash, so it can only be checked
                // with Crypto.VerifyHashedPassword.
                regs.Password = System.Web.Helpers.Crypto.HashPassword(form["Password"].ToString());
                regs.Email = form["Email"].ToString();
                regs.CustomerName = form["CustomerName"].ToString();
                regs.Address = form["Address"].ToString();
                regs.City = form["City"].ToString();
                regs.State = form["State"].ToString();
                // The ID is worked out again at post time. If another registration was saved since
                // the GET, it differs from the reference code that was shown.
                int maxid = (from r in db.RegistrationModels.DefaultIfEmpty() select r == null ? 0 : r.RegistrationID).Max();
                regs.RegistrationID = maxid + 1;
                // The uploaded picture's name is based on the new ID, for example "RegCustomer42".
                regs.Picture = TextLib.UploadFilewithHTMLControl("FileUpload", "RegCustomer" + regs.RegistrationID.ToString());
                db.RegistrationModels.Add(regs);
                db.SaveChanges();
                Session["RegistrationID"] = regs.RegistrationID;

                // RegistrationID is left in session for the registration payment controller.
                return RedirectToAction("Initiate", "RegistrationPaytm");
            }
            // A wrong captcha renders the form again, keeping the same session captcha.
            return View();
        }


        #endregion

        #region Products Section

        public ActionResult Dealers()
        {
            List<DealerModel> lst = db.DealerModels.ToList();
            return View(lst);

        }
        #endregion

        public ActionResult Contact()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Contact(ContactModel c)
        {
            if (ModelState.IsValid == true)
            {
                bool dup = DataLib.IsDuplicate("ContactModels", "Mobile", c.Mobile);
                if (dup)
                {
                    // A mobile already in ContactModels returns the view with an error on the
                    // Mobile field. Only new mobiles are saved, with a max-plus-one EnquiryID.
                    ModelState.AddModelError("Mobile", "This number is already register with us !");
                    return View();
                }
                else
                {
                    int maxid = (from r in db.ContactModels.DefaultIfEmpty() select r == null ? 0 : r.EnquiryID).Max();
                    c.EnquiryID = maxid + 1;
                    db.ContactModels.Add(c);
                    db.SaveChanges();
                    return RedirectToAction("Thanks");
                }

            }

            return View();

        }

        #region Query Add

        [HttpPost]
        public ActionResult Query(FormCollection form)
        {
            // Saves the posted enquiry with no validation and no duplicate check. City and State
            // are fixed to "Unknown".
            ContactModel cont = new ContactModel();
            cont.CustomerName = form["customername"];
            cont.Mobile = form["mobile"];
            cont.Email = form["email"];
            cont.Message = form["query"];
            cont.Address = form["address"];
            cont.City = "Unknown";
            cont.State = "Unknown";
            cont.MessageDate = DateTime.Today;
            int maxid = (from r in db.ContactModels.DefaultIfEmpty() select r == null ? 0 : r.EnquiryID).Max();
            cont.EnquiryID = maxid + 1;
            db.ContactModels.Add(cont);
            db.SaveChanges();
            return RedirectToAction("Thanks");
        }
        #endregion

        public ActionResult Thanks()
        {
            return View();
        }

        public ActionResult Package()
        {
            return View();
        }

        public ActionResult GetPackage(string pack)
        {
            // Each known package puts its price in Session["Amount"] as a string: Silver 500, Gold
            // 1000, Diamond 1500. Any other or null value renders the GetPackage view.
            switch (pack)
            {
                case "Silver":
                    Session["Amount"] = "500";
                    return RedirectToAction("Registration", "Home");

                case "Gold":
                    Session["Amount"] = "1000";
                    return RedirectToAction("Registration", "Home");

                case "Diamond":
                    Session["Amount"] = "1500";
                    return RedirectToAction("Registration", "Home");
            }
            return View();
        }

        #region Shopping Function

        /// <summary>
        /// Adds one product line to the session cart and returns the new line count as a JSON
        /// string.
        /// </summary>
        public JsonResult AddShopTransData(int iID, double iQty)
        {
            //Get Setion data
            if (Session["ShopTrans"] == null) Index();
            DataTable ShopTrans = Session["ShopTrans"] as DataTable;
            //Get Item Data
            ProductModel item = db.ProductModels.Where(x => x.ProductID == iID).SingleOrDefault();
            // An unknown product adds nothing and returns the current count.
            if (item == null) return Json(ShopTrans.Rows.Count.ToString(), JsonRequestBehavior.AllowGet);
            int IUnitID = item.UnitID;
            int IGSTSlabID = item.GSTSlabID;
            string IItemName = item.ProductName;
            string IItemShortDescription = item.ShortDescription;
            string IItemPicture = item.Picture;
            double IDeliveryCharge = item.DeliveryCharge;
            GSTSlabModel gstslab = db.GSTSlabModels.Where(x => x.GSTSlabID == IGSTSlabID).SingleOrDefault();
            double dGST = Convert.ToDouble(gstslab.PercentValue);
            double dQuantity = iQty;
            // dRate is the line amount and goes into the Amount column, while item.Rate goes into
            // Rate. For quantity 2, rate 150 and GST 12, the line has Amount 300 and GSTAmount 36.
            double dRate = dQuantity * item.Rate;
            double dGSTAmount = (dRate * dGST) / 100;
            // SerNo is one more than the value TextLib.GetMaxDataTableColoumn returns for that
            // column. The values are positional and must follow the column order set in Index.
            ShopTrans.Rows.Add(TextLib.GetMaxDataTableColoumn(ShopTrans, "SerNo") + 1,
                iID, IItemName, IItemShortDescription, IItemPicture, dQuantity, IUnitID, item.Rate, dRate, dGST, dGSTAmount, IDeliveryCharge);

            int itemcount = ShopTrans.Rows.Count;
            // HttpSessionState.Add replaces the existing ItemCount value.
            Session.Add("ItemCount", itemcount);


            return Json(itemcount.ToString(), JsonRequestBehavior.AllowGet);
        }

        public ActionResult RemovSTransData(int id)
        {

            if (Session["ShopTrans"] == null) Index();
            DataTable ShopTrans = Session["ShopTrans"] as DataTable;

            // The loop runs backwards because Delete on a row added in this session removes it
            // from Rows at once, and a forward loop would skip the next row.
            for (int i = ShopTrans.Rows.Count - 1; i >= 0; i--)
            {

                DataRow dr = ShopTrans.Rows[i];

                // Rows are matched by SerNo, compared as text with the given id.
                if (dr["SerNo"].ToString().Equals(id.ToString()))
                {
                    dr.Delete();
                }
            }
            // AcceptChanges removes rows that Delete only marked as deleted, so the count below
            // leaves them out.
            ShopTrans.AcceptChanges();

            int itemcount = ShopTrans.Rows.Count;
            Session.Add("ItemCount", itemcount);

            return RedirectToAction("ShoppingChart", "Home");

        }

        /// <summary>
        /// Changes the quantity of the cart line whose SerNo equals iID. Amount and GST are
        /// recalculated from the stored rate and slab, and the delivery charge is left as it is.
        /// For rate 150, quantity 3 and GST 12, the line becomes 450 and 54.
        /// </summary>
        public JsonResult RefSTransData(int iID, double iQty)
        {
            try
            {

                // There is no Index fallback here. A missing cart throws, and the catch still
                // returns "OK", so the caller cannot tell that nothing changed.
                DataTable ShopTrans = Session["ShopTrans"] as DataTable;

                for (int i = ShopTrans.Rows.Count - 1; i >= 0; i--)
                {

                    DataRow dr = ShopTrans.Rows[i];

                    if (dr["SerNo"].ToString().Equals(iID.ToString()))
                    {
                        double irate = Convert.ToDouble(dr["Rate"].ToString());
                        double iamount = iQty * irate;
                        dr["Quantity"] = iQty;
                        dr["Amount"] = iamount;
                        dr["GSTAmount"] = (iamount * Convert.ToDouble(dr["GSTSlab"].ToString())) / 100;
                    }
                }
                ShopTrans.AcceptChanges();


                return Json("OK", JsonRequestBehavior.AllowGet);
            }
            catch
            {
                return Json("OK", JsonRequestBehavior.AllowGet);
            }

        }

        #endregion


        #region Search By Function
        /// <summary>
        /// Stores the search text only. Shopping applies it on its next request and then removes
        /// it.
        /// </summary>
        public JsonResult SeachProduct(string SearchValue)
        {
            Session["SearchText"] = SearchValue;
            return Json("ok", JsonRequestBehavior.AllowGet);
        }

        public JsonResult SeachProductByCategory(int CatID)
        {
            
            // Stores the category ID for Shopping to filter on once.
            Session["SearchCategory"] =CatID;
            return Json("ok", JsonRequestBehavior.AllowGet);
        }

        #endregion

        #region Static Policies

        public ActionResult ShippingDeliveryPolicy()
        {
            return View();
        }

        public ActionResult DisclaimerPolicy()
        {
            return View();
        }
        
        public ActionResult PrivacyPolicy()
        {
            return View();
        }

        public ActionResult RefundPolicy()
        {
            return View();
        }
        #endregion

        #region Health Card and Distributors Part

        public ActionResult HealthCard()
        {
            return View();
        }

        public ActionResult TestPage()
        {
            return View();
        }


        #endregion


	}
}
