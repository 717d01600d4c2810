/*
 * Wraps iTextSharp and Tesseract in per-call helpers that share only the static logger. The
 * helpers check that a file exists, read and write a PDF's XMP metadata, pull text from page
 * ranges, save embedded JPEGs, run OCR, pick an ISBN out of text and fill XMP or OPF templates
 * with it. Scanner feeds page text or OCR text from these helpers into searchISBN. Several methods
 * return null when the input file is missing. The two metadata-writing methods instead return the
 * string "true" on success or an error message.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using System;
using NLog;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using Tesseract;


namespace ExtractISBNFromPDF
{
    public class PdfInfoWorks
    {
        static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public bool CheckExist(string path)
        {
            if (System.IO.File.Exists(path))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the XMP bytes as iTextSharp reads them, or null when the file is missing or
        /// opening it throws; the exception is swallowed without logging.
        /// </summary>
        public byte[] ExtractXmpMetadata(string src)
        {
            logger.Log(LogLevel.Trace, "Procedure ExtractXmpMetadata Called on "+src);
            if (!CheckExist(src))
            {
                return null;
            }
            else
            {
                PdfReader reader = null;
                byte[] meta = null;
                try
                {
                    reader = new PdfReader(src);
                    meta = reader.Metadata;
                    reader.Close();
                    return meta;
                }
                catch (Exception e)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns "true" after writing the XMP bytes to outputFile, which is created or
        /// overwritten. A missing source gives a fixed message, and any exception closes what was
        /// opened and returns the exception message, so callers must compare the result with
        /// "true".
        /// </summary>
        public string ExtractXmpMetadataToFile(string src, string outputFile)
        {
            logger.Log(LogLevel.Trace, "Procedure ExtractXmpMetadataToFile Called on " + src+ " Output to "+outputFile);
            if (!CheckExist(src))
            {
                return "Files does not exist!";
            }
            else
            {
                PdfReader reader = null;
                byte[] meta = null;
                FileStream fs = null;
                try
                {
                    reader = new PdfReader(src);
                    meta = reader.Metadata;
                    fs = new FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.None);
                    fs.Write(meta, 0, meta.Length);
                    fs.Flush();
                    fs.Close();
                    reader.Close();
                    return "true";
                }
                catch (Exception e)
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    return e.Message;
                }

            }
        }

        /// <summary>
        /// Copies src to outputFile with its XMP metadata replaced by metaData; the stamper writes
        /// the new PDF into fs when closed. Results follow ExtractXmpMetadataToFile: "true", the
        /// missing-file message or the exception message.
        /// </summary>
        public string WriteXmpMetaData(string src, string outputFile, byte[] metaData)
        {
            logger.Log(LogLevel.Trace, "Procedure WriteXmpMetaData Called on " + src + " Output to " + outputFile);
            if (!CheckExist(src))
            {
                return "Files does not exist!";
            }
            else
            {
                PdfReader reader = null;
                PdfStamper pdfstamper = null;
                FileStream fs = null;

                try
                {
                    reader = new PdfReader(src);
                    fs = new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite);
                    pdfstamper = new PdfStamper(reader, fs);
                    pdfstamper.XmpMetadata = metaData;
                    pdfstamper.Close();
                    reader.Close();
                    return "true";
                }
                catch (Exception e)
                {
                    logger.Log(LogLevel.Trace, "Procedure WriteXmpMetaData Exception  " + e.Message);
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    return e.Message;
                }
            }
        }

        public string searchISBN(string s)
        {
            logger.Log(LogLevel.Trace, "Procedure searchISBN called on  " + s);
            if (s == null)
            {
                return null;
            }
            // Returns null at once for null text or for text with no isbn in any case, since the
            // Substring below needs a found index. Matching here ignores case, so "Isbn" or "isbn"
            // also starts the candidate, unlike the uppercase-only search in PDFExtractor.
            if (s.IndexOf("isbn", 0, StringComparison.CurrentCultureIgnoreCase) == -1)
            {
                return null;
            }
            string isbn = null;
            int isbn_index = s.IndexOf("ISBN", 0, StringComparison.CurrentCultureIgnoreCase);
            //if found, take 26chars and search for numbers
            isbn = s.Substring(isbn_index);
            // Separators become spaces that count toward the 26-character window and are stripped
            // only after the cut. For "ISBN 0-306-40615-2; 2nd ed.", the semicolon becomes eight
            // spaces and the window stops inside them, giving "0306406152" rather than picking up
            // the 2 of "2nd".
            isbn = isbn.Replace(",", "        ");
            isbn = Regex.Replace(isbn, ",", "        ");
            isbn = Regex.Replace(isbn, "\\(", "        ");
            isbn = Regex.Replace(isbn, ";", "        ");
            isbn = Regex.Replace(isbn, "©", "        ");
            isbn = Regex.Replace(isbn, " ISBN", "          ");
            isbn = Regex.Replace(isbn, " isbn", "          ");
            isbn = Regex.Replace(isbn, " 1 2 3 4 5", "        ");

            //limit range.
            if (isbn.Length >= 26)
            {
                isbn = isbn.Substring(0, 26);
            }
            isbn = Regex.Replace(isbn, ":", "");
            isbn = Regex.Replace(isbn, "-", "");
            isbn = Regex.Replace(isbn, " ", "");
            // The 10 and 13 label forms are removed before the bare label, so their digits are not
            // left in front of the number.
            isbn = Regex.Replace(isbn, "isbn10", "", RegexOptions.IgnoreCase);
            isbn = Regex.Replace(isbn, "ISBN10", "");
            isbn = Regex.Replace(isbn, "ISBN13", "");
            isbn = Regex.Replace(isbn, "isbn13", "", RegexOptions.IgnoreCase);
            isbn = Regex.Replace(isbn, "isbn", "");
            // A mixed-case "Isbn" survives here, but its letters are dropped by the digit filter
            // below.
            isbn = Regex.Replace(isbn, "ISBN", "");
            //common ocr error.
            isbn = Regex.Replace(isbn, "O", "0");
            //last resort, throw everything out left with digits.
            isbn = Regex.Replace(isbn, "[^0-9xX]", "");

            // The result keeps at most 13 characters and needs at least 9, so a 10-digit ISBN
            // passes whole while "ISBN 12345" yields null.
            if (isbn.Length >= 13)
            {
                isbn = isbn.Substring(0, 13);
            }
            if (isbn.Length >= 9)
            {
                logger.Log(LogLevel.Trace, "Procedure searchISBN found ISBN:  " + isbn);
                return isbn;
            }
            return null;

        }

        /// <summary>
        /// Reads XMPTemplate.txt from the working directory and replaces every ten-zero placeholder
        /// with the ISBN. It returns UTF-8 bytes of the type WriteXmpMetaData takes as metaData,
        /// and a null ISBN returns null before the file is read.
        /// </summary>
        public byte[] constructSchemaWithISBN(string ISBN)
        {
            logger.Log(LogLevel.Trace, "Procedure constructSchemaWithISBN called on  " + ISBN);
            if (ISBN == null)
            {
                return null;
            }
            string XMPTemplate = System.IO.File.ReadAllText("XMPTemplate.txt");
            XMPTemplate = XMPTemplate.Replace("0000000000", ISBN);
            return System.Text.Encoding.UTF8.GetBytes(XMPTemplate);
        }



        /// <summary>
        /// Applies the same substitution as constructSchemaWithISBN to OPFTemplate.txt.
        /// </summary>
        public byte[] GenerateOPF(string ISBN)
        {
            logger.Log(LogLevel.Trace, "Procedure GenerateOPF called on  " + ISBN);
            string OPFTemplate = System.IO.File.ReadAllText("OPFTemplate.txt");
            OPFTemplate = OPFTemplate.Replace("0000000000", ISBN);
            return System.Text.Encoding.UTF8.GetBytes(OPFTemplate);


        }





        /// <summary>
        /// Unlike the PDFExtractor version, one reader serves the whole inclusive, 1-based page
        /// range and is closed once after the loop. A missing file or any exception returns null
        /// instead of partial text.
        /// </summary>
        public string extractTextusingIText(string fullFileName, int startPage, int endPage)
        {
            logger.Log(LogLevel.Trace, "Procedure extractTextusingIText called on  "+fullFileName);
            if (!CheckExist(fullFileName))
            {
                return null;
            }
            StringBuilder text = new StringBuilder();
            PdfReader reader = null;
            ITextExtractionStrategy strategy = null;
            string currentText = null;
            try
            {
                reader = new PdfReader(fullFileName);
                for (int i = startPage; i <= endPage; i++)
                {
                    strategy = new SimpleTextExtractionStrategy();
                    currentText = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                    // Round-trips the text through Encoding.Default, so only characters that
                    // encoding can represent survive.
                    currentText = System.Text.Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(currentText)));
                    text.Append(currentText);

                }
                reader.Close();
                return text.ToString();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.Message);
                if (reader != null)
                {
                    reader.Close();
                }
                return null;
            }
        }
        /// <summary>
        /// Writes the JPEG images (DCTDecode, their raw streams) of pages startPage to endPage into
        /// outputDir, created when missing. Pages past the end are left out.
        /// </summary>
        public void extractImages(string fullFileName, string outputDir, int startPage, int endPage)
        {
            logger.Log(LogLevel.Trace, "Procedure extractImages called on  " + fullFileName + " Output to " + outputDir);
            if (!CheckExist(fullFileName))
            {
                return;
            }
            try
            {
                Directory.CreateDirectory(outputDir);
                PdfReader reader = new PdfReader(fullFileName);
                for (int i = startPage; i <= endPage && i <= reader.NumberOfPages; i++)
                {
                    // Only image XObjects listed directly in the page resources are checked, not
                    // those nested inside form XObjects. A page without resources or XObjects is
                    // skipped.
                    PdfDictionary resources = (PdfDictionary)PdfReader.GetPdfObject(reader.GetPageN(i).Get(PdfName.Resources));
                    PdfDictionary xObjects = resources == null ? null : (PdfDictionary)PdfReader.GetPdfObject(resources.Get(PdfName.Xobject));
                    if (xObjects == null)
                    {
                        continue;
                    }
                    int n = 0;
                    foreach (PdfName key in xObjects.Keys)
                    {
                        PrStream stream = PdfReader.GetPdfObject(xObjects.Get(key)) as PrStream;
                        // Only streams whose Filter is the single name DCTDecode match, and their
                        // raw undecoded bytes already form a JPEG file. The counter n numbers
                        // matches per page, so page 3 with two JPEGs gives page3_0.jpg and
                        // page3_1.jpg.
                        if (stream != null && PdfName.Image.Equals(stream.Get(PdfName.Subtype)) && PdfName.Dctdecode.Equals(stream.Get(PdfName.Filter)))
                        {
                            File.WriteAllBytes(Path.Combine(outputDir, "page" + i + "_" + n++ + ".jpg"), PdfReader.GetStreamBytesRaw(stream));
                        }
                    }
                }
                reader.Close();
            }
            catch (Exception e)
            {
                // Errors are logged at Trace level and swallowed, so callers get no sign that
                // extraction stopped early.
                logger.Log(LogLevel.Trace, "Procedure extractImages Exception: " + e.Message);
            }
        }

        /// <summary>
        /// Returns null unless both the image and the Tesseract executable exist. Tesseract writes
        /// its text next to the image, named as the image's full path plus .txt; for example,
        /// C:\tmp\page1_0.jpg gives C:\tmp\page1_0.jpg.txt, which is read and then deleted.
        /// </summary>
        public string doTesseractOCRUsingCMDLN(string fullFileName, string TesseractFullPath)
        {
            logger.Log(LogLevel.Trace, "Procedure doTesseractOCRUsingCMDLN called on :  " + fullFileName);
            logger.Log(LogLevel.Trace, "Procedure doTesseractOCRUsingCMDLN using tesseract.exe at :  " + TesseractFullPath);
            if (!CheckExist(fullFileName))
            {
                return null;
            }
            if(!CheckExist(TesseractFullPath))
            {
                return null;
            }
            FileInfo inputFile = new FileInfo(fullFileName);
            DirectoryInfo directory = inputFile.Directory;
            string fullDirPath = directory.FullName;
            string outputFile = Path.Combine(fullDirPath, inputFile.Name);
            string p_name = "\"" + fullFileName + "\"";
            string outp_name = "\"" + outputFile + "\"";
            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = TesseractFullPath;
            // The console window is hidden, and --psm 1 selects page segmentation mode 1. Stdout
            // is read before WaitForExit so a full pipe cannot block the child.
            prc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            prc.StartInfo.CreateNoWindow = true;
            prc.StartInfo.Arguments = p_name + " " + outp_name + " --psm 1";
            prc.StartInfo.UseShellExecute = false;
            prc.StartInfo.RedirectStandardOutput = true;
            prc.Start();
            string output = prc.StandardOutput.ReadToEnd();
            prc.WaitForExit();

            string text = System.IO.File.ReadAllText(outputFile + ".txt");
            System.IO.FileInfo txtFile = new FileInfo(outputFile + ".txt");
            txtFile.Delete();
            return text;
        }

        /// <summary>
        /// Runs the English engine from ./tessdata directly on the bitmap in automatic mode with
        /// orientation detection. A null bitmap gives null, but an exception returns its message
        /// text in place of OCR text.
        /// </summary>
        public string doTesserOCRUsingLibrary(Bitmap imgBitmap)
        {
            if(imgBitmap==null)
            {
                return null;
            }
            try
            {
                logger.Log(LogLevel.Trace, "Procedure doTesserOCRUsingLibrary ");
                TesseractEngine engine;
                engine = new TesseractEngine(@"./tessdata", "eng", EngineMode.Default);
                engine.DefaultPageSegMode = PageSegMode.AutoOsd;
                Page ocrPage = engine.Process(imgBitmap);
                string OCRText = ocrPage.GetText();
                ocrPage.Dispose();
                engine.Dispose();
                return OCRText;
            }
            catch(Exception e)
            {
                logger.Log(LogLevel.Trace, "Procedure doTesserOCRUsingLibrary Exception:" + e.Message);
                return e.Message;
            }
        }

    }
}
