/*
 * Exercises the public shop pages without signing in: information, product and dealer pages, the
 * cart, search, and the contact and query forms. Products and dealers are written straight into
 * the database with REPLACE INTO, so each test starts from known values even on a rerun. Each test
 * uses its own Site. The cart and the search filter follow that visitor's cookies from one request
 * to the next, so the order of requests inside a test matters.
 */
using Xunit;

namespace Tests;

public class ShopTests
{
    static void Product(int id, string name, double rate, int category, int unit, int gstSlab, double delivery)
    {
        // REPLACE INTO overwrites any row with the same id. MRPRate is always the rate plus 10,
        // and both descriptions are fixed.
        Site.Scalar("REPLACE INTO ProductModels (ProductID, ProductName, CategoryID, BrandID, UnitID, GSTSlabID, Rate, MRPRate, DeliveryCharge, IsNew, IsSeal, `View`, `Like`, DisLike, Rating, Picture, ShortDescription, FullDescription) VALUES (@id, @name, @cat, 1, @unit, @slab, @rate, @rate + 10, @del, 0, 0, 0, 0, 0, 0, 'No', 'Short i3', 'Full i3')",
            ("@id", id), ("@name", name), ("@cat", category), ("@unit", unit), ("@slab", gstSlab), ("@rate", rate), ("@del", delivery));
    }

    [Fact]
    public async Task InformationProductAndDealerPagesOpen()
    {
        var site = new Site();
        Product(930, "Shop Details Tonic", 75.5, 1, 3, 2, 0);
        Site.Scalar("REPLACE INTO DealerModels (DealerID, DealerName, Mobile, Address, Picture) VALUES (930, 'Shop Dealer i3', '9000000930', 'Indore', '~/UploadFiles/Dealer930.jpg')");
        // Each page must render with an h2 heading, and GetPackage takes the package name as a
        // query value.
        foreach (var page in new[] { "Home/About", "Home/Index3", "Home/Test", "Home/TestPage", "Home/Thanks", "Home/HealthCard", "Home/ShippingDeliveryPolicy", "Home/DisclaimerPolicy", "Home/PrivacyPolicy", "Home/RefundPolicy", "Home/GetPackage?pack=Bronze", "Payment/Index" })
            Assert.Contains("<h2>", (await site.Get("/" + page)).Body);
        Assert.Contains("/Home/GetPackage?pack=Diamond", (await site.Get("/Home/Package")).Body);

        var (_, details) = await site.Get("/Home/ProductDetails/930");
        Assert.Contains("Shop Details Tonic", details);
        // The rate is shown with two decimals, so 75.5 appears as Rs 75.50.
        Assert.Contains("Rs 75.50", details);
        Assert.Contains("addToCart(930,", details);

        var (_, dealers) = await site.Get("/Home/Dealers");
        Assert.Contains("Shop Dealer i3", dealers);
        // The stored ~/ picture path is rendered as a path from the site root.
        Assert.Contains("src=\"/UploadFiles/Dealer930.jpg\"", dealers);
    }

    [Fact]
    public async Task CartShowsLinesAndRupeeTotalsAfterAQuantityChangeAndARemoval()
    {
        var site = new Site();
        await site.Get("/Home/Index");
        Product(931, "Shop Cart Tonic", 61728.25, 1, 3, 4, 10);
        Product(932, "Shop Cart Pills", 100, 1, 2, 2, 0);
        // AddShopTransData answers with the new entry's serial number as a JSON string, first 1
        // and then 2.
        Assert.Equal("\"1\"", (await site.Get("/Home/AddShopTransData?iID=931&iQty=1")).Body);
        Assert.Equal("\"2\"", (await site.Get("/Home/AddShopTransData?iID=932&iQty=3")).Body);

        // Cart entry 1, product 931, changes from quantity 1 to 2 before the cart is shown.
        await site.Get("/Home/RefSTransData?iID=1&iQty=2");
        var (_, cart) = await site.Get("/Home/ShoppingChart");
        Assert.Contains("Bottle", cart);
        Assert.Contains("Strip", cart);
        // Amounts use Indian digit grouping. The tonic is 2 × 61,728.25 = 1,23,456.50 with 18% GST
        // of 22,222.17, and the pills are 3 × 100 = 300 with 15 GST. That makes a value of
        // 1,23,756.50 and GST of 22,237.17, and the tonic's delivery of 10, added once, gives
        // 1,46,003.67.
        Assert.Contains("1,23,456.50", cart);
        Assert.Contains("22,222.17", cart);
        Assert.Contains("Rs 1,23,756.50", cart);
        Assert.Contains("Rs 22,237.17", cart);
        Assert.Contains("Rs 1,46,003.67", cart);
        Assert.Contains("/Home/DeliveryDetails", cart);

        // Removing entry 2 redirects to the cart, and the total drops by the pills' 300 + 15 to
        // 1,45,688.67.
        var (url, after) = await site.Get("/Home/RemovSTransData/2");
        Assert.Equal("/Home/ShoppingChart", url);
        Assert.DoesNotContain("Shop Cart Pills", after);
        Assert.Contains("Rs 1,45,688.67", after);

        var newcomer = new Site(); // straight to the shop, without the home page
        // A visitor who never opened the home page can still start a cart, and the numbering
        // starts at 1.
        Assert.Equal("\"1\"", (await newcomer.Get("/Home/AddShopTransData?iID=932&iQty=1")).Body);
        Assert.Contains("Shop Cart Pills", (await newcomer.Get("/Home/ShoppingChart")).Body);
    }

