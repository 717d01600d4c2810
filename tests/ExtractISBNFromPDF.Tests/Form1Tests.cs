/*
 * Mostly drives Form1 end to end through its controls: the fields are filled and Scan is clicked.
 * The tests then check the listed rows, the saved files with their XMP and OPF contents, and the
 * persisted settings. One test calls PdfInfoWorks and Book directly. Each test works in fresh
 * folders from TestPdf.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ExtractISBNFromPDF.Properties;
using Xunit;

namespace ExtractISBNFromPDF.Tests
{
    public class Form1Tests
    {
        static T find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true searches all children, which reaches the radio buttons
            // inside the group box. Single fails if the name matches zero or several controls.
            return (T)form.Controls.Find(name, true).Single();
        }

        static ListViewItem[] scan(Form1 form, string source, string save, bool rename, bool xmp, bool opf, bool move)
        {
            find<TextBox>(form, "textBoxSource").Text = source;
            find<TextBox>(form, "textBoxSaveDir").Text = save;
            // Text-only mode is used; the Tesseract path is set so the settings round trip can be
            // checked.
            find<TextBox>(form, "textBoxTesseract").Text = "/usr/bin/tesseract";
            find<RadioButton>(form, "radioButtonScanTextOnly").Checked = true;
            find<CheckBox>(form, "checkBoxRenameWithNewISBN").Checked = rename;
            find<CheckBox>(form, "checkBoxReWriteNewXMP").Checked = xmp;
            find<CheckBox>(form, "checkBoxGenerateOPF").Checked = opf;
            find<CheckBox>(form, "checkBoxJustRenameOriginalFile").Checked = move;
            // PerformClick raises Click only on a button that can be selected, which needs a
            // visible form, so the tests show the form before using this helper.
            find<Button>(form, "buttonScan").PerformClick();
            return find<ListView>(form, "listViewResults").Items.Cast<ListViewItem>().ToArray();
        }

        [Fact]
        public void ScanListsTheBooksAndSavesThemWithXmpAndOpf()
        {
            string source = TestPdf.NewFolder();
            string save = TestPdf.NewFolder();
            // Three PDFs, one of them in a subfolder, plus a text file that must not appear in the
            // list.
            TestPdf.Text(Path.Combine(source, "one.pdf"), "ISBN-13: 978-0-306-40615-7");
            TestPdf.Text(Path.Combine(source, "sub", "two.pdf"), "A title", "ISBN 0-8044-2957-X");
            TestPdf.Text(Path.Combine(source, "none.pdf"), "No number here");
            File.WriteAllText(Path.Combine(source, "notes.txt"), "ISBN 978-0-306-40615-7");
            using (Form1 form = new Form1())
            {
                form.Show();
                ListViewItem[] rows = scan(form, source, save, true, true, true, false);

                // Only the three PDFs get rows. Names are sorted before comparing, so the walk
                // order does not matter.
                Assert.Equal(new[] { "none.pdf", "one.pdf", "two.pdf" }, rows.Select(r => Path.GetFileName(r.SubItems[0].Text)).OrderBy(n => n));
                // For each row with an ISBN, the original stays because move is off. The copy lies
                // in the save folder named as the ISBN, a space and the old name. Its XMP packet
                // and the .opf beside it both contain the ISBN.
                foreach (ListViewItem row in rows.Where(r => r.SubItems[1].Text != ""))
                {
                    string isbn = row.SubItems[1].Text;
                    string saved = row.SubItems[2].Text;
                    Assert.True(File.Exists(row.SubItems[0].Text));
                    Assert.StartsWith(save, saved);
                    Assert.Equal(isbn + " " + Path.GetFileName(row.SubItems[0].Text), Path.GetFileName(saved));
                    Assert.Contains(isbn, Encoding.UTF8.GetString(new PdfInfoWorks().ExtractXmpMetadata(saved)));
                    Assert.Contains(isbn, File.ReadAllText(Path.ChangeExtension(saved, ".opf")));
                }
                // ISBNs are listed without hyphens, and the ISBN-10 keeps its X. The PDF without a
                // number has an empty ISBN and no saved name.
                Assert.Equal(new[] { "", "080442957X", "9780306406157" }, rows.Select(r => r.SubItems[1].Text).OrderBy(i => i));
                Assert.Equal("", rows.Single(r => r.SubItems[1].Text == "").SubItems[2].Text);
                form.Close();
            }
            // After the form closes, no temporary thumbnails folder is left anywhere in the source
            // tree.
            Assert.Empty(Directory.GetDirectories(source, "* tempthumbnails", SearchOption.AllDirectories));

            // Reload rereads what FormClosing saved, and a new Form1 shows those values again
            // through loadSettings.
            Settings.Default.Reload();
            Assert.Equal(save, Settings.Default.saveDir);
            Assert.Equal("/usr/bin/tesseract", Settings.Default.tesseractFullName);
            Assert.True(Settings.Default.ScanTextOnly && Settings.Default.RenameWithNewISBNbool && Settings.Default.ReWriteNewXMPbool && Settings.Default.GenerateOPFbool);
            Assert.False(Settings.Default.OCRScan || Settings.Default.ScanTextThenOCR || Settings.Default.JustRenameOriginalFile);
            using (Form1 form = new Form1())
            {
                Assert.Equal(save, find<TextBox>(form, "textBoxSaveDir").Text);
                Assert.True(find<CheckBox>(form, "checkBoxGenerateOPF").Checked);
            }
        }

        [Fact]
        public void XmpRewriteReplacesAnExistingOutputAndSaveReportsAFailedWrite()
        {
            string dir = TestPdf.NewFolder();
            string book = TestPdf.Text(Path.Combine(dir, "one.pdf"), "ISBN 978-0-306-40615-7");
            string output = Path.Combine(dir, "out.pdf");
            // A 100000-character file, longer than the new PDF, already sits at the output path.
            // The output must end with the PDF trailer, which shows the old content was replaced
            // and not just overwritten from the start.
            File.WriteAllText(output, new string('x', 100000));
            PdfInfoWorks works = new PdfInfoWorks();
            Assert.Equal("true", works.WriteXmpMetaData(book, output, works.constructSchemaWithISBN("9780306406157")));
            Assert.EndsWith("%%EOF", File.ReadAllText(output).TrimEnd());

            // A file that is not a PDF still yields a Book, but with XMP rewriting on, its Save
            // returns false instead of throwing.
            File.WriteAllText(Path.Combine(dir, "bad.pdf"), "not a pdf");
            Book bad = new Book(Path.Combine(dir, "bad.pdf"), dir);
            bad.ReWriteNewXMPbool = true;
            bad.Isbn = "9780306406157";
            Assert.False(bad.Save());
        }

        [Fact]
        public void JustRenameOriginalFileMovesTheBookAndNothingIsWrittenWithoutRename()
        {
            string source = TestPdf.NewFolder();
            string save = TestPdf.NewFolder();
            string book = TestPdf.Text(Path.Combine(source, "one.pdf"), "ISBN 978-0-306-40615-7");
            using (Form1 form = new Form1())
            {
                form.Show();
                // Move alone writes nothing: without rename, the ISBN is found but the save folder
                // stays empty and the original stays in place.
                Assert.Equal("9780306406157", scan(form, source, save, false, false, false, true).Single().SubItems[1].Text);
                Assert.Empty(Directory.GetFileSystemEntries(save));
                Assert.True(File.Exists(book));

                // With rename also on, the original is moved, so only the saved path remains.
                string saved = scan(form, source, save, true, false, false, true).Single().SubItems[2].Text;
                Assert.False(File.Exists(book));
                Assert.True(File.Exists(saved));
                form.Close();
            }
        }
    }
}
