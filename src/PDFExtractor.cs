/*
 * Groups PDF and OCR helpers built on iTextSharp and Tesseract that share no state beyond the
 * static logger. Text is pulled from chosen pages by extractTextusingIText or from an image by one
 * of the two Tesseract paths, and searchISBN narrows such text to a 9-to-13 character ISBN
 * candidate. ManipulatePdf stamps an XMP packet holding an ISBN into a copy of a PDF, while
 * constructSchemaWithISBN writes an ISBN into an XML template. Some failures print or show their
 * message and return null; others propagate as exceptions.
 */
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using System.Text.RegularExpressions;
using iTextSharp.text.xml.xmp;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text.factories;
using Tesseract;

namespace ExtractISBNFromPDF
{
    class PDFExtractor
    {
        static Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Pages are 1-based and the range is inclusive, so 2 to 4 joins pages 2, 3 and 4 with no
        /// separator between them, and a startPage above endPage gives an empty string. Any
        /// exception returns null and drops the text already gathered.
        /// </summary>
        public string extractTextusingIText(string fullFileName, int startPage, int endPage)
        {
            logger.Log(LogLevel.Trace, "Using IText to extract text...");
            StringBuilder text = new StringBuilder();
            PdfReader reader = null;
            ITextExtractionStrategy strategy = null;
            string currentText = null;
            try
            {
                for (int i = startPage; i <= endPage; i++)
                {
                    // A reader is opened and closed for each page, so the file is parsed again for
                    // every page.
                    reader = new PdfReader(fullFileName);
                    strategy = new SimpleTextExtractionStrategy();
                    currentText = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                    // Encodes the text with Encoding.Default and decodes it back, so only
                    // characters that encoding can hold survive.
                    currentText = System.Text.Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(currentText)));
                    text.Append(currentText);
                    reader.Close();
                }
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
        /// Needs English data in a tessdata folder under the working directory. The image is
        /// deskewed into a new Pix, and the original is disposed before recognition. A failure is
        /// shown in a message box and yields null.
        /// </summary>
        public string doTesserOCRUsingLibrary(string fullFileName)
        {
            try
            {
                logger.Log(LogLevel.Trace, "Doing OCR Using Library on " + fullFileName);
                TesseractEngine engine;
                engine = new TesseractEngine(@"./tessdata", "eng", EngineMode.TesseractOnly);
                engine.DefaultPageSegMode = PageSegMode.AutoOsd;
                Pix loaded = Pix.LoadFromFile(fullFileName);
                Pix img = loaded.Deskew();
                loaded.Dispose();
                Page recognized = engine.Process(img);
                string OCRText = recognized.GetText();
                recognized.Dispose();
                img.Dispose();
                engine.Dispose();
                return OCRText;
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }

        }

        /// <summary>
        /// The output base rebuilds the input's own full path from its directory and name. For
        /// C:\scans\p1.jpg, Tesseract writes C:\scans\p1.jpg.txt, which is read back and then
        /// deleted.
        /// </summary>
        public string doTesseractOCRUsingCMDLN(string fullFileName, string TesseractFullPath)
        {
            logger.Log(LogLevel.Trace, "Doing OCR Using CMDLine on " + fullFileName);

            FileInfo inputFile = new FileInfo(fullFileName);
            DirectoryInfo directory = inputFile.Directory;
            string fullDirPath = directory.FullName;
            string outputFile = Path.Combine(fullDirPath, inputFile.Name);
            string p_name = "\"" + fullFileName + "\"";
            string outp_name = "\"" + outputFile + "\"";

            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = TesseractFullPath;
            prc.StartInfo.Arguments = p_name + " " + outp_name + " -psm 1";
            prc.StartInfo.UseShellExecute = false;
            prc.StartInfo.RedirectStandardOutput = true;
            prc.Start();
            // Stdout is read to the end before WaitForExit, since waiting first could hang once
            // the redirected pipe buffer fills.
            string output = prc.StandardOutput.ReadToEnd();
            prc.WaitForExit();

            Console.WriteLine("Output:");
            Console.WriteLine(output);
            string text = System.IO.File.ReadAllText(outputFile + ".txt");
            System.IO.FileInfo txtFile = new FileInfo(outputFile + ".txt");
            txtFile.Delete();
            return text;

        }

        /// <summary>
        /// Takes the text from the first uppercase ISBN onward, keeps a 26-character window and
        /// reduces it to digits and X. For "ISBN: 0-306-40615-2 (pbk)", the parenthesis becomes
        /// eight spaces, so the window ends inside them before "pbk", and "0306406152" is returned.
        /// </summary>
        public string searchISBN(string s)
        {
            logger.Log(LogLevel.Trace, "Searching ISBN inside text:" + s);
            string isbn = null;
            int isbn_index = s.IndexOf("ISBN");
            //if found, take 26chars and search for numbers
            isbn = s.Substring(isbn_index);
            // Separators, a later spaced ISBN label and a spaced 1 2 3 4 5 run become spaces.
            // These spaces count toward the 26-character window and are removed only after the
            // cut, which pushes whatever follows out of the candidate.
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
            isbn = Regex.Replace(isbn, "isbn10", "");
            isbn = Regex.Replace(isbn, "ISBN10", "");
            isbn = Regex.Replace(isbn, "ISBN13", "");
            isbn = Regex.Replace(isbn, "isbn13", "");
            // The 10 and 13 label forms are stripped before the bare label; the other order would
            // leave those digits in front of the number.
            isbn = Regex.Replace(isbn, "isbn", "");
            isbn = Regex.Replace(isbn, "ISBN", "");
            //common ocr error.
            isbn = Regex.Replace(isbn, "O", "0");
            //last resort, throw everything out left with digits.
            isbn = Regex.Replace(isbn, "[^0-9xX]", "");
            // Results are capped at 13 characters, and anything below 9 is rejected, so "ISBN
            // 12345" reduces to "12345" and returns null.
            if (isbn.Length >= 13)
            {
                isbn = isbn.Substring(0, 13);
            }
            if (isbn.Length >= 9)
            {
                logger.Log(LogLevel.Trace, "SearchISBN Procedure Found:" + s);
                return isbn;
            }
            logger.Log(LogLevel.Trace, "SearchISBN Procedure Found Nothing.");
            return null;

        }

