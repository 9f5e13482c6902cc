using Evtetor.Models;
using Select.HtmlToPdf;
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;

namespace Evtetor
{
    // Text, date, file, page and SMS helpers that the controllers share.
    public static class TextLib
    {
        static readonly Random random = new Random();
        static readonly NumberFormatInfo IndianFormat = new NumberFormatInfo { NumberGroupSizes = new[] { 3, 2 } };

        public static DateTime SetDateDDMMYYYY(string date)
        {
            return DateTime.ParseExact(date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
        }

        public static string GetDateDDMMYYYY(string shortDate)
        {
            return DateTime.Parse(shortDate).ToString("dd-MM-yyyy");
        }

        public static string GetDeviceType()
        {
            string agent = (HttpContext.Current.Request.UserAgent ?? "").ToLower();
            if (agent.Contains("ipad") || agent.Contains("tablet") || (agent.Contains("android") && !agent.Contains("mobile")))
            {
                return "Tablet";
            }
            if (agent.Contains("mobi") || agent.Contains("iphone") || agent.Contains("android"))
            {
                return "Mobile";
            }
            return "Desktop";
        }

        public static string GetIPAddress()
        {
            HttpRequest request = HttpContext.Current.Request;
            string forwarded = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(forwarded))
            {
                return forwarded.Split(',')[0].Trim();
            }
            return request.UserHostAddress;
        }

        public static string GetMachineName(string ip)
        {
            try
            {
                return Dns.GetHostEntry(ip).HostName;
            }
            catch
            {
                return ip;
            }
        }

        public static string IndianRuppes(double amount)
        {
            return amount.ToString("N2", IndianFormat);
        }

        public static string IndianRuppes(string amount)
        {
            return IndianRuppes(Convert.ToDouble(amount));
        }

        public static string GetCaptcha()
        {
            const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            lock (random)
            {
                return new string(Enumerable.Range(0, 5).Select(i => letters[random.Next(letters.Length)]).ToArray());
            }
        }

        // Draws the code as UploadFiles/Captcha<session id>.png for the page to show.
        public static void DrawCaptch(string code)
        {
            HttpContext ctx = HttpContext.Current;
            string path = ctx.Server.MapPath("~/UploadFiles/Captcha" + ctx.Session.SessionID + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap bmp = new Bitmap(130, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold))
            {
                g.Clear(Color.WhiteSmoke);
                lock (random)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        g.DrawLine(Pens.Silver, random.Next(130), random.Next(40), random.Next(130), random.Next(40));
                    }
                }
                g.DrawString(code, font, Brushes.DarkGreen, 10, 6);
                bmp.Save(path, ImageFormat.Png);
            }
        }

        // Saves the file posted in the named input as UploadFiles/<name><extension>; "No" when none was posted.
        public static string UploadFilewithHTMLControl(string inputName, string name)
        {
            HttpContext ctx = HttpContext.Current;
            HttpPostedFile file = ctx.Request.Files[inputName];
            if (file == null || file.ContentLength == 0)
            {
                return "No";
            }
            string virtualPath = "~/UploadFiles/" + name + Path.GetExtension(file.FileName);
            string path = ctx.Server.MapPath(virtualPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            file.SaveAs(path);
            return virtualPath;
        }

        public static int GetMaxDataTableColoumn(DataTable dt, string column)
        {
            int max = 0;
            foreach (DataRow dr in dt.Rows)
            {
                max = Math.Max(max, Convert.ToInt32(dr[column]));
            }
            return max;
        }

        public static string GetCurrentWebsiteRoot()
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath.TrimEnd('/');
        }

        public static void CSHTMLtoHTML(string url, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (WebClient client = new WebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                File.WriteAllText(path, client.DownloadString(url));
            }
        }

        public static void HTMLtoPDF(string htmlPath, string pdfPath)
        {
            HtmlToPdf converter = new HtmlToPdf();
            converter.Options.PdfPageSize = PdfPageSize.A4;
            PdfDocument doc = converter.ConvertUrl(htmlPath);
            doc.Save(pdfPath);
            doc.Close();
        }

        // A receipt page 80 mm wide for a thermal printer.
        public static void HTMLtoPDFThermalPrinter(string htmlPath, string pdfPath)
        {
            HtmlToPdf converter = new HtmlToPdf();
            converter.Options.PdfPageSize = PdfPageSize.Custom;
            converter.Options.PdfPageCustomSize = new SizeF(227, 567);
            PdfDocument doc = converter.ConvertUrl(htmlPath);
            doc.Save(pdfPath);
            doc.Close();
        }

        // Asks the SMS gateway the URL; a gateway that does not answer gives "".
        public static string SendSMS(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    return client.DownloadString(url);
                }
            }
            catch (WebException)
            {
                return "";
            }
        }

        public static string SendSMS(string mobile, string message, string language)
        {
            SMSSetupModel setup;
            using (dbContext db = new dbContext())
            {
                setup = db.SMSSetupModels.FirstOrDefault(x => x.SmsSetupID == 1) ?? new SMSSetupModel();
            }
            string url = ConfigurationManager.AppSettings["SMSGateway"] + "/app/smsapi/index.php?key=" + Uri.EscapeDataString(setup.Password ?? "")
                + "&campaign=" + Uri.EscapeDataString(setup.RequestID ?? "") + "&routeid=" + Uri.EscapeDataString(setup.RouteID ?? "")
                + "&type=" + Uri.EscapeDataString(setup.SMSType ?? "") + "&contacts=" + Uri.EscapeDataString(mobile ?? "")
                + "&senderid=" + Uri.EscapeDataString(setup.Sender ?? "") + "&msg=" + Uri.EscapeDataString(message ?? "");
            return SendSMS(url);
        }
    }
}
