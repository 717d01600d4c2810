/*
 * Looks for an ISBN in a Book's PDF. TextScan reads pages 1 to 10 one at a time through
 * PdfInfoWorks and stops at the first page that yields a candidate; Scan falls back to ocrMemScan
 * only when that finds nothing. A found ISBN is passed to the book's updateBook, and Scan marks
 * the book processed whether or not one was found. ocrScan needs the Tesseract path from the first
 * constructor; with the parameterless one the path stays null, so every OCR call returns null.
 */
using System;
using System.Linq;
using ExtractISBNFromPDF;
using Fluent.IO;
using NLog;

namespace ExtractISBNFromPDF
{
    partial class Scanner
    {
        static Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private PdfInfoWorks pdfWorks = new PdfInfoWorks();
        private string tesseractFullName;
        private string recognizedBooksDirectory;
        public Scanner(string tesseractFullName)
        {
            this.tesseractFullName = tesseractFullName;
        }
        public Scanner() { }
        public string Scan(Book b)
        {
            logger.Log(LogLevel.Trace, "Scanning Book");
            string isbn = null;
            isbn = TextScan(b);
            if (isbn == null)
            {
                isbn = ocrMemScan(b);

            }
            if (isbn != null)
            {
                b.updateBook(isbn);
                b.IsProcessed = true;
                return isbn;
            }
            b.IsProcessed = true;
            return null;
        }


        public string RecognizedBooksDirectory
        {
            get { return recognizedBooksDirectory; }
            set { recognizedBooksDirectory = value; }
        }
        public string TextScan(Book b)
        {
            logger.Log(LogLevel.Trace, "Performing Text Scan..");
            int i = 1;
            string isbn = null;
            // If the ISBN is on page 4, pages 1 to 3 are read first and the loop ends with i at 5.
            // A page that fails to extract gives null text, which searchISBN also maps to null, so
            // scanning continues.
            while (i <= 10 && isbn == null)
            {
                string sourceText = pdfWorks.extractTextusingIText(b.FullName, i, i);
                isbn = pdfWorks.searchISBN(sourceText);
                i++;
            }
            if (isbn != null)
            {
                b.updateBook(isbn);
                logger.Log(LogLevel.Trace, "Text Scan Found ISBN:" + isbn);
                return isbn;

            }
            return null;
        }

        public string ocrScan(Book b)
        {
            string isbn = null;
            pdfWorks.extractImages(b.FullName, b.ThumbnailsTempDir, 1, 10);
            Path p = Path.Get(b.ThumbnailsTempDir);
            // The extension check is case-sensitive and also picks up any image files already in
            // the directory, alongside the JPEGs just extracted.
            Path files = p.Files(e => new[] { ".tiff", ".bmp", ".jpg", ".jpeg", ".png", ".tif" }.Contains(e.Extension));
            string[] files_fullpaths = files.FullPaths;
            for (int i = 0; i < files_fullpaths.Count() && isbn == null; i++)
            {
                string text = pdfWorks.doTesseractOCRUsingCMDLN(files_fullpaths[i], tesseractFullName);
                isbn = pdfWorks.searchISBN(text);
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
