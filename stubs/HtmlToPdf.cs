// Stand-in for the Select.HtmlToPdf converter (no package of it is served here): the members that
// TextLib uses, handing the work to Debian's wkhtmltopdf.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace Select.HtmlToPdf
{
    /// <summary>
    /// Close does nothing in this stub; in the Select.HtmlToPdf library it closes the document and
    /// releases its resources.
    /// </summary>
    public enum PdfPageSize { A4, Custom }

    public class HtmlToPdfOptions
    {
        public PdfPageSize PdfPageSize { get; set; }
        // Width and height in points, for PdfPageSize.Custom.
        public SizeF PdfPageCustomSize { get; set; }
    }

    public class PdfDocument
    {
        readonly byte[] content;

        internal PdfDocument(byte[] content)
        {
            this.content = content;
        }

        public void Save(string path)
        {
            File.WriteAllBytes(path, content);
        }

        public void Close()
        {
        }
    }

    public class HtmlToPdf
    {
        public HtmlToPdfOptions Options { get; } = new HtmlToPdfOptions();

        public PdfDocument ConvertUrl(string url)
        {
            string output = Path.GetTempFileName();
            string size = Options.PdfPageSize == PdfPageSize.A4 ? "--page-size A4"
                : string.Format(CultureInfo.InvariantCulture, "--page-width {0}mm --page-height {1}mm", Options.PdfPageCustomSize.Width * 25.4 / 72, Options.PdfPageCustomSize.Height * 25.4 / 72);
            ProcessStartInfo start = new ProcessStartInfo("wkhtmltopdf", "--quiet " + size + " \"" + url + "\" \"" + output + "\"") { UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0 && new FileInfo(output).Length == 0)
                {
                    throw new Exception("wkhtmltopdf failed with exit code " + process.ExitCode);
                }
            }
            byte[] content = File.ReadAllBytes(output);
            File.Delete(output);
            return new PdfDocument(content);
        }
    }
}
