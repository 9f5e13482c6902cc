/*
 * Runs the customer checkout end to end. AtPayment seeds a product and a customer under one id,
 * fills the cart, signs in and posts delivery details. Pay then posts the resulting Initiate form
 * to /Instamojo/CreateOrder. The payment stub keeps each order as a JSON file named by the order
 * number, which StoredOrder locates, so a test can read the stored status or rewrite it before
 * coming back through /Instamojo/Complete. Results are checked in the database and in Site.SmsLog,
 * whose lines pair a mobile number and a message with a tab.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

// Jobs 6 and 7: customer sign-in and sign-up on Home/DeliveryDetails, then online payment of the cart
// through Instamojo (the stand-in answers unpaid). Products and customers 950-969 are this class's own.
public class CheckoutTests
{
    /// <summary>
    /// REPLACE INTO overwrites any row with the same CustomerID, so reruns against the same
    /// database start from the same customer and password.
    /// </summary>
    static void Customer(int id, string mobile) =>
        Site.Scalar("REPLACE INTO CustomerModels (CustomerID, CustomerName, Mobile, Email, Password) VALUES (@id, @name, @mobile, 'buyer@example.com', 'secret')",
            ("@id", id), ("@name", "Buyer " + id), ("@mobile", mobile));

    // A customer and a product of their own (delivery charge 25); the customer fills the cart, signs in and
    // posts delivery details. Answers the page that reached.
    static async Task<(Site Site, string Url, string Body)> AtPayment(int id, string mobile, double rate, int gstSlab, int qty)
    {
        // The product's id is the customer's id, rate and MRP are the same, the delivery charge is
        // 25, and the GST slab is chosen per test.
        Site.Scalar("REPLACE INTO ProductModels (ProductID, ProductName, CategoryID, BrandID, UnitID, GSTSlabID, Rate, MRPRate, DeliveryCharge, IsNew, IsSeal, `View`, `Like`, DisLike, Rating, Picture) VALUES (@id, @name, 1, 1, 3, @slab, @rate, @rate, 25, 0, 0, 0, 0, 0, 0, 'No')",
            ("@id", id), ("@name", "Checkout Item " + id), ("@slab", gstSlab), ("@rate", rate));
        Customer(id, mobile);
        var site = new Site();
        // The home page is visited before anything else, and the cart item is then added through
        // AddShopTransData in the same session.
        await site.Get("/Home/Index");
        await site.Get($"/Home/AddShopTransData?iID={id}&iQty={qty}");
        var (_, signedIn) = await site.Post("/Home/CustomerLogin", ("Mobile", mobile), ("Password", "secret"));
        // Signing in must lead to a page whose form posts to /Home/DeliveryDetails.
        Assert.Contains("action=\"/Home/DeliveryDetails\"", signedIn);
        var (url, body) = await site.Post("/Home/DeliveryDetails", ("CustomerName", "Buyer " + id), ("Address", "1 Test Street"), ("Area", "Palasia"),
            ("Pin", "452001"), ("City", "Indore"), ("State", "MP"), ("AddressType", "Home"), ("DeliveryTime", "Evening"));
        return (site, url, body);
    }

    // Posts the Initiate form as shown; answers the page reached and the order number stored for the customer.
    static async Task<(string Url, string OrderNo)> Pay(Site site, string initiatePage, int customerId, string amount = null)
    {
        // The pattern takes inputs whose name comes before their value. Only Amount is replaced,
        // and only when an amount is given, which imitates a field changed in the browser.
        var fields = Regex.Matches(initiatePage, "<input[^>]* name=\"([^\"]+)\"[^>]* value=\"([^\"]*)\"")
            .Select(m => (m.Groups[1].Value, m.Groups[1].Value == "Amount" && amount != null ? amount : WebUtility.HtmlDecode(m.Groups[2].Value))).ToArray();
        var (url, _) = await site.Post("/Instamojo/CreateOrder", fields);
        // The order number is read from the customer's newest order, taken as the highest
        // TOrderID.
        return (url, Site.Scalar("SELECT OrderNo FROM TOrderModels WHERE CustomerID = @c ORDER BY TOrderID DESC LIMIT 1", ("@c", customerId)).ToString());
    }

    /// <summary>
    /// The stub names each file by transaction id, so finding it under the order number requires
    /// the site to send the order number as the transaction id.
    /// </summary>
    static string StoredOrder(string orderNo) => Path.Combine(Site.RepoDir, "src/Evtetor/App_Data/Instamojo", orderNo + ".json");

    [Fact]
    public async Task SignedInCustomerFillsDeliveryDetailsAndReachesPaymentWithTheDeliveryChargeAdded()
    {
        var (_, url, body) = await AtPayment(950, "9500000950", 120, 2, 2);

        Assert.Equal("/Instamojo/Initiate", url);
        Assert.Contains("value=\"277\"", body); // 2 x 120 + 5% GST = 252, + 25 delivery
        // Posting delivery details also saves the address on the customer row.
        Assert.Equal("1 Test Street", Site.Scalar("SELECT Address FROM CustomerModels WHERE CustomerID = 950"));

        var stranger = new Site();
        await stranger.Get("/Home/Index");
        var (_, refused) = await stranger.Post("/Home/CustomerLogin", ("Mobile", "9500000950"), ("Password", "wrong"));
        Assert.Contains("Wrong mobile or password", refused);
        // A differently cased password is refused.
        Assert.Contains("Wrong mobile or password", (await stranger.Post("/Home/CustomerLogin", ("Mobile", "9500000950"), ("Password", "SECRET"))).Body);
        // Without a sign-in, posting delivery details leads back to the same page rather than on
        // to payment.
        var (next, _) = await stranger.Post("/Home/DeliveryDetails", ("CustomerName", "Stranger"));
        Assert.Equal("/Home/DeliveryDetails", next);
    }

    [Fact]
    public async Task SignUpShowsACaptchaAndRefusesAWrongCodeAndARegisteredMobile()
    {
        var site = new Site();
        await site.Get("/Home/Index");
        var (_, page) = await site.Get("/Home/DeliveryDetails");
        var captcha = await site.Http.GetByteArrayAsync(Regex.Match(page, "src=\"(/UploadFiles/Captcha[^\"]+)\"").Groups[1].Value);
        // A PNG file starts with a byte followed by the ASCII letters PNG, so bytes 1 to 3
        // identify the image.
        Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(captcha, 1, 3));

        // "WRONG" has an O, which no captcha holds.
        var (_, wrong) = await site.Post("/Home/CustomerSignUp", ("CustomerName", "New Buyer"), ("Mobile", "9500000951"), ("Email", "new@example.com"), ("Password", "pw"), ("CaptchaCode", "WRONG"));
        Assert.Contains("Wrong captcha code", wrong);
        Assert.Equal(0, Site.Count("SELECT COUNT(*) FROM CustomerModels WHERE Mobile = '9500000951'"));

        Customer(951, "9500000952");
        // The code is wrong here as well, yet the page must report the registered mobile, and no
        // second row with that mobile may appear.
        var (_, taken) = await site.Post("/Home/CustomerSignUp", ("CustomerName", "Again"), ("Mobile", "9500000952"), ("Email", "again@example.com"), ("Password", "pw"), ("CaptchaCode", "WRONG"));
        Assert.Contains("already registered", taken);
        Assert.Equal(1, Site.Count("SELECT COUNT(*) FROM CustomerModels WHERE Mobile = '9500000952'"));
    }

    [Fact]
    public async Task CreateOrderStoresTheOrderAndAnUnpaidOrderEndsOnFailed()
    {
        var (site, _, initiate) = await AtPayment(952, "9500000953", 120, 2, 1);

        // Amount is posted as 1, but the stored order below must carry 151, so the amount is not
        // taken from the form.
        var (url, orderNo) = await Pay(site, initiate, 952, "1"); // the amount field changed in the browser

        Assert.Equal("/Instamojo/Failed", url);
        // The order line records the product at rate times quantity, 120 x 1.
        Assert.Equal(1, Site.Count("SELECT COUNT(*) FROM TOrderTransModels t JOIN TOrderModels o ON o.TOrderID = t.TOrderID WHERE o.OrderNo = @o AND t.ProductID = 952 AND t.Amount = 120", ("@o", orderNo)));
        Assert.Contains("\"status\":\"pending\"", File.ReadAllText(StoredOrder(orderNo)));
        Assert.Contains("\"amount\":151.0,", File.ReadAllText(StoredOrder(orderNo))); // 120 + 5% GST + 25 delivery
        Assert.Equal(0, Site.Count("SELECT COUNT(*) FROM SalesModels WHERE CustomerID = 952"));
        // The failure message goes both to the buyer's mobile and to 9000000001 with the amount
        // and buyer details.
        Assert.Contains("9500000953\tPayment failure failed", Site.SmsLog());
        Assert.Contains("9000000001\tPayment failure failed,151 of Cutomer :Buyer 952 Mobile : 9500000953", Site.SmsLog());
    }

    [Fact]
    public async Task PaidOrderBecomesASaleWithItsLinesAndPayment()
    {
        var (site, _, initiate) = await AtPayment(953, "9500000954", 600, 3, 2);
        Assert.Contains("value=\"1369\"", initiate); // 2 x 600 + 12% GST + 25 delivery, as the sale records it
        var (_, orderNo) = await Pay(site, initiate, 953);

        // Only the test marks the stand-in's order paid, then comes back as the gateway sends the buyer.
        string json = File.ReadAllText(StoredOrder(orderNo));
        // A Completed status is the only change, and the site must read it back from the stub
        // before it records a sale.
        File.WriteAllText(StoredOrder(orderNo), json.Replace("\"status\":\"pending\"", "\"status\":\"Completed\""));
        string id = Regex.Match(json, "\"id\":\"([^\"]+)\"").Groups[1].Value;
        // The query repeats the stub's redirect, with payment_id built from MOJO and the first ten
        // characters of the id. Its payment_status still says Failed, so reaching Success shows
        // the outcome follows the stored status and not the query.
        var (url, _) = await site.Get($"/Instamojo/Complete?id={id}&transaction_id={orderNo}&payment_id=MOJO{id[..10]}&payment_status=Failed");

        Assert.Equal("/Instamojo/Success", url);
        // The sale splits the total as 1200 value, 144 GST (12% of 1200) and 25 delivery, which
        // gives 1369.
        int sale = Convert.ToInt32(Site.Scalar("SELECT SalesID FROM SalesModels WHERE CustomerID = 953 AND SaleValue = 1200 AND SaleGST = 144 AND DeliveryValue = 25 AND SaleTotal = 1369 AND PaymentStatus = 'Paid' ORDER BY SalesID DESC LIMIT 1"));
        Assert.Equal(1, Site.Count("SELECT COUNT(*) FROM SalesTransModels WHERE SalesID = @s AND ProductID = 953 AND Quantity = 2 AND Amount = 1200", ("@s", sale)));
        // The payment row links the sale to the order number and carries the full 1369.
        Assert.Equal(1, Site.Count("SELECT COUNT(*) FROM PaymentModels WHERE SaleID = @s AND OrderID = @o AND Amount = 1369", ("@s", sale), ("@o", orderNo)));
        Assert.Contains("9500000954\tWe have successfully received your payment Rs 1369", Site.SmsLog());
    }
}
