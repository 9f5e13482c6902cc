/*
 * Drives the back office over HTTP as a browser would: a test starts a Site, signs in as admin,
 * posts forms and then checks the database directly through Site.Scalar and Site.Count. Create,
 * Edit and Delete are shared by the product, dealer and slider tests. They take a controller name,
 * key column and name column, and from these build the table name {ctl}Models and the paths
 * /{ctl}/Create, /{ctl}/Edit and /{ctl}/Delete/{id}. Edit and Delete first read a page and post
 * its hidden inputs back, so they rely on the row that Create made.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

// Jobs 14-17: the admin sign-in and the product, dealer and slider managers.
public class BackOfficeTests
{
    /// <summary>
    /// Fixed bytes sent as the uploaded picture, under the part name FileUpload that the create
    /// form is checked to contain.
    /// </summary>
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

    /// <summary>
    /// Builds a multipart form, as a form with a file input submits, and answers the path and query
    /// of the last request together with the page body; after redirects are followed this is the
    /// redirect target, which the asserts compare with /{ctl}.
    /// </summary>
    static async Task<(string Url, string Body)> Send(Site site, string path, IEnumerable<(string Name, string Value)> fields, bool picture)
    {
        var form = new MultipartFormDataContent();
        foreach (var (name, value) in fields)
        {
            var part = new StringContent(value);
            // StringContent adds a text/plain content type by default, and clearing it makes each
            // part a plain form field, as a browser sends text inputs.
            part.Headers.ContentType = null;
            form.Add(part, name);
        }
        if (picture)
        {
            var file = new ByteArrayContent(Png);
            file.Headers.ContentType = new MediaTypeHeaderValue("image/png");
            form.Add(file, "FileUpload", "pic.png");
        }
        var response = await site.Http.PostAsync(path, form);
        return (response.RequestMessage.RequestUri.PathAndQuery, await response.Content.ReadAsStringAsync());
    }

    // The hidden inputs a page's form carries (the key and the fields the edit form keeps).
    static IEnumerable<(string, string)> Hidden(string html) =>
        Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>").Select(m =>
            (Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value, WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value)));

    // Create with a picture (listed, picture served), then the same name again is refused. Returns the new key.
    static async Task<int> Create(Site site, string ctl, string key, string nameField, string name, params (string, string)[] extra)
    {
        // The pattern needs the multipart enctype to come before a FileUpload field in the create
        // page, since without that enctype the browser would send no file.
        Assert.Matches("enctype=\"multipart/form-data\"[^>]*>(.|\n)*name=\"FileUpload\"", (await site.Get($"/{ctl}/Create")).Body);
        var (url, body) = await Send(site, $"/{ctl}/Create", extra.Append((nameField, name)), true);
        Assert.Equal($"/{ctl}", url);
        Assert.Contains(name, body);
        // The new key is found by the unique name, which is why every test adds a random tag to
        // its names.
        int id = Convert.ToInt32(Site.Scalar($"SELECT {key} FROM {ctl}Models WHERE {nameField} = @n", ("@n", name)));
        string picture = Site.Scalar($"SELECT Picture FROM {ctl}Models WHERE {key} = {id}").ToString();
        // Pictures are stored as app-relative paths, and Substring(1) drops the leading ~ to give
        // the URL, for example ~/UploadFiles/a.png becomes /UploadFiles/a.png, which must appear
        // in the listing and be served with status 200.
        Assert.StartsWith("~/UploadFiles/", picture);
        Assert.Contains(picture.Substring(1), body);
        Assert.Equal(HttpStatusCode.OK, (await site.Http.GetAsync(picture.Substring(1))).StatusCode);

        (_, body) = await Send(site, $"/{ctl}/Create", extra.Append((nameField, name)), true);
        Assert.Contains("Duplicate Record Found", body);
        // After the refused second create, exactly one row with that name must remain.
        Assert.Equal(1, Site.Count($"SELECT COUNT(*) FROM {ctl}Models WHERE {nameField} = @n", ("@n", name)));
        return id;
    }

    // Edit through the form without a new picture: the new name is saved and the picture kept.
    static async Task Edit(Site site, string ctl, string key, string nameField, int id, string newName, params (string, string)[] extra)
    {
        // The picture path is read before editing so it can be compared afterwards, because the
        // edit posts no file.
        string picture = Site.Scalar($"SELECT Picture FROM {ctl}Models WHERE {key} = {id}").ToString();
        var (_, form) = await site.Get($"/{ctl}/Edit/{id}");
        // The hidden inputs carry the key and the fields the form keeps. The extra fields and the
        // new name are appended after them.
        var (url, _) = await Send(site, $"/{ctl}/Edit", Hidden(form).Concat(extra).Append((nameField, newName)), false);
        Assert.Equal($"/{ctl}", url);
        Assert.Equal(newName, Site.Scalar($"SELECT {nameField} FROM {ctl}Models WHERE {key} = {id}"));
        Assert.Equal(picture, Site.Scalar($"SELECT Picture FROM {ctl}Models WHERE {key} = {id}"));
    }

    static async Task Delete(Site site, string ctl, string key, int id, string name)
    {
        var (_, body) = await site.Get($"/{ctl}/Delete/{id}");
        Assert.Contains(name, body);
        // The confirmation page's hidden inputs are posted back, so the delete is sent with
        // whatever token that page carries.
        await site.Post($"/{ctl}/Delete/{id}", Hidden(body).ToArray());
        Assert.Equal(0, Site.Count($"SELECT COUNT(*) FROM {ctl}Models WHERE {key} = {id}"));
    }

    [Fact]
    public async Task GuardedPagesLeadToSignInAndOnlyTheRightPasswordOpensThem()
    {
        var site = new Site();
        // An unsigned request for a guarded page ends on a path under /Admin.
        Assert.StartsWith("/Admin", (await site.Get("/Dealer/Index")).Url);

        var (url, body) = await site.Post("/Admin/Index", ("LoginName", "admin"), ("LoginPassword", "wrong"));
        Assert.StartsWith("/Admin", url);
        Assert.Contains("Wrong login name or password", body);
        // A differently cased password is refused as well.
        Assert.Contains("Wrong login name or password", (await site.Post("/Admin/Index", ("LoginName", "admin"), ("LoginPassword", "ADMIN123"))).Body);
        // Failed sign-ins leave the session unsigned, so a guarded page still redirects.
        Assert.StartsWith("/Admin", (await site.Get("/Slider/Index")).Url);

        await site.SignInAdmin();
        Assert.Equal("/Slider/Index", (await site.Get("/Slider/Index")).Url);
    }

    [Fact]
    public async Task ProductManagerCreatesShowsInShopEditsKeepingPicturesAndDeletes()
    {
        var site = new Site();
        await site.SignInAdmin();
        string name = "BO Syrup " + Guid.NewGuid().ToString("N").Substring(0, 6);
        (string, string)[] fields = { ("CategoryID", "1"), ("BrandID", "2"), ("UnitID", "3"), ("GSTSlabID", "2"), ("DisplayOn", "2"), ("MRP", "150"), ("Rate", "120"), ("DeliveryCharge", "10"), ("FullDescription", "<b>Cough</b> syrup") };

        int id = await Create(site, "Product", "ProductID", "ProductName", name, fields);
        Assert.Contains(name, (await site.Get("/Home/Shopping")).Body);
        Assert.Equal("105", (await site.Post("/Product/GetGSTPercent", ("ID", "2"))).Body);

        // The view counter is set outside the form, and the edit must leave it at 7, so fields the
        // form does not post keep their stored values.
        Site.Scalar($"UPDATE ProductModels SET `View` = 7 WHERE ProductID = {id}");
        // The same fields are posted except Rate, which goes from 120 to 125.
        await Edit(site, "Product", "ProductID", "ProductName", id, name + " Plus", fields.Select(f => f.Item1 == "Rate" ? ("Rate", "125") : f).ToArray());
        Assert.Equal(125.0, Convert.ToDouble(Site.Scalar($"SELECT Rate FROM ProductModels WHERE ProductID = {id}")));
        Assert.Equal(7, Convert.ToInt32(Site.Scalar($"SELECT `View` FROM ProductModels WHERE ProductID = {id}")));

        await Delete(site, "Product", "ProductID", id, name + " Plus");
    }

    [Fact]
    public async Task DealerAndSliderManagersCreateRefuseDuplicatesEditAndDelete()
    {
        var site = new Site();
        await site.SignInAdmin();
        string tag = Guid.NewGuid().ToString("N").Substring(0, 6);

        int dealer = await Create(site, "Dealer", "DealerID", "DealerName", "BO Dealer " + tag, ("Mobile", "9000000901"), ("Address", "Main road"));
        await Edit(site, "Dealer", "DealerID", "DealerName", dealer, "BO Dealer B " + tag, ("Mobile", "9000000902"), ("Address", "Main road"));
        await site.Post($"/Dealer/Delete/{dealer}"); // as another site's page would post it, with no token
        // The row is still there, so a delete posted without the confirmation page's token removes
        // nothing.
        Assert.Equal(1, Site.Count($"SELECT COUNT(*) FROM DealerModels WHERE DealerID = {dealer}"));
        await Delete(site, "Dealer", "DealerID", dealer, "BO Dealer B " + tag);

        int slider = await Create(site, "Slider", "SliderID", "SliderTitle", "BO Slide " + tag);
        await Edit(site, "Slider", "SliderID", "SliderTitle", slider, "BO Slide B " + tag);
        await Delete(site, "Slider", "SliderID", slider, "BO Slide B " + tag);
    }
}
