/*
 * Checks that the home page lists a product placed in ProductArrangeModels, with its rate shown as
 * 120.00, shows the caution message stored under CautionID 1, and adds exactly one VisiterModels
 * row for the visit. The session is opened before the product is inserted and the visits are
 * counted.
 */
using Xunit;

namespace Tests;

public class HomeTests
{
    [Fact]
    public async Task HomePageShowsArrangedProductsAndRecordsTheVisit()
    {
        var site = new Site();
        await site.Get("/");
        Site.Scalar("INSERT INTO ProductModels (ProductID, ProductName, CategoryID, BrandID, UnitID, GSTSlabID, Rate, MRPRate, DeliveryCharge, IsNew, IsSeal, `View`, `Like`, DisLike, Rating, Picture) VALUES (9901, 'Arranged Syrup', 1, 1, 3, 2, 120, 150, 0, 0, 0, 0, 0, 0, 0, 'No')");
        Site.Scalar("INSERT INTO ProductArrangeModels (ProductID) VALUES (9901)");
        long visits = Site.Count("SELECT COUNT(*) FROM VisiterModels");

        var (_, body) = await site.Get("/Home/Index");

        Assert.Contains("Arranged Syrup", body);
        Assert.Contains("120.00", body);
        Assert.Contains(Site.Scalar("SELECT CautionMessage FROM CautionModels WHERE CautionID = 1").ToString(), body);
        Assert.Equal(visits + 1, Site.Count("SELECT COUNT(*) FROM VisiterModels"));
    }
}
