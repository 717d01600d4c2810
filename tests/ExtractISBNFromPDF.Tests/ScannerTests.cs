/*
 * Checks the scanners on small generated PDFs. It covers text extraction over a page range, the
 * ISBN search rules on plain strings, command-line OCR on an image-only PDF, and Scan on an
 * image-only PDF.
 */
using System.IO;
using Xunit;

namespace ExtractISBNFromPDF.Tests
{
    public class ScannerTests
    {
        [Fact]
        public void TextScanFindsTheIsbnOnALaterPageAndNullWithoutOne()
        {
            string dir = TestPdf.NewFolder();
            Book withIsbn = new Book(TestPdf.Text(Path.Combine(dir, "with.pdf"), "A title", "ISBN-13: 978-0-306-40615-7"), dir);
            Book without = new Book(TestPdf.Text(Path.Combine(dir, "without.pdf"), "No number here"), dir);
            Scanner scanner = new Scanner();

            // Both extractors read pages 1 to 2. The ISBN sits on page 2, so TextScan must look
            // past the first page, and it stores what it finds on the book.
            Assert.Contains("A title", new PdfInfoWorks().extractTextusingIText(withIsbn.FullName, 1, 2));
            Assert.Contains("A title", new PDFExtractor().extractTextusingIText(withIsbn.FullName, 1, 2));
            Assert.Equal("9780306406157", scanner.TextScan(withIsbn));
            Assert.Equal("9780306406157", withIsbn.Isbn);
            Assert.Null(scanner.TextScan(without));
            Assert.Null(without.Isbn);
        }

        [Fact]
        public void SearchIsbnRules()
        {
            PdfInfoWorks works = new PdfInfoWorks();
            // Hyphens and spaces are dropped and the prefix matches in any case. A trailing X
            // stays, and a letter O among the digits reads as zero.
            Assert.Equal("9780306406157", works.searchISBN("Copyright ISBN-13: 978-0-306-40615-7 printed"));
            Assert.Equal("0306406152", works.searchISBN("isbn-10: 0-306-40615-2"));
            Assert.Equal("9780306406157", works.searchISBN("Isbn 978 0 306 40615 7"));
            Assert.Equal("080442957X", works.searchISBN("ISBN 0-8044-2957-X"));
            Assert.Equal("9780306406157", works.searchISBN("ISBN 978-O-306-40615-7"));
            // The first match wins, and nine digits are accepted but eight are not. A number 20
            // spaces after the prefix is not matched, and a digit group after a full number is not
            // appended.
            Assert.Equal("123456789", works.searchISBN("ISBN 123456789, ISBN 987654321"));
            Assert.Equal("9780306406157", works.searchISBN("ISBN 978-0-306-40615-7 99"));
            Assert.Null(works.searchISBN("ISBN" + new string(' ', 20) + "123456789"));
            Assert.Null(works.searchISBN("ISBN 12345678"));
            Assert.Null(works.searchISBN("no number"));
            Assert.Null(works.searchISBN(null));
        }

        [Fact]
        public void OcrScanReadsAnImageOnlyPdfAndCleansUp()
        {
            string dir = TestPdf.NewFolder();
            Book b = new Book(TestPdf.Image(Path.Combine(dir, "scan.pdf"), "ISBN 978-3-16-148410-0"), dir);

            // OCR finds the number, stores it on the book and removes the temporary thumbnails
            // folder. A Scanner made without a Tesseract path finds nothing.
            Assert.Equal("9783161484100", new Scanner("/usr/bin/tesseract").ocrScan(b));
            Assert.Equal("9783161484100", b.Isbn);
            Assert.False(Directory.Exists(b.ThumbnailsTempDir));
            Assert.Null(new Scanner().ocrScan(new Book(b.FullName, dir)));
        }

        [Fact]
        public void ScanFallsBackToOcrInMemory()
        {
            string dir = TestPdf.NewFolder();
            Book b = new Book(TestPdf.Image(Path.Combine(dir, "scan.pdf"), "ISBN 978-3-16-148410-0"), dir);

            // Without a Tesseract path, Scan still reads the number from an image-only PDF and
            // marks the book processed.
            Assert.Equal("9783161484100", new Scanner().Scan(b));
            Assert.True(b.IsProcessed);
        }
    }
}
