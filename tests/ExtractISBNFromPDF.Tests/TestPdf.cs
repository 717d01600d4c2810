/*
 * Builds the PDF fixtures the tests read, each at a caller-chosen path, typically inside a fresh
 * folder from NewFolder. Text puts each string on its own page as selectable text, while Image
 * draws a string into a JPEG, so that page carries pixels and no text layer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExtractISBNFromPDF.Tests
{
    /// <summary>
    /// Writes the PDFs the tests scan: pages of text, or one page holding a JPEG image of text.
    /// </summary>
    static class TestPdf
    {
        public static string NewFolder()
        {
            // The "N" GUID format gives 32 hex digits with no hyphens, so each call gets its own
            // folder and tests never share files.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "isbn-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Text(string path, params string[] pages)
        {
            // Unlike Image, this creates the parent folder first; FileMode.Create overwrites any
            // existing file.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                Document document = new Document();
                PdfWriter.GetInstance(document, fs);
                document.Open();
                foreach (string page in pages)
                {
                    document.NewPage();
                    document.Add(new Paragraph(page));
                }
                // Close runs inside the using block so the PDF is finished before the stream is
                // disposed.
                document.Close();
            }
            return path;
        }

        public static string Image(string path, string text)
        {
            using (Bitmap bitmap = new Bitmap(1200, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (System.Drawing.Font font = new System.Drawing.Font(FontFamily.GenericSansSerif, 40))
            using (MemoryStream jpeg = new MemoryStream())
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                g.Clear(System.Drawing.Color.White);
                g.DrawString(text, font, Brushes.Black, 40, 100);
                bitmap.Save(jpeg, ImageFormat.Jpeg);
                Document document = new Document();
                PdfWriter.GetInstance(document, fs);
                document.Open();
                iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(jpeg.ToArray());
                // ScaleToFit keeps the aspect ratio, so the 1200 by 300 bitmap becomes 500 by 125
                // points.
                image.ScaleToFit(500, 500);
                document.Add(image);
                document.Close();
            }
            return path;
        }
    }
}
