// Stand-in for iTextSharp 5's text extraction (iTextSharp.text.pdf.parser), which
// iTextSharp.LGPLv2.Core lacks. It hands the work on to PdfPig.
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
    }

    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
    }

    public static class PdfTextExtractor
    {
        /// <summary>
        /// The text of page pageNumber (1-based), its lines kept apart. A page past the end throws.
        /// </summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            RandomAccessFileOrArray file = reader.SafeFile;
            file.ReOpen();
            file.Seek(0);
            byte[] bytes = new byte[file.Length];
            file.ReadFully(bytes);
            file.Close();
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(bytes))
            {
                return ContentOrderTextExtractor.GetText(document.GetPage(pageNumber));
            }
        }
    }
}
