/*
 * Drives the sales back office of the running site over HTTP and checks the results in the
 * database, the SMS log and the files that the print previews write. Most tests sign in as admin
 * and build a sale through NewSale, which follows the Create page: it adds lines one request at a
 * time, fetches the next serial number and posts the header. Column, Lines and SerialNo then read
 * the saved sale back by SalesID. The constructor's fixed rows give every test the same products,
 * service and customer to sell.
 */
using System.Text;
using System.Text.Json;
using Xunit;

namespace Tests;

// Sales in the back office (jobs 22-24): entry with product and service lines, edit, delete, confirm,
// printouts and look-ups. Products 910 and 911, service 912 and customer 913 belong to these tests.
public class SaleTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so these inserts run before every test. INSERT
    /// IGNORE skips rows whose keys already exist instead of failing on a rerun.
    /// </summary>
    public SaleTests()
    {
        Site.Scalar("INSERT IGNORE INTO ProductModels (ProductID, ProductName, CategoryID, BrandID, UnitID, GSTSlabID, Rate, MRPRate, DeliveryCharge, IsNew, IsSeal, `View`, `Like`, DisLike, Rating, Picture) VALUES (910, 'Sale Tablet', 1, 1, 2, 3, 45, 50, 0, 0, 0, 0, 0, 0, 0, 'No'), (911, 'Sale Syrup', 1, 1, 3, 2, 100, 120, 0, 0, 0, 0, 0, 0, 0, 'No')");
        Site.Scalar("INSERT IGNORE INTO ServiceModels (ServiceID, ServiceName, UnitID, GSTSlabID, ServiceCharge) VALUES (912, 'Sale Home Visit', 1, 4, 200)");
        Site.Scalar("INSERT IGNORE INTO CustomerModels (CustomerID, CustomerName, Mobile, Email, Password, Address, Area, Pin, City, State, AddressType, DeliveryTime) VALUES (913, 'Sale Customer', '9800000913', 'sale@example.in', 'x', '1 Lake Road', 'Anna Nagar', '600040', 'Chennai', 'Tamil Nadu', 'Home', 'Morning')");
    }

    // Two tablet strips at 50 (12% GST), a syrup at 120 (5%) and a home visit at 200 (18%): 420 + 54 = 474.
    static readonly (int ID, int Qty, int Rate, string Type)[] ThreeLines = { (910, 2, 50, "P"), (911, 1, 120, "P"), (912, 1, 200, "S") };

    // Enters a sale as the Create page does: lines through AddTransData, the number from GetSaleNo, then the post.
    static async Task<int> NewSale(Site site, params (int ID, int Qty, int Rate, string Type)[] lines)
    {
        // The final post carries only header fields. The lines therefore have to be added on this
        // same Site, with its cookies, after the Create page is opened.
        await site.Get("/Sale/Create");
        // Each line carries its item type, P for a product and S for a service. Lines later reads
        // this back as the suffix of each entry.
        foreach (var l in lines) await site.Get($"/Sale/AddTransData?iID={l.ID}&iQty={l.Qty}&iRate={l.Rate}&iType={l.Type}");
        // GetSaleNo answers with a JSON string, so it is deserialized to drop the quotes before
        // being posted as SerialNo.
        string serialNo = JsonSerializer.Deserialize<string>((await site.Get("/Sale/GetSaleNo?CompID=1")).Body);
        var (url, _) = await site.Post("/Sale/Create", ("SalesDate", "2026-01-15"), ("CompanyID", "1"), ("SerialNo", serialNo), ("CustomerID", "913"));
        // A successful save redirects to the Sale list, so the path of the last request ends in
        // /Sale.
        Assert.EndsWith("/Sale", url);
        // The newest sale of customer 913 is taken to be the one just saved. This relies on tests
        // running one at a time and on the new row having the highest SalesID.
        return Convert.ToInt32(Site.Scalar("SELECT MAX(SalesID) FROM SalesModels WHERE CustomerID = 913"));
    }

    static async Task<Site> SignedIn()
    {
        var site = new Site();
        await site.SignInAdmin();
        return site;
    }

    /// <summary>
    /// The column name is pasted into the SQL text while the id goes in as a parameter, so only
    /// fixed column names belong here.
    /// </summary>
    static double Column(string column, int id) => Convert.ToDouble(Site.Scalar($"SELECT {column} FROM SalesModels WHERE SalesID = @id", ("@id", id)));

    /// <summary>
    /// Gives ProductID plus ItemType, comma-joined in entry order; ThreeLines reads back as
    /// "910P,911P,912S".
    /// </summary>
    static string Lines(int id) => Site.Scalar("SELECT GROUP_CONCAT(CONCAT(ProductID, ItemType) ORDER BY ProductSerNo) FROM SalesTransModels WHERE SalesID = @id", ("@id", id)).ToString();

    static string SerialNo(int id) => Site.Scalar("SELECT SerialNo FROM SalesModels WHERE SalesID = @id", ("@id", id)).ToString();

    [Fact]
    public async Task CreateSavesTheSaleWithProductAndServiceLines()
    {
        var site = await SignedIn();
        int id = await NewSale(site, ThreeLines);

        // Traced from ThreeLines, the value is 2×50 + 120 + 200 = 420 and the GST is 12 + 6 + 36 =
        // 54. The third argument compares to two decimals.
        Assert.Equal(420, Column("SaleValue", id), 2);
        Assert.Equal(54, Column("SaleGST", id), 2);
        Assert.Equal(474, Column("SaleTotal", id), 2);
        Assert.Equal("910P,911P,912S", Lines(id));
        Assert.Contains(SerialNo(id), (await site.Get("/Sale/Index")).Body);
    }

    [Fact]
    public async Task EditLoadsTheLinesByNameAndSavesTheChangedLinesWithTheirTypes()
    {
        var site = await SignedIn();
        int id = await NewSale(site, ThreeLines);

        // The Edit page must call LoadTransData with the sale id and the customer id. That call
        // fills the line list that RemovSTransData and the edit post then work on.
        Assert.Contains($"LoadTransData('{id}','913');", (await site.Get($"/Sale/Edit/{id}")).Body);
        var loaded = JsonDocument.Parse((await site.Get($"/Sale/LoadTransData?saleID={id}")).Body).RootElement;
        Assert.Equal(new[] { "Sale Tablet", "Sale Syrup", "Sale Home Visit" }, loaded.EnumerateArray().Select(r => r.GetProperty("ItemName").GetString()));
        // iSer=1 removes the first line, the two tablet strips, leaving 474 − (100 + 12) = 362.
        // The remaining rows return that grand total as text on the last row.
        var left = JsonDocument.Parse((await site.Get("/Sale/RemovSTransData?iSer=1")).Body).RootElement;
        Assert.Equal("362.00", left[left.GetArrayLength() - 1].GetProperty("GrandTotal").GetString());
        var (url, _) = await site.Post("/Sale/Edit", ("SalesID", id.ToString()), ("SalesDate", "2026-01-16"), ("CompanyID", "1"), ("SerialNo", SerialNo(id)), ("CustomerID", "913"), ("DeliveryValue", "0"));

        Assert.EndsWith("/Sale", url);
        Assert.Equal("911P,912S", Lines(id));
        // The syrup's 6 plus the visit's 36 gives 42 GST, and the value of 320 plus 42 gives 362.
        Assert.Equal(42, Column("SaleGST", id), 2);
        Assert.Equal(362, Column("SaleTotal", id), 2);
    }

    [Fact]
    public async Task EditRefusedForAMissingCustomerKeepsTheTypedDateAndSerial()
    {
        var site = await SignedIn();
        int id = await NewSale(site, (910, 1, 50, "P"));
        string serialNo = SerialNo(id);
        await site.Get($"/Sale/Edit/{id}");
        (string, string)[] form = { ("SalesID", id.ToString()), ("SalesDate", "2026-11-30"), ("CompanyID", "1"), ("SerialNo", serialNo), ("DeliveryValue", "0") };

        // An empty CustomerID is refused and the form is shown again, and it must keep the date
        // and serial number as typed.
        var (_, refused) = await site.Post("/Sale/Edit", form.Append(("CustomerID", "")).ToArray());
        Assert.Contains("value=\"2026-11-30\"", refused);
        Assert.Contains($"value=\"{serialNo}\"", refused);
        var (url, _) = await site.Post("/Sale/Edit", form.Append(("CustomerID", "913")).ToArray());

        Assert.EndsWith("/Sale", url);
        Assert.Equal("2026-11-30", Convert.ToDateTime(Site.Scalar("SELECT SalesDate FROM SalesModels WHERE SalesID = @id", ("@id", id))).ToString("yyyy-MM-dd"));
        Assert.Equal(serialNo, SerialNo(id));
    }

    [Fact]
    public async Task DeleteRemovesTheSaleItsLinesAndPayments()
    {
        var site = await SignedIn();
        int id = await NewSale(site, (910, 1, 50, "P"));
        // PaymentID is offset from the sale id so that each sale gets its own payment, and OrderID
        // makes the row easy to find in PaymentList.
        Site.Scalar("INSERT INTO PaymentModels (PaymentID, SaleID, CustomerID, OrderID, PaymentStatus, RecieptDate, Amount) VALUES (@p, @id, 913, @o, 'Credit', NOW(), 56)", ("@p", 913000 + id), ("@id", id), ("@o", $"SALE-ORDER-{id}"));
        Assert.Contains($"SALE-ORDER-{id}", (await site.Get("/Sale/PaymentList")).Body);

        // Delete is a plain GET. Afterwards the sale, its lines and its payments must all be gone.
        await site.Get($"/Sale/Delete/{id}");

        Assert.Equal(0, Site.Count("SELECT COUNT(*) FROM SalesModels WHERE SalesID = @id", ("@id", id)));
        Assert.Equal(0, Site.Count("SELECT COUNT(*) FROM SalesTransModels WHERE SalesID = @id", ("@id", id)));
        Assert.Equal(0, Site.Count("SELECT COUNT(*) FROM PaymentModels WHERE SaleID = @id", ("@id", id)));
    }

    [Fact]
    public async Task ConfirmTextsTheOrderNumberToTheCustomer()
    {
        var site = await SignedIn();
        int id = await NewSale(site, (911, 1, 120, "P"));

        await site.Get($"/Sale/Confirm/{id}");

        // The SMS log keeps one line per message: the mobile, a tab, the text and a newline.
        Assert.Contains($"9800000913\tWe have reciept your order, Order No: {SerialNo(id)}\n", Site.SmsLog());
    }

    [Fact]
    public async Task CreateEditAndConfirmSendAStrangerToSignIn()
    {
        int id = await NewSale(await SignedIn(), (911, 1, 120, "P"));
        long sales = Site.Count("SELECT COUNT(*) FROM SalesModels");
        string sms = Site.SmsLog();
        // A fresh Site has no sign-in cookie, so each request below must end on an /Admin page.
        // The counts and the SMS log taken above must stay unchanged, and the serial must not be
        // overwritten.
        var stranger = new Site();

        Assert.StartsWith("/Admin", (await stranger.Post("/Sale/Create", ("SalesDate", "2026-01-16"), ("CompanyID", "1"), ("SerialNo", "Inv/X/1"), ("CustomerID", "913"))).Url);
        Assert.StartsWith("/Admin", (await stranger.Post("/Sale/Edit", ("SalesID", id.ToString()), ("SalesDate", "2026-01-16"), ("CompanyID", "1"), ("SerialNo", "Inv/X/2"), ("CustomerID", "913"))).Url);
        Assert.StartsWith("/Admin", (await stranger.Get($"/Sale/Confirm/{id}")).Url);

        Assert.Equal(sales, Site.Count("SELECT COUNT(*) FROM SalesModels"));
        Assert.NotEqual("Inv/X/2", SerialNo(id));
        Assert.Equal(sms, Site.SmsLog());
    }

    [Fact]
    public async Task PrintPreviewsWriteAPdfOfTheSale()
    {
        var site = await SignedIn();
        int id = await NewSale(site, ThreeLines);
        string folder = Path.Combine(Site.RepoDir, "src/Evtetor/UploadFiles"), pdfPath = Path.Combine(folder, "Temp.pdf");

        foreach (var (path, width) in new[] { ("/Sale/PrintPreview", "595"), ("/Sale/ThermalPrintPreview", "227"), ("/Sale/MiniPrintPreview", "595"), ("/Share/ThermalPrintPreview", "227") })
        {
            // The old PDF is removed first so that a file left by the previous route cannot pass
            // the checks.
            if (File.Exists(pdfPath)) File.Delete(pdfPath);
            var (url, body) = await site.Get($"{path}/{id}");

            // After redirects each route lands on its controller root: /Sale/PrintPreview/{id}
            // ends on /Sale, and /Share/ThermalPrintPreview/{id} ends on /Share.
            Assert.Equal(path.Substring(0, path.LastIndexOf('/')), url);
            Assert.Contains("OpenPDF();", body);
            string page = File.ReadAllText(Path.Combine(folder, "temp.html"));
            Assert.Contains(SerialNo(id), page);
            Assert.Contains("Sale Home Visit", page);
            Assert.Contains("474.00", page);
            // Latin-1 maps each byte to one character, so the binary PDF can be searched as text.
            string pdf = Encoding.Latin1.GetString(File.ReadAllBytes(pdfPath));
            Assert.StartsWith("%PDF", pdf);
            // The MediaBox width tells the formats apart: 595 for the Sale and mini previews, and
            // 227 for both thermal ones.
            Assert.Contains($"MediaBox [0 0 {width}", pdf);
        }
    }

    [Fact]
    public async Task GetSaleNoMovesOnAfterEachSaleOfTheCompany()
    {
        var site = await SignedIn();
        for (int i = 0; i < 2; i++)
        {
            int id = await NewSale(site, (910, 1, 50, "P"));
            // The next number is Inv/GLM/ followed by the new SalesID plus one, so sale 57 is
            // followed by Inv/GLM/58.
            Assert.Equal($"Inv/GLM/{id + 1}", JsonSerializer.Deserialize<string>((await site.Get("/Sale/GetSaleNo?CompID=1")).Body));
        }
    }

    [Fact]
    public async Task LookUpsAnswerFromTheirTables()
    {
        var site = new Site();
        Site.Scalar("INSERT IGNORE INTO CityModels (CityID, CityName) VALUES (913, 'Salepur')");

        // AutoFillData answers unit^GST^rate. For product 910 the rate is its MRPRate of 50, not
        // its Rate of 45, and for service 912 it is the ServiceCharge.
        Assert.Equal("\"Strip^12^50\"", (await site.Get("/Share/AutoFillData?iID=910&iType=P")).Body);
        Assert.Equal("\"Nos^18^200\"", (await site.Get("/Share/AutoFillData?iID=912&iType=S")).Body);
        // Product names match text inside the name, ignoring case, so "le tab" finds Sale Tablet.
        Assert.Contains("{\"ProductID\":910,\"ProductName\":\"Sale Tablet\"}", (await site.Post("/Share/ProductAutoComplete", ("Prefix", "le tab"))).Body);
        Assert.Contains("Salepur", (await site.Get("/Share/CityAutoComplete?Prefix=salep")).Body);
        // City names match only at the start, so "salep" finds Salepur but "pur" does not.
        Assert.DoesNotContain("Salepur", (await site.Get("/Share/CityAutoComplete?Prefix=pur")).Body);
    }
}
