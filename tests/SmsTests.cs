/*
 * Tests the SMS back office while signed in as admin: gateway setup, single, multiple and product
 * sends, the history list and message templates. Results are checked in SMSTransModels, in the SMS
 * log and in the gateway request log. Customers, products and a template seed are inserted
 * directly with fixed ids so that each test knows which rows to look for.
 */
using Xunit;

namespace Tests;

// The SMS back office (jobs 18-21). Customers 990-995 and product 990 belong to these tests.
public class SmsTests
{
    static void AddCustomer(int id, string name, string mobile) =>
        Site.Scalar("INSERT INTO CustomerModels (CustomerID, CustomerName, Mobile) VALUES (@id, @name, @mobile)", ("@id", id), ("@name", name), ("@mobile", mobile));

    static async Task<Site> Admin()
    {
        var site = new Site();
        await site.SignInAdmin();
        return site;
    }

    [Fact]
    public async Task SetupIsSavedAndTheNextSmsUsesIt()
    {
        var site = await Admin();
        await site.Get("/SMS/SMSSetup");
        await site.Post("/SMS/SMSSetup", ("SmsSetupID", "1"), ("SMSProviderName", "i7 Gateway"), ("UserName", "i7user"), ("Password", "i7key"),
            ("Sender", "I7SNDR"), ("RequestID", "i7camp"), ("RouteID", "i7route"), ("SMSType", "i7type"));
        // The saved sender shows again as the field value when the page reloads.
        Assert.Contains("value=\"I7SNDR\"", (await site.Get("/SMS/SMSSetup")).Body);

        var (url, body) = await site.Post("/SMS/SMSSingle", ("Mobile", "9990799000"), ("Message", "i7 setup check"));

        Assert.EndsWith("/SMS/SMSSingle", url);
        Assert.Contains("ShowMessage('SMS Send Successfully!')", body);
        // No customer has this mobile, so the send is stored with CustomerID 0.
        Assert.Equal(0, Convert.ToInt32(Site.Scalar("SELECT CustomerID FROM SMSTransModels WHERE Mobile = '9990799000'")));
        // The stand-in's request log holds the whole gateway URL.
        var line = File.ReadAllLines(Path.Combine(Site.RepoDir, ".run/gateway.log")).Last(l => l.Contains("contacts=9990799000"));
        // The gateway URL takes Password as key, RequestID as campaign, RouteID as routeid,
        // SMSType as type and Sender as senderid. The message is percent-encoded, with a space as
        // %20.
        Assert.Contains("key=i7key&campaign=i7camp&routeid=i7route&type=i7type&contacts=9990799000&senderid=I7SNDR&msg=i7%20setup%20check", line);
    }

    [Fact]
    public async Task SingleSmsFindsTheCustomerAndCountsALongMessage()
    {
        var site = await Admin();
        AddCustomer(990, "Zebulon I7single", "9990799990");
        // The customer search matches inside the name and ignores case.
        Assert.Contains("9990799990", (await site.Get("/SMS/CustomerAutoComplete?Prefix=i7single")).Body);
        // 8 + 192 = 200 characters, which the send must count as 2 SMS.
        string message = "i7 long " + new string('x', 192);

        await site.Post("/SMS/SMSSingle", ("Mobile", "9990799990"), ("Message", message));

        // The send is matched to customer 990 by its mobile number.
        Assert.Equal(990, Convert.ToInt32(Site.Scalar("SELECT CustomerID FROM SMSTransModels WHERE Mobile = '9990799990'")));
        Assert.Equal(2, Convert.ToInt32(Site.Scalar("SELECT SMSCount FROM SMSTransModels WHERE Mobile = '9990799990'")));
        Assert.Contains("9990799990\t" + message + "\n", Site.SmsLog());
    }

    [Fact]
    public async Task MultipleSendsOnePerCustomerId()
    {
        var site = await Admin();
        AddCustomer(991, "I7 Multi One", "9990799991");
        AddCustomer(992, "I7 Multi Two", "9990799992");

        // CustomerIDs is a comma-separated list. One SMS is sent and stored for each id, to that
        // customer's mobile.
        var (_, body) = await site.Post("/SMS/SMSMultiple", ("CustomerIDs", "991,992"), ("Message", "i7 to many"));

        Assert.Contains("ShowMessage('2 SMS Send Successfully!')", body);
        Assert.Equal(2, Site.Count("SELECT COUNT(*) FROM SMSTransModels WHERE SMSMessage = 'i7 to many' AND CustomerID IN (991, 992)"));
        Assert.Contains("9990799991\ti7 to many\n", Site.SmsLog());
        Assert.Contains("9990799992\ti7 to many\n", Site.SmsLog());
    }

