// Stand-in for the Instamojo payment library (no package of it is served here). It is not the payment
// service: it keeps each payment request as a JSON file in the folder that the appSetting
// "InstamojoStore" names, and its payment URL sends the buyer straight back to the redirect URL as a
// buyer who left without paying. Nothing in it marks an order paid.
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace InstamojoAPI
{
    public class BaseException : Exception
    {
        public BaseException(string message) : base(message) { }
    }

    public class ConnectionException : BaseException
    {
        public ConnectionException(string message) : base(message) { }
    }

    public class InvalidPaymentOrderException : BaseException
    {
        public InvalidPaymentOrderException(string message) : base(message) { }
        public bool IsWebhookValid() { return true; }
        public bool IsCurrencyValid() { return true; }
        public bool IsTransactionIDValid() { return true; }
    }

    public class PaymentOrder
    {
        public string name { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public double amount { get; set; }
        public string currency { get; set; } = "INR";
        public string transaction_id { get; set; }
        public string redirect_url { get; set; }
        public string webhook_url { get; set; }

        public bool nameInvalid, emailInvalid, phoneInvalid, amountInvalid, currencyInvalid, transactionIdInvalid, redirectUrlInvalid, webhookUrlInvalid;

        // True when a field is invalid; the flags tell which.
        public bool validate()
        {
            nameInvalid = string.IsNullOrWhiteSpace(name);
            emailInvalid = string.IsNullOrWhiteSpace(email) || !email.Contains("@");
            phoneInvalid = string.IsNullOrWhiteSpace(phone);
            amountInvalid = amount <= 0;
            currencyInvalid = currency != "INR";
            transactionIdInvalid = string.IsNullOrWhiteSpace(transaction_id);
            Uri uri;
            redirectUrlInvalid = !Uri.TryCreate(redirect_url, UriKind.Absolute, out uri);
            webhookUrlInvalid = webhook_url != null && !Uri.TryCreate(webhook_url, UriKind.Absolute, out uri);
            return nameInvalid || emailInvalid || phoneInvalid || amountInvalid || currencyInvalid || transactionIdInvalid || redirectUrlInvalid || webhookUrlInvalid;
        }
    }

    public class Order
    {
        public string id { get; set; }
        public string transaction_id { get; set; }
        public double amount { get; set; }
        public string status { get; set; }
        public string redirect_url { get; set; }
    }

    public class PaymentOptions
    {
        public string payment_url { get; set; }
    }

    public class CreatePaymentOrderResponse
    {
        public Order order { get; set; }
        public PaymentOptions payment_options { get; set; }
    }

    public class PaymentOrderDetailsResponse
    {
        public string id { get; set; }
        public string transaction_id { get; set; }
        public double amount { get; set; }
        public string status { get; set; }
    }

    public interface Instamojo
    {
        CreatePaymentOrderResponse createNewPaymentRequest(PaymentOrder order);
        PaymentOrderDetailsResponse getPaymentOrderDetails(string id);
        PaymentOrderDetailsResponse getPaymentOrderDetailsByTransactionId(string transactionId);
    }

    public class InstamojoImplementation : Instamojo
    {
        /// <summary>
        /// All four arguments are ignored here and no connection or sign-in takes place, unlike the
        /// Instamojo library, which uses the credentials and endpoints to reach the Instamojo API.
        /// </summary>
        public static Instamojo getApi(string clientId, string clientSecret, string endpoint, string authEndpoint)
        {
            return new InstamojoImplementation();
        }

        static string Store()
        {
            string folder = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["InstamojoStore"]);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public CreatePaymentOrderResponse createNewPaymentRequest(PaymentOrder order)
        {
            if (order.validate())
            {
                throw new InvalidPaymentOrderException("Invalid payment order");
            }
            Order stored = new Order { id = Guid.NewGuid().ToString("N"), transaction_id = order.transaction_id, amount = order.amount, status = "pending", redirect_url = order.redirect_url };
            // The file is named by transaction_id, so a second request with the same transaction
            // id overwrites the first, and getPaymentOrderDetailsByTransactionId can find it by
            // name alone.
            File.WriteAllText(Path.Combine(Store(), stored.transaction_id + ".json"), JsonConvert.SerializeObject(stored));
            string url = stored.redirect_url + (stored.redirect_url.Contains("?") ? "&" : "?") + "id=" + stored.id
                + "&transaction_id=" + Uri.EscapeDataString(stored.transaction_id) + "&payment_id=MOJO" + stored.id.Substring(0, 10) + "&payment_status=Failed";
            return new CreatePaymentOrderResponse { order = stored, payment_options = new PaymentOptions { payment_url = url } };
        }

        public PaymentOrderDetailsResponse getPaymentOrderDetailsByTransactionId(string transactionId)
        {
            string path = Path.Combine(Store(), transactionId + ".json");
            if (!File.Exists(path))
            {
                throw new BaseException("No payment order with transaction id " + transactionId);
            }
            return JsonConvert.DeserializeObject<PaymentOrderDetailsResponse>(File.ReadAllText(path));
        }

        public PaymentOrderDetailsResponse getPaymentOrderDetails(string id)
        {
            // The order is looked up by reading and deserializing each stored JSON file until its
            // id matches; the library asks the Instamojo service instead.
            foreach (string path in Directory.GetFiles(Store(), "*.json"))
            {
                PaymentOrderDetailsResponse details = JsonConvert.DeserializeObject<PaymentOrderDetailsResponse>(File.ReadAllText(path));
                if (details.id == id)
                {
                    return details;
                }
            }
            throw new BaseException("No payment order " + id);
        }
    }
}