    [Fact]
    public async Task ASearchOrACategoryNarrowsTheNextShoppingList()
    {
        var site = new Site();
        Product(933, "Shop Zyxwort Balm", 40, 3, 1, 1, 0);
        Product(934, "Shop Plain Gauze", 20, 2, 1, 1, 0);

        // A search narrows only the next Shopping list. The list after that shows every product
        // again.
        await site.Get("/Home/SeachProduct?SearchValue=Zyxwort");
        var (_, found) = await site.Get("/Home/Shopping");
        Assert.Contains("Shop Zyxwort Balm", found);
        Assert.DoesNotContain("Shop Plain Gauze", found);
        Assert.Contains("Shop Plain Gauze", (await site.Get("/Home/Shopping")).Body);

        // A category choice behaves the same way and narrows one list.
        await site.Get("/Home/SeachProductByCategory?CatID=2");
        var (_, category) = await site.Get("/Home/Shopping");
        Assert.Contains("Shop Plain Gauze", category);
        Assert.DoesNotContain("Shop Zyxwort Balm", category);
    }

    [Fact]
    public async Task AContactIsSavedOnceAMobileAndAnEmptyFormAreRefused()
    {
        var site = new Site();
        // A 10-digit mobile starting with 8 is taken from the clock, so each run posts a number
        // that is not yet registered.
        string mobile = "8" + (DateTime.Now.Ticks % 1000000000).ToString("D9");
        long contacts = Site.Count("SELECT COUNT(*) FROM ContactModels");
        var fields = new[] { ("CustomerName", "Shop Contact i3"), ("Mobile", mobile), ("Email", "i3@example.com"), ("Address", "MG Road"), ("City", "Indore"), ("State", "MP"), ("Message", "Call me") };

        Assert.EndsWith("/Home/Thanks", (await site.Post("/Home/Contact", fields)).Url);
        Assert.Equal(1, Site.Count("SELECT COUNT(*) FROM ContactModels WHERE Mobile = @m AND CustomerName = 'Shop Contact i3'", ("@m", mobile)));

        // The same mobile is refused the second time, and the Contact form is shown again with the
        // message.
        var (url, again) = await site.Post("/Home/Contact", fields);
        Assert.EndsWith("/Home/Contact", url);
        Assert.Contains("This number is already register with us !", again);

        var (_, empty) = await site.Post("/Home/Contact", ("CustomerName", ""), ("Mobile", ""));
        Assert.Contains("The CustomerName field is required.", empty);
        Assert.Contains("The Mobile field is required.", empty);
        // The empty form fails validation, so across the whole test exactly one contact row is
        // added.
        Assert.Equal(contacts + 1, Site.Count("SELECT COUNT(*) FROM ContactModels"));
    }

    [Fact]
    public async Task AQueryIsSaved()
    {
        var site = new Site();
        const string saved = "SELECT COUNT(*) FROM ContactModels WHERE CustomerName = 'Shop Query i3' AND Message = 'Do you deliver on Sunday?' AND City = 'Unknown'";
        long before = Site.Count(saved);
        // The Query form uses lower-case field names. Its row goes into ContactModels with City
        // set to Unknown and the query as the Message.
        var (url, _) = await site.Post("/Home/Query", ("customername", "Shop Query i3"), ("mobile", "9000000931"), ("email", "q@example.com"), ("address", "Indore"), ("query", "Do you deliver on Sunday?"));
        Assert.EndsWith("/Home/Thanks", url);
        Assert.Equal(before + 1, Site.Count(saved));
    }
}