    [Fact]
    public async Task ProductSmsSendsTheProductLink()
    {
        var site = await Admin();
        Site.Scalar("INSERT INTO ProductModels (ProductID, ProductName, CategoryID, BrandID, UnitID, GSTSlabID, Rate, MRPRate, DeliveryCharge, IsNew, IsSeal, `View`, `Like`, DisLike, Rating, Picture) VALUES (990, 'I7 Linked Balm', 1, 1, 3, 2, 80, 90, 0, 0, 0, 0, 0, 0, 0, 'No')");
        // The product look-up puts the id in Text and the name in Value.
        Assert.Contains("{\"Text\":990,\"Value\":\"I7 Linked Balm\"}", (await site.Get("/SMS/ProductAutoComplete?Prefix=linked balm")).Body);
        // The link comes back as a JSON string, and Trim removes its quotes before it is posted as
        // the message.
        string link = (await site.Post("/SMS/GetProductLinkMessage", ("ProductID", "990"))).Body.Trim('"');

        // The product send answers with its own page, and the link itself is what gets logged.
        Assert.Contains("<h2>Product Share SMS</h2>", (await site.Post("/SMS/SMSProduct", ("Mobile", "9990799993"), ("Message", link))).Body);

        Assert.Contains("9990799993\thttps://shop.example/Home/ProductDetails/990\n", Site.SmsLog());
        Assert.Equal(1, Site.Count("SELECT COUNT(*) FROM SMSTransModels WHERE Mobile = '9990799993'"));
    }

    [Fact]
    public async Task DeleteHistoryRemovesTheRow()
    {
        var site = await Admin();
        await site.Post("/SMS/SMSSingle", ("Mobile", "9990799994"), ("Message", "i7 to forget"));
        var id = Site.Scalar("SELECT SMSTransID FROM SMSTransModels WHERE SMSMessage = 'i7 to forget'");
        // The History page links each row to its delete action by SMSTransID.
        Assert.Contains("/SMS/DeleteHistory/" + id, (await site.Get("/SMS/History")).Body);

        // DeleteHistory is posted with no fields. The History page comes back without the deleted
        // message.
        var (_, body) = await site.Post("/SMS/DeleteHistory/" + id);

        Assert.Contains("<h2>SMS History</h2>", body);
        Assert.DoesNotContain("i7 to forget", body);
        Assert.Equal(0, Site.Count("SELECT COUNT(*) FROM SMSTransModels WHERE SMSTransID = @id", ("@id", id)));
    }

    [Fact]
    public async Task TemplateIsCreatedOnceAnsweredEditedAndDeleted()
    {
        var site = await Admin();
        // Ids follow the highest one; a high seed keeps ours clear of unit ids, which Delete checks ServiceModels for.
        Site.Scalar("INSERT INTO SMSTempleteModels (SMSTempleteID, Title, Message) VALUES (990, 'i7 Seed', 'seed')");

        // A saved template redirects to the template list, which shows the new title.
        var (url, body) = await site.Post("/SMSTemplete/Create", ("Title", "i7 Welcome"), ("Message", "Welcome to i7"));
        Assert.EndsWith("/SMSTemplete", url);
        Assert.Contains("i7 Welcome", body);
        var id = Site.Scalar("SELECT SMSTempleteID FROM SMSTempleteModels WHERE Title = 'i7 Welcome'").ToString();
        // A second template with the same title is refused, so only one row exists.
        Assert.Contains("Duplicate Record Found", (await site.Post("/SMSTemplete/Create", ("Title", "i7 Welcome"), ("Message", "again"))).Body);
        Assert.Equal(1, Site.Count("SELECT COUNT(*) FROM SMSTempleteModels WHERE Title = 'i7 Welcome'"));
        // Templates are offered in the single SMS form as options keyed by id, and GetMessage
        // returns a template's text as a JSON string.
        Assert.Contains("<option value=\"" + id + "\">i7 Welcome</option>", (await site.Get("/SMS/SMSSingle")).Body);
        Assert.Equal("\"Welcome to i7\"", (await site.Post("/SMS/GetMessage", ("TempleteID", id))).Body);

        // Renaming to the title of another template is refused as a duplicate, as on create.
        Assert.Contains("Duplicate Record Found", (await site.Post("/SMSTemplete/Edit/" + id, ("SMSTempleteID", id), ("Title", "i7 Seed"), ("Message", "x"))).Body);
        await site.Post("/SMSTemplete/Edit/" + id, ("SMSTempleteID", id), ("Title", "i7 Hello"), ("Message", "Hello from i7"));
        Assert.Equal("Hello from i7", Site.Scalar("SELECT Message FROM SMSTempleteModels WHERE SMSTempleteID = @id", ("@id", id)));

        // A GET on Delete shows the template for confirmation. The POST deletes it and returns to
        // the list.
        Assert.Contains("Hello from i7", (await site.Get("/SMSTemplete/Delete/" + id)).Body);
        Assert.EndsWith("/SMSTemplete", (await site.Post("/SMSTemplete/Delete/" + id)).Url);
        Assert.Equal(0, Site.Count("SELECT COUNT(*) FROM SMSTempleteModels WHERE SMSTempleteID = @id", ("@id", id)));
    }
}
