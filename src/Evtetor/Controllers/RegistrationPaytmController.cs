/*
 * Runs the Paytm payment for a registration whose ID and amount must already be in the session.
 * Initiate fills a PaymentInitiateModel from the stored registration for display. CreateOrder
 * saves an order row under a fresh 8-digit order number, then writes a self-submitting form that
 * posts the signed parameters to the gateway. PaytmResponse takes the gateway's callback and
 * checks its checksum; on success it records a payment, marks the registration "Paid" and sends
 * two SMS messages. Test posts a signed JSON initiate request and returns the raw reply.
 */
using Evtetor.Models;
using Newtonsoft.Json;
using Paytm;
using paytm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace Evtetor.Controllers
{
    public class RegistrationPaytmController : Controller
    {
        // GET: RegistrationPaytm
        public dbContext db = new dbContext();
        /// <summary>
        /// These three fields are written by CreateOrder and read later in that same call.
        /// </summary>
        public string OrderID;
        public string RegistrationID;
        public string Amount;
        public ActionResult Initiate()
        {
            // Both session keys are required; if either is missing, the user is sent to
            // Home/Package.
            if (Session["RegistrationID"] == null || Session["Amount"] == null) return RedirectToAction("Package", "Home");
            // The (int) cast needs the session to hold a boxed int, while Amount goes through
            // ToString, so a number or a numeric string both parse.
            int regid = (int)Session["RegistrationID"];
            double amt = Convert.ToDouble(Session["Amount"].ToString());

            // SingleOrDefault throws if two registrations share the ID.
            var regis= db.RegistrationModels.Where(x => x.RegistrationID == regid).SingleOrDefault();

            // Amount comes from the session, not from the registration row.
            PaymentInitiateModel paymentModel= new PaymentInitiateModel
            {
                CustomerID = regis.RegistrationID.ToString(),
                Name = regis.CustomerName,
                Address = regis.Address,
                Email = regis.Email,
                ContactNumber = regis.Mobile,
                Amount = amt
            };
            

            return View(paymentModel);
        }
        [HttpPost]
        public ActionResult CreateOrder(PaymentInitiateModel paymentData)
        {
            if (Session["RegistrationID"] == null || Session["Amount"] == null) return RedirectToAction("Package", "Home");
            Random random = new Random();
            int randomNumber;
            // The upper bound of Next is exclusive, so values run from 10000000 to 99999999 and
            // always have eight digits.
            randomNumber = random.Next(10000000, 100000000); // Any 8 digit number
            OrderID = randomNumber.ToString();
            while (db.TRegistrationModels.Any(x => x.OrderNo == OrderID)) OrderID = random.Next(10000000, 100000000).ToString();
            RegistrationID = Session["RegistrationID"].ToString();
            Amount = Session["Amount"].ToString();
            TRegistrationModel tRegistrationModel = new TRegistrationModel();
            // Same maximum-plus-one rule as elsewhere: if the highest TOrderID is 41, the new row
            // gets 42.
            var intmax = db.TRegistrationModels.DefaultIfEmpty()
           .Max(r => r == null ? 0 : r.TOrderID);
            tRegistrationModel.TOrderID = intmax + 1;
            tRegistrationModel.RegistrationID = Convert.ToInt32(RegistrationID);
            tRegistrationModel.OrderNo = OrderID;
            tRegistrationModel.Amount = Convert.ToDouble(Amount);
            // The order is saved before the gateway is contacted, so it exists even if payment
            // never completes; PaytmResponse finds it later by OrderNo.
            tRegistrationModel.Status = "T";
            db.TRegistrationModels.Add(tRegistrationModel);
            db.SaveChanges();



            // This one dictionary is both signed and written out as hidden fields, so the checksum
            // covers exactly the values that are posted.
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            string MID = "YOUR_PAYTM_MID";
            string merchantKey = "YOUR_PAYTM_MERCHANT_KEY";
            string orderId = OrderID;
            string industryTypeId = "WEB";
            string ID = RegistrationID;
            string mobile = "9999999999";
            string email = "payments@example.com";
            string amount = Amount;
            string website = "DEFAULT";
            string MERC_UNQ_REF = "Retail";
            // The gateway posts its result back to PaytmResponse on this site.
            string callback = TextLib.GetCurrentWebsiteRoot() + "/RegistrationPaytm/PaytmResponse";

            parameters.Add("MID", MID);
            parameters.Add("CHANNEL_ID", industryTypeId);
            parameters.Add("WEBSITE", website);
            parameters.Add("CALLBACK_URL", callback);
            parameters.Add("CUST_ID", ID);
            parameters.Add("MOBILE_NO", mobile);
            parameters.Add("EMAIL", email);
            parameters.Add("ORDER_ID", orderId);
            parameters.Add("INDUSTRY_TYPE_ID", MERC_UNQ_REF);
            parameters.Add("TXN_AMOUNT", amount);
            // The gateway base address comes from the PaytmGateway app setting.
            String PAYTM_URL = System.Configuration.ConfigurationManager.AppSettings["PaytmGateway"] + "/order/process";


            try
            {
                // The checksum is computed over the parameters before CHECKSUMHASH is added as a
                // separate field, outside the dictionary.
                string checksum = CheckSum.generateCheckSum(merchantKey, parameters);
                string responseString = "<html>";
                responseString += "<head>";
                responseString += "<title>Merchant Checkout Page</title>";
                responseString += "</head>";
                responseString += "<body>";
                responseString += "<center><h1>Please do not refresh this page...</h1></center>";
                // The script at the end of the page submits this form, named f1, as soon as it
                // loads, sending the browser to the gateway.
                responseString += "<form method='post' action='" + PAYTM_URL + "' name='f1'>";
                foreach (string key in parameters.Keys)
                {
                    responseString += "<input type='hidden' name='" + key + "' value='" + parameters[key] + "'>";
                }
                responseString += "<input type='hidden' name='CHECKSUMHASH' value='" + checksum + "'>";
                responseString += "<script type='text/javascript'>";
                responseString += "document.f1.submit();";
                responseString += "</script>";
                responseString += "</form>";
                responseString += "</body>";
                responseString += "</html>";
                // The HTML goes straight into the response; the View() returned afterwards is
                // rendered into the same response.
                Response.Write(responseString);
            }
            catch (Exception ex)
            {
                // If signing throws, the page shows only the message and no form.
                Response.Write("Exception message: " + ex.Message.ToString());
            }

            return View();
        }
        public ActionResult PaytmResponse()
        {
            string merchantKey = "YOUR_PAYTM_MERCHANT_KEY";
            const string PAYTM_TXN_SUCCESS = "TXN_SUCCESS";
            const string PAYTM_TXN_PENDING = "PENDING";
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            string paytmChecksum = "";

            // Every posted field is trimmed and copied, so verification sees the same keys and
            // values the gateway signed.
            foreach (string key in Request.Form.Keys)
            {
                parameters.Add(key.Trim(), Request.Form[key].Trim());
            }

            // CHECKSUMHASH is removed before verifying because the signature covers only the other
            // fields; if it is absent, paytmChecksum stays empty.
            if (parameters.ContainsKey("CHECKSUMHASH"))
            {
                paytmChecksum = parameters["CHECKSUMHASH"];
                parameters.Remove("CHECKSUMHASH");
            }

            // A failed verification and any status other than TXN_SUCCESS both redirect to Failed.
            if (CheckSum.verifyCheckSum(merchantKey, parameters, paytmChecksum))
            {
                if (parameters["STATUS"] == PAYTM_TXN_SUCCESS)
                {
                    string orderno = parameters["ORDERID"];
                    // The gateway echoes ORDERID, which is the OrderNo created in CreateOrder.
                    var order = db.TRegistrationModels.Where(x => x.OrderNo.Equals(orderno)).SingleOrDefault();
                    var regis = db.RegistrationModels.Where(x => x.RegistrationID == order.RegistrationID).SingleOrDefault();

                    var setting = db.CompanyModels.Where(x => x.CompanyID == 1).SingleOrDefault();
                    string amount = "";

                    RegistrationPaymentModel payment = new RegistrationPaymentModel();
                    // The PaymentID follows the same rule: if the highest is 9, the new payment is
                    // 10.
                    var intmaxpay = db.RegistrationPaymentModels.DefaultIfEmpty()
           .Max(r => r == null ? 0 : r.PaymentID);
                    payment.PaymentID = intmaxpay + 1;
                    payment.PaymentMode = "Online";
                    payment.RecieptDate = DateTime.Today;
                    // The amount is taken from the stored order rather than from the callback
                    // fields.
                    payment.Amount = order.Amount;
                    amount = order.Amount.ToString();
                    payment.GetwayPaymentID = parameters["GATEWAYNAME"];
                    payment.PaymentStatus = parameters["STATUS"];
                    payment.OrderID = order.OrderNo;
                    payment.TransactionID = parameters["TXNID"];
                    payment.RegistrationID = order.RegistrationID;
                    db.RegistrationPaymentModels.Add(payment);
                    db.SaveChanges();


                    // A separate context loads the registration and sets PaymentStatus to "Paid";
                    // this step is skipped when no row matches.
                    using (var dc = new dbContext())
                    {
                        var Registration = dc.RegistrationModels.SingleOrDefault(b => b.RegistrationID == order.RegistrationID);
                        if (Registration != null)
                        {
                            Registration.PaymentStatus = "Paid";
                            dc.SaveChanges();
                        }
                    }
                    // The URL is built from the SMSGateway setting. The customer name goes through
                    // Uri.EscapeDataString, so spaces and symbols do not break the query string.
                    string message1 = System.Configuration.ConfigurationManager.AppSettings["SMSGateway"] + "/app/smsapi/index.php?key=YOUR_SMS_API_KEY&campaign=11609&routeid=7&type=text&contacts=" + regis.Mobile + "&senderid=MEDSMS&msg=Dear " + Uri.EscapeDataString(regis.CustomerName) + ", Thank You, You are successfully registered with Greenleaf Medicals Your registrationID is " + regis.ReferalCode + " For any query contact us https://www.greenleafmedicals.example/Home/Contact&template_id=1207162123568034775";

                    TextLib.SendSMS(message1);

                    // The amount text is order.Amount.ToString(), so a stored 500 appears as
                    // "500".
                    string message2 = System.Configuration.ConfigurationManager.AppSettings["SMSGateway"] + "/app/smsapi/index.php?key=YOUR_SMS_API_KEY&campaign=11609&routeid=7&type=text&contacts=" + regis.Mobile + "&senderid=MEDSMS&msg=" + Uri.EscapeDataString(regis.CustomerName) + ", Registered with us, Membership ID: " + regis.ReferalCode + " and receipt Amount Rs " + amount + " - Greenleaf Medicals.&template_id=1207162166301357609";
                    TextLib.SendSMS(message2);

                    // The redirect happens only after both SMS calls have returned.
                    return RedirectToAction("Success");
                }
                else
                {
                    return RedirectToAction("Failed");
                }
            }
            else
            {
                return RedirectToAction("Failed");
            }

        }
         public ActionResult Success()
        {
            return View();
        }
        [HttpGet]
        public ActionResult Failed()
        {
            return View();
        }

        /// <summary>
        /// Builds a JSON initiate-transaction request and returns whatever text the gateway sends
        /// back.
        /// </summary>
        public JsonResult Test()
        {
            Random random = new Random();
            int randomNumber;
            randomNumber = random.Next(10000000, 100000000); // Any 8 digit number
            string oid = randomNumber.ToString();

               string amount = "65.00";

            string userId = "3";

            Dictionary<string, object> paytmParams = new Dictionary<string, object>();
            Dictionary<string, string> head = new Dictionary<string, string>();
            Dictionary<string, object> body = new Dictionary<string, object>();

            Dictionary<string, string> txnAmount = new Dictionary<string, string>();
            txnAmount.Add("value", amount);
            txnAmount.Add("currency", "INR");

            Dictionary<string, string> userInfo = new Dictionary<string, string>();
            userInfo.Add("custId", userId);

            paytmParams.Add("requestType", "Payment");
            paytmParams.Add("mid", "YOUR_PAYTM_STAGING_MID");
            paytmParams.Add("websiteName", "WEBSTAGING");
            paytmParams.Add("orderId", oid);
            paytmParams.Add("txnAmount", txnAmount);
            paytmParams.Add("userInfo", userInfo);
            paytmParams.Add("callbackUrl", "https://merchant.com/callback");

            // The signature covers the serialized paytmParams. The same dictionary is serialized
            // again inside body, with the same key order, so the signed text matches what is sent.
            string checksum = Paytm.Checksum.generateSignature(JsonConvert.SerializeObject(paytmParams), "YOUR_PAYTM_STAGING_MERCHANT_KEY");

            head.Add("signature", checksum);

            body.Add("body", paytmParams);
            body.Add("head", head);

            string post_data = JsonConvert.SerializeObject(body);

            // The query string repeats the mid and the new orderId.
            string url = System.Configuration.ConfigurationManager.AppSettings["PaytmGateway"] + "/theia/api/v1/initiateTransaction?mid=YOUR_PAYTM_STAGING_MID" + "&orderId=" + oid;

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json";
            webRequest.ContentLength = post_data.Length;

            using (StreamWriter requestWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                requestWriter.Write(post_data);
            }

            string responseData = string.Empty;

            // GetResponse throws a WebException when the gateway returns an error status.
            using (StreamReader responseReader = new StreamReader(webRequest.GetResponse().GetResponseStream()))
            {
                responseData = responseReader.ReadToEnd();

                Console.WriteLine(responseData);
            }
            // The reply is returned as one JSON string value, and AllowGet lets this action answer
            // GET requests.
            return Json(responseData, JsonRequestBehavior.AllowGet);

        }
    }
}
