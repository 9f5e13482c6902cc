/*
 * Takes a logged-in customer's cart from session through Instamojo checkout and turns a completed
 * payment into a sale. Initiate prefills the payer form from the customer record and the session
 * amount. CreateOrder saves a pending order header and its lines from the session cart, asks
 * Instamojo for a payment request and redirects the browser to its URL, sending the generated
 * order number as the transaction id. Complete, the gateway's redirect target, finds the order by
 * that transaction id and, when the gateway reports it completed, copies it into sale, sale-line
 * and payment rows and texts customer and company. Every new row gets its key as the table's
 * current maximum plus one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using InstamojoAPI;
using System.Data;
using Evtetor.Models;

namespace Evtetor.Controllers
{
        public class InstamojoController : Controller
        {



        /// <summary>
        /// These credentials and the two Instamojo URLs go to getApi in both CreateOrder and
        /// Complete, so a change here affects order creation and status lookup alike.
        /// </summary>
        private const String instamojoClientId = "YOUR_INSTAMOJO_CLIENT_ID";
        private const String instamojoSecretId = "YOUR_INSTAMOJO_CLIENT_SECRET";
        private const String auth_endpoint = "https://www.instamojo.com/oauth2/token/";
        private const String endpoint = "https://api.instamojo.com/v2/";

        /// <summary>
        /// One context per controller instance, shared by every query and save within an action.
        /// </summary>
        public dbContext db = new dbContext();

        /// <summary>
        /// Session["CustomerID"] must hold an int and Session["Amount"] a double; if either is
        /// absent, the unboxing cast throws.
        /// </summary>
        public ActionResult Initiate()
        {

            int id = (int)Session["CustomerID"];
            Double Amt = (double)Session["Amount"];
            // Math.Round with no mode rounds halves to even, so 250.5 becomes 250 and 251.5
            // becomes 252; CreateOrder rounds the session amount the same way, so the shown and
            // charged amounts agree.
            Amt = Math.Round(Amt, 0);

            // The id must match exactly one customer: none leaves customer null for the reads
            // below, and more than one makes SingleOrDefault throw.
            CustomerModel customer = db.CustomerModels.Where(x => x.CustomerID == id).SingleOrDefault();

                // CreateOrder receives this form's posted name, email and number, but takes the
                // amount from session again.
                var instamojoPayment = new PaymentInitiateModel
                {
                    
                    Name = customer.CustomerName,
                    Address = customer.Address,
                    Email = customer.Email,
                    ContactNumber = customer.Mobile,
                    Amount = Amt
                };
                return View(instamojoPayment);
            

        }


        /// <summary>
        /// The order is stored before the gateway is contacted, so the header and its lines stay in
        /// the tables with status "T" even when the request fails and the action ends on Failed.
        /// </summary>
        [HttpPost]
            public ActionResult CreateOrder(PaymentInitiateModel paymentData)
            {

            // Random.Next excludes its upper bound, so numbers are eight digits, 10000000 to
            // 99999999; the loop redraws until no stored order uses the number, because Complete
            // finds the order by it.
            Random generator = new Random();
            String OrderNo = generator.Next(10000000, 100000000).ToString();
            while (db.TOrderModels.Any(x => x.OrderNo == OrderNo)) OrderNo = generator.Next(10000000, 100000000).ToString();
            String ErrorMessage = "No Error";
            int User_Id = (int)Session["CustomerID"];

            TOrderModel tOrder = new TOrderModel();
            // DefaultIfEmpty yields one null for an empty table, which the lambda maps to 0, so
            // the first order gets id 1; with ids up to 5 stored, the new one is 6.
            int maxInvoice = db.TOrderModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.TOrderID);
            tOrder.TOrderID = maxInvoice + 1;
            // Kept so each line below points back at this header.
            int Invoice = tOrder.TOrderID;
            tOrder.CustomerID = User_Id;
            tOrder.OrderNo = OrderNo;
            tOrder.Status = "T";
            db.TOrderModels.Add(tOrder);
            // Saved before any line is added, so the header row exists before lines that reference
            // its id.
            db.SaveChanges();


            // The as cast gives null when session holds no DataTable under this key; the cart
            // table must be present with the columns read below.
            DataTable SaleTrans = Session["ShopTrans"] as DataTable;

            if (SaleTrans.Rows.Count > 0)
            {
                foreach (DataRow dr in SaleTrans.Rows)
                {


                    TOrderTransModel SalesTrans = new TOrderTransModel();
                    // The maximum is re-read for each row and the row saved at once; the query
                    // reads the database, so without the per-row SaveChanges the previous unsaved
                    // line would be invisible and two lines would get the same id.
                    int MaxID2 = db.TOrderTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.TOrderTransID);
                    SalesTrans.TOrderTransID = MaxID2 + 1;
                    SalesTrans.TOrderID = Invoice;

                    
                    // Cart columns are renamed on the way in: SerNo to ProductSerNo, ItemID to
                    // ProductID, Unit to UnitID; each cell is converted from its string form, so a
                    // cell holding 2.5 gives Quantity 2.5.
                    SalesTrans.ProductSerNo = Convert.ToInt32(dr["SerNo"].ToString());
                    SalesTrans.ProductID = Convert.ToInt32(dr["ItemID"].ToString());
                    SalesTrans.Quantity = Convert.ToDouble(dr["Quantity"].ToString());
                    SalesTrans.UnitID = Convert.ToInt32(dr["Unit"].ToString());
                    SalesTrans.Rate = Convert.ToDouble(dr["Rate"].ToString());
                    SalesTrans.Amount = Convert.ToDouble(dr["Amount"].ToString());
                    SalesTrans.GSTSlab = Convert.ToDouble(dr["GSTSlab"].ToString());
                    SalesTrans.GSTAmount = Convert.ToDouble(dr["GSTAmount"].ToString());
                    SalesTrans.DeliveryCharge = Convert.ToDouble(dr["DeliveryCharge"].ToString());

                    db.TOrderTransModels.Add(SalesTrans);
                    db.SaveChanges();

                }
            }


            // Client built from the class constants; Complete builds it the same way.
            Instamojo api = InstamojoImplementation.getApi(instamojoClientId, instamojoSecretId, endpoint, auth_endpoint);

                PaymentOrder order = new PaymentOrder();
                order.name = paymentData.Name;
                order.email = paymentData.Email;
                order.phone = paymentData.ContactNumber;
                // The charged amount is the session value rounded as in Initiate, not the posted
                // form amount.
                order.amount = Math.Round((double)Session["Amount"], 0);
                // The order number travels as the gateway transaction id and returns to Complete
                // as transaction_id, where it locates the saved order.
                order.transaction_id = OrderNo;
                // The gateway sends the payer back to Complete under this site's root.
                order.redirect_url = TextLib.GetCurrentWebsiteRoot() + "/Instamojo/Complete";

                // When validate() returns true the invalid flags set the message; they are tested
                // in sequence and a later one overwrites an earlier one, so with both email and
                // phone flagged the message is "Invalid Mobile". Otherwise the request is sent.
                if (order.validate())
                {
                   
                    if (order.emailInvalid) ErrorMessage = "Invalid Email";
                    if (order.nameInvalid) ErrorMessage = "Invalid Name";
                    if (order.phoneInvalid) ErrorMessage = "Invalid Mobile";
                    if (order.amountInvalid) ErrorMessage = "Invalid Amount";
                    if (order.currencyInvalid) ErrorMessage = "Invalid Currency";
                    if (order.transactionIdInvalid) ErrorMessage = "Invalid Transaction ID";
                    if (order.redirectUrlInvalid) ErrorMessage = "Invalid URL";
                    if (order.webhookUrlInvalid) ErrorMessage = "Invalid Webbook";

                }
                else
                {
                    // Every caught exception only records its message, so control falls through to
                    // the session write and the Failed redirect.
                    try
                    {
                        CreatePaymentOrderResponse response = api.createNewPaymentRequest(order);
                        String orderId = response.order.id;
                        String paymentReqstUrl = response.payment_options.payment_url;
                        // On success the browser goes straight to the gateway's payment page and
                        // nothing below runs.
                        return this.Redirect(paymentReqstUrl);
                }
                    catch (ArgumentNullException e)
                    {

                        ErrorMessage = e.Message;
                    }
                    catch (WebException e)
                    {

                        ErrorMessage = e.Message;
                }
                    catch (IOException e)
                    {
                        ErrorMessage = e.Message;

                    }
                    catch (InvalidPaymentOrderException e)
                    {
                        Boolean webhookValid = e.IsWebhookValid();
                        Boolean currencyValid = e.IsCurrencyValid();
                        Boolean transactionIdValid = e.IsTransactionIDValid();
                        ErrorMessage = e.Message;
                    }
                    catch (ConnectionException e)
                    {

                        ErrorMessage = e.Message;
                    }
                    catch (BaseException e)
                    {

                        ErrorMessage = e.Message;
                    }

                    catch (Exception e)
                    {
                        ErrorMessage = e.Message;
                    }

                
                }

            // The message reaches the next request through session; "No Error" remains if nothing
            // set it.
            Session["ErrorMessage"] = ErrorMessage;
            return RedirectToAction("Failed");

            }

            /// <summary>
            /// Repeated visits add nothing: once a payment row exists for the order, the action
            /// goes straight to Success.
            /// </summary>
            [HttpGet]
            public ActionResult Complete()
            {
                // Request.Params merges query string, form, cookies and server variables;
                // payment_id is later stored as the gateway payment id and payment_status as the
                // payment's status text.
                String payment_request_id = Request.Params["payment_id"];
                String payment_status = Request.Params["payment_status"];
                String Order_id = Request.Params["id"];
                String transactionId = Request.Params["transaction_id"];


                Instamojo api = InstamojoImplementation.getApi(instamojoClientId, instamojoSecretId, endpoint, auth_endpoint);
                // The completed check below relies on this lookup by transaction id, not on the
                // payment_status parameter.
                PaymentOrderDetailsResponse payment = api.getPaymentOrderDetailsByTransactionId(transactionId);
                PaymentOrderDetailsResponse paymentOrder = api.getPaymentOrderDetails(Order_id);

                TOrderModel order = db.TOrderModels.Where(x => x.OrderNo.Equals(transactionId)).SingleOrDefault();
                // The payment row is the last one saved on the success path, so its presence means
                // the sale was already recorded.
                if (order != null && db.PaymentModels.Any(x => x.OrderID == order.OrderNo))
                {
                    return RedirectToAction("Success");
                }
                if (order == null) return RedirectToAction("Failed");
                CustomerModel customer = db.CustomerModels.Where(x => x.CustomerID == order.CustomerID).SingleOrDefault();
            // Company 1 supplies the mobile number for the merchant messages.
            CompanyModel company = db.CompanyModels.Where(x => x.CompanyID == 1).SingleOrDefault();

            // The gateway amount is quoted in the failure messages; the success path replaces it
            // with the computed sale total.
            String Amt = payment.amount.ToString();

            // Case-insensitive match on "completed"; any other status takes the failure path at
            // the end.
            if (payment.status.ToLower().Equals("completed"))
                {
                    SalesModel sale = new SalesModel();

                    int maxInvoice = db.SalesModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SalesID);
                    sale.SalesID = maxInvoice + 1;
                    int Invoice = sale.SalesID;
                    sale.SalesDate = DateTime.Today;



                    // The serial is the new sale id with a prefix, so id 42 gives "NPI-42".
                    sale.SerialNo = "NPI-" + Invoice.ToString();
                    sale.CustomerID = customer.CustomerID;

                    // Totals come from the stored order lines, not the gateway amount: lines with
                    // Amount 100 and 200, GST 18 and 36 and delivery 0 and 50 give 300 + 54 + 50 =
                    // 404.
                    sale.SaleValue = db.TOrderTransModels.Where(x => x.TOrderID == order.TOrderID).Sum(y => y.Amount);
                    sale.SaleGST = db.TOrderTransModels.Where(x => x.TOrderID == order.TOrderID).Sum(y => y.GSTAmount);
                    sale.DeliveryValue = db.TOrderTransModels.Where(x => x.TOrderID == order.TOrderID).Sum(y => y.DeliveryCharge);
                    sale.SaleTotal = sale.SaleValue + sale.SaleGST + sale.DeliveryValue;
                    sale.SaleMode = "Online";
                    sale.PaymentStatus = "Paid";
                    sale.DeliveryStatus = "No";

                    db.SalesModels.Add(sale);
                    db.SaveChanges();




                    List<TOrderTransModel> Trans = db.TOrderTransModels.Where(x => x.TOrderID == order.TOrderID).ToList();
                    // Columns are read below by the TOrderTransModel property names, hence
                    // ProductSerNo, ProductID and UnitID rather than the cart's SerNo, ItemID and
                    // Unit.
                    DataTable Trans1 = DataLib.LINQResultToDataTable(Trans);



                    if (Trans1.Rows.Count > 0)
                    {
                        foreach (DataRow dr in Trans1.Rows)
                        {


                            SalesTransModel SalesTrans = new SalesTransModel();
                            // Saved per row, as in CreateOrder, so each max-plus-one id stays
                            // distinct.
                            int MaxID2 = db.SalesTransModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.SalesTransID);
                            SalesTrans.SalesTransID = MaxID2 + 1;
                            SalesTrans.SalesID = Invoice;
                            SalesTrans.ProductSerNo = Convert.ToInt32(dr["ProductSerNo"].ToString());
                            SalesTrans.ProductID = Convert.ToInt32(dr["ProductID"].ToString());
                            SalesTrans.Quantity = Convert.ToDouble(dr["Quantity"].ToString());
                            SalesTrans.UnitID = Convert.ToInt32(dr["UnitID"].ToString());
                            SalesTrans.Rate = Convert.ToDouble(dr["Rate"].ToString());
                            SalesTrans.Amount = Convert.ToDouble(dr["Amount"].ToString());
                            SalesTrans.GSTSlab = Convert.ToDouble(dr["GSTSlab"].ToString());
                            SalesTrans.GSTAmount = Convert.ToDouble(dr["GSTAmount"].ToString());
                            SalesTrans.DeliveryCharge = Convert.ToDouble(dr["DeliveryCharge"].ToString());

                            db.SalesTransModels.Add(SalesTrans);
                            db.SaveChanges();

                        }
                    }


                    PaymentModel Payment = new PaymentModel();

                    int maxInvoice2 = db.PaymentModels.DefaultIfEmpty().Max(r => r == null ? 0 : r.PaymentID);

                    Payment.PaymentID = maxInvoice2 + 1;
                    Payment.PaymentMode = "Online";
                    Payment.RecieptDate = DateTime.Today;
                    // The payment records the computed total, and Amt switches to it so both
                    // success messages quote the same figure.
                    Payment.Amount = sale.SaleTotal;
                Amt = Payment.Amount.ToString();

                Payment.GetwayPaymentID = payment_request_id;
                    // The status text comes from the redirect parameter, while the decision above
                    // used the looked-up payment.
                    Payment.PaymentStatus = payment_status;
                    Payment.OrderID = order.OrderNo;
                    Payment.TransactionID = transactionId;
                    Payment.CustomerID = customer.CustomerID;
                    Payment.SaleID = Invoice;
                    Payment.yPaymentGetwayName = "Instamojo";

                    db.PaymentModels.Add(Payment);
                    // Saved last; this is the row the check at the top of the action looks for on
                    // a repeat visit.
                    db.SaveChanges();



                TextLib.SendSMS(customer.Mobile, "We have successfully received your payment Rs " + Amt, "English");
                TextLib.SendSMS(company.CompanyMobile, "You have reciept your order :" + sale.SerialNo + " Amount of " + Amt, "English");



                return RedirectToAction("Success");
                }



            // Reached for any status other than completed: both parties are texted and no sale
            // rows are written, leaving the order from CreateOrder in place.
            TextLib.SendSMS(customer.Mobile, "Payment failure failed, try again;", "English");
            TextLib.SendSMS(company.CompanyMobile, "Payment failure failed,"+ Amt + " of Cutomer :"+customer.CustomerName+" Mobile : "+customer.Mobile, "English");


            return RedirectToAction("Failed");



            }

        /// <summary>
        /// Plain view for the success redirects from Complete.
        /// </summary>
        [HttpGet]
        public ActionResult Success()
            {

            return View();

            }

            /// <summary>
            /// Target of every failure redirect; after CreateOrder, Session["ErrorMessage"] holds
            /// the reason.
            /// </summary>
            [HttpGet]
            public ActionResult Failed()
            {

            return View();
            }




    }
}
