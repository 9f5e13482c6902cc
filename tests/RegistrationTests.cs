/*
 * Covers paid membership registration. Packages open the registration form, which has a captcha,
 * and Paytm's answer to /RegistrationPaytm/PaytmResponse decides whether a pending registration is
 * paid. Checksum signs an answer by the same rule the Paytm stub checks, so a test can post
 * answers that are rightly or wrongly signed. MakeOrder writes the registration and order rows
 * directly, which are otherwise created by the payment start. The tests then check the
 * registration status, the payment rows and the SMS log.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Xunit;

namespace Tests;

public class RegistrationTests
{
    // The checksum rule of stubs/Paytm.cs, with the merchant key the site uses.
    static string Checksum((string Name, string Value)[] fields)
    {
        // The values are ordered by field name with ordinal comparison and joined with |. For
        // ORDERID, STATUS and TXNID this gives the order ORDERID, STATUS, TXNID whatever order the
        // array lists them in.
        var text = string.Join("|", fields.OrderBy(f => f.Name, StringComparer.Ordinal).Select(f => f.Value));
        using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes("YOUR_PAYTM_MERCHANT_KEY"));
        return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
    }

    // A registration of the test's own with its pending Paytm order, as CreateOrder leaves them.
    static string MakeOrder(int id, string mobile, double amount)
    {
        // Fixed ids with REPLACE INTO let reruns reset the same registration and order. The
        // referral code I5REF plus the id is what the success SMS must quote.
        Site.Scalar("REPLACE INTO RegistrationModels (RegistrationID, ReferalCode, RegistrationDate, CustomerName, Mobile, Email, Password, Address, City, State, Picture) VALUES (@id, @code, NOW(), 'I5 Member', @mobile, 'i5@example.com', 'pw', 'Street 9', 'Pune', 'MH', 'No')",
            ("@id", id), ("@code", "I5REF" + id), ("@mobile", mobile));
        // The order starts with status T and uses the registration id as its TOrderID.
        Site.Scalar("REPLACE INTO TRegistrationModels (TOrderID, RegistrationID, OrderNo, Amount, Status) VALUES (@id, @id, @no, @amount, 'T')",
            ("@id", id), ("@no", "I5ORD" + id), ("@amount", amount));
        return "I5ORD" + id;
    }

    static Task<(string Url, string Body)> PaytmAnswers(Site site, string orderNo, string status, bool validChecksum)
    {
        var fields = new[] { ("ORDERID", orderNo), ("TXNID", "I5TXN" + orderNo), ("TXNAMOUNT", "1500"), ("STATUS", status), ("RESPMSG", "Txn done"), ("GATEWAYNAME", "HDFC") };
        // A wrong checksum is made by appending x to every value before signing, so the hash no
        // longer matches the values actually posted.
        var hash = validChecksum ? Checksum(fields) : Checksum(fields.Select(f => (f.Item1, f.Item2 + "x")).ToArray());
        return site.Post("/RegistrationPaytm/PaytmResponse", fields.Append(("CHECKSUMHASH", hash)).ToArray());
    }

    [Fact]
    public async Task PackageOpensRegistrationWithCaptchaAndAWrongCodeAddsNoRow()
    {
        var site = new Site();
        // The next registration number is MAX(RegistrationID) + 1. COALESCE gives 1 on an empty
        // table.
        long next = Convert.ToInt64(Site.Scalar("SELECT COALESCE(MAX(RegistrationID), 0) + 1 FROM RegistrationModels"));

        var (url, body) = await site.Get("/Home/GetPackage?pack=Diamond");

        Assert.Equal("/Home/Registration", url);
        Assert.Contains("value=\"GNPI-" + next + "\"", body);
        Assert.Contains("Rs 1500", body);
        var captcha = System.Text.RegularExpressions.Regex.Match(body, "src=\"(/UploadFiles/Captcha[^\"]+)\"").Groups[1].Value;
        Assert.Equal("image/png", (await site.Http.GetAsync(captcha)).Content.Headers.ContentType.MediaType);

        long rows = Site.Count("SELECT COUNT(*) FROM RegistrationModels");
        (url, body) = await site.Post("/Home/Registration", ("RegistrationNo", "GNPI-" + next), ("Date", "18-12-2026"), ("CustomerName", "I5 Wrong Code"),
            ("Mobile", "9819700001"), ("Email", "i5@example.com"), ("Password", "pw"), ("Address", "Street 9"), ("City", "Pune"), ("State", "MH"), ("CaptchaCode", "wrong1"));

        // A wrong captcha keeps the form on screen, and the row count is unchanged.
        Assert.Equal("/Home/Registration", url);
        Assert.Contains("name=\"CaptchaCode\"", body);
        Assert.Equal(rows, Site.Count("SELECT COUNT(*) FROM RegistrationModels"));
    }

    [Fact]
    public async Task PaytmResponseFailedOrWronglySignedEndsOnFailedAndLeavesItUnpaid()
    {
        var site = new Site();
        string order = MakeOrder(970, "9819700970", 1500);
        long payments = Site.Count("SELECT COUNT(*) FROM RegistrationPaymentModels WHERE RegistrationID = 970");

        Assert.Equal("/RegistrationPaytm/Failed", (await PaytmAnswers(site, order, "TXN_FAILURE", true)).Url);
        // A success status with a bad checksum must be refused like a failure.
        Assert.Equal("/RegistrationPaytm/Failed", (await PaytmAnswers(site, order, "TXN_SUCCESS", false)).Url);
        Assert.Equal("/RegistrationPaytm/Failed", (await PaytmAnswers(site, order, "PENDING", true)).Url);

        // PaymentStatus stays NULL, which the reader returns as DBNull.
        Assert.IsType<DBNull>(Site.Scalar("SELECT PaymentStatus FROM RegistrationModels WHERE RegistrationID = 970"));
        Assert.Equal(payments, Site.Count("SELECT COUNT(*) FROM RegistrationPaymentModels WHERE RegistrationID = 970"));
    }

    [Fact]
    public async Task PaytmResponseSuccessMarksTheRegistrationPaidRecordsThePaymentAndSendsBothSms()
    {
        var site = new Site();
        string order = MakeOrder(971, "9819700971", 1500);
        // Counts taken before the answer let reruns on the same database check increments instead
        // of totals.
        long payments = Site.Count("SELECT COUNT(*) FROM RegistrationPaymentModels WHERE RegistrationID = 971 AND TransactionID = @t", ("@t", "I5TXN" + order));
        int sms = Site.SmsLog().Split('\n').Count(l => l.StartsWith("9819700971\t"));

        var (url, body) = await PaytmAnswers(site, order, "TXN_SUCCESS", true);

        Assert.Equal("/RegistrationPaytm/Success", url);
        Assert.Contains("Payment received", body);
        Assert.Equal("Paid", Site.Scalar("SELECT PaymentStatus FROM RegistrationModels WHERE RegistrationID = 971"));
        Assert.Equal(payments + 1, Site.Count("SELECT COUNT(*) FROM RegistrationPaymentModels WHERE RegistrationID = 971 AND TransactionID = @t AND Amount = 1500 AND PaymentStatus = 'TXN_SUCCESS'", ("@t", "I5TXN" + order)));
        var log = Site.SmsLog();
        // Exactly two new SMS lines go to the member's mobile, one for registration and one for
        // the receipt.
        Assert.Equal(sms + 2, log.Split('\n').Count(l => l.StartsWith("9819700971\t")));
        Assert.Contains("9819700971\tDear I5 Member, Thank You, You are successfully registered with Greenleaf Medicals Your registrationID is I5REF971", log);
        Assert.Contains("9819700971\tI5 Member, Registered with us, Membership ID: I5REF971 and receipt Amount Rs 1500", log);
    }

    [Fact]
    public async Task TestAnswersTheTokenOfTheSignedRequest()
    {
        var (_, body) = await new Site().Get("/RegistrationPaytm/Test");

        // The body is a JSON string whose content is itself JSON, so it is deserialized to a
        // string first and then parsed.
        var answer = JsonDocument.Parse(JsonSerializer.Deserialize<string>(body)).RootElement.GetProperty("body");
        Assert.Equal("S", answer.GetProperty("resultInfo").GetProperty("resultStatus").GetString());
        Assert.NotEmpty(answer.GetProperty("txnToken").GetString());
    }
}