        /// <summary>
        /// Copies inputFile to outputFile with an XMP packet holding the basic schema plus a PRISM
        /// description with a fixed isbn value, and flattens any form fields.
        /// </summary>
        public void ManipulatePdf(String inputFile, String outputFile)
        {
            XmlDocument sch_doc = new XmlDocument();
            sch_doc.Load(@"XMLFILE3.txt");
            PdfReader reader = new PdfReader(inputFile);//read
            using (FileStream fs = new FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.None))
            using (PdfStamper stamper = new PdfStamper(reader, fs))
            {
                XmpBasicSchema basicSchema = new XmpBasicSchema();
                MemoryStream ms = new MemoryStream();
                XmpWriter xmp = new XmpWriter(ms);
                xmp.AddRdfDescription(basicSchema);
                xmp.Close();
                // The description ends with its own closing rdf:RDF tag because it replaces the
                // packet's closing tag rather than being inserted before it.
                string prismDescription = " <rdf:Description xmlns:prism=";
                string prismNamespace = @"http://prismstandard.org/namespaces/basic/2.0/";
                prismNamespace = "\"" + prismNamespace + "\"";
                prismDescription = prismDescription + prismNamespace + " rdf:about=\"\">" + "<prism:isbn>9783540721215</prism:isbn>" + "</rdf:Description>" + "</rdf:RDF>";

                String text = System.Text.Encoding.ASCII.GetString(ms.ToArray());
                text = text.Replace("</rdf:RDF>", prismDescription);
                ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));
                text = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                MessageBox.Show(text);
                stamper.XmpMetadata = ms.ToArray();
                stamper.FormFlattening = true;
                stamper.Close();
            }

        }

        public string ReadXmpMetadata(byte[] src)
        {
            logger.Log(LogLevel.Trace, "Procedure ReadXmpMetadata Called ");

            PdfReader reader = new PdfReader("D:\\rrrrr\\Unknown\\Unknown\\CalireISN\\Unknown changed - Unknown.pdf");
            byte[] meta = reader.Metadata;
            String xmp = System.Text.Encoding.UTF8.GetString(meta, 0, meta.Length);
            FileStream fs = new FileStream("D:\\rrrrr\\Unknown\\Unknown\\CalireISN\\Unknown changed - Unknown.meta.txt", System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.None);
            Byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(xmp);
            fs.Write(bytes, 0, bytes.Length);
            fs.Flush();
            fs.Close();
            return null;
        }

        /// <summary>
        /// Sets three ISBN slots: the value node beside xmpidq:Scheme (taken as the last child of
        /// Scheme's parent), plus pdfx:isbn and prism:isbn. If the template lacks any of these,
        /// SelectSingleNode returns null and the next line throws.
        /// </summary>
        public MemoryStream constructSchemaWithISBN(string ISBN)
        {
            logger.Log(LogLevel.Trace, "Procedure constructSchemaWithISBN Called with ISBN " + ISBN);
            XmlDocument sch_doc = new XmlDocument();
            sch_doc.Load(@"CalibreTextTemplate.txt");

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(sch_doc.NameTable);
            nsmgr.AddNamespace("xmpidq", "http://ns.adobe.com/xmp/Identifier/qual/1.0/");
            XmlNode schemNode = sch_doc.SelectSingleNode("//xmpidq:Scheme", nsmgr);
            XmlNode schemValueNode = schemNode.ParentNode.LastChild;
            schemValueNode.InnerText = ISBN;

            nsmgr.AddNamespace("pdfx", "http://ns.adobe.com/pdfx/1.3/");
            XmlNode pdfxISBNNode = sch_doc.SelectSingleNode("//pdfx:isbn", nsmgr);
            pdfxISBNNode.InnerText = ISBN;

            nsmgr.AddNamespace("prism", "http://prismstandard.org/namespaces/basic/2.0/");
            XmlNode prismISBNNode = sch_doc.SelectSingleNode("//prism:isbn", nsmgr);
            prismISBNNode.InnerText = ISBN;

            MemoryStream sch_stream = new MemoryStream();
            sch_doc.Save(sch_stream);
            sch_stream.Flush();
            // The returned stream is already closed; ToArray still works on a closed MemoryStream,
            // but reading or seeking does not.
            sch_stream.Close();
            return sch_stream;


        }
    }
}
