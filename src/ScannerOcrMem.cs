/*
 * Finds an ISBN by OCR of page images held in memory. Pages 1 to 10 are extracted as image files
 * into the book's thumbnails folder. Each image is read with the Tesseract library and searched,
 * and the first ISBN found is stored on the book.
 */
using System.Drawing;
using System.Linq;
using Fluent.IO;
using NLog;

namespace ExtractISBNFromPDF
{
    partial class Scanner
    {
        /// <summary>
        /// OCR in memory with the Tesseract library over the images of pages 1 to 10, stopping at
        /// the first ISBN.
        /// </summary>
        public string ocrMemScan(Book b)
        {
            logger.Log(LogLevel.Trace, "Procedure ocrMemScan called on " + b.FullName);
            string isbn = null;
            pdfWorks.extractImages(b.FullName, b.ThumbnailsTempDir, 1, 10);
            Path files = Path.Get(b.ThumbnailsTempDir).Files(e => new[] { ".tiff", ".bmp", ".jpg", ".jpeg", ".png", ".tif" }.Contains(e.Extension));
            string[] files_fullpaths = files.FullPaths;
            for (int i = 0; i < files_fullpaths.Length && isbn == null; i++)
            {
                // The using block disposes each bitmap before the next one opens, so GDI+ stops
                // holding the file.
                using (Bitmap image = new Bitmap(files_fullpaths[i]))
                {
                    isbn = pdfWorks.searchISBN(pdfWorks.doTesserOCRUsingLibrary(image));
                }
            }

            if (isbn != null)
            {
                b.updateBook(isbn);
                return isbn;
            }

            return null;
        }
    }
}
