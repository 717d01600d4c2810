/*
 * Drives the main window. The folders, Tesseract path, scan mode and output options live in the
 * user settings. They are loaded into the controls at start and written back before each scan and
 * when the window closes. A scan walks the source folder and builds a Book for each file. It
 * copies the output options onto the book, asks one shared Scanner for an ISBN in the chosen mode,
 * and lists the result. The scan reads its options from Settings.Default and not from the
 * controls, so the settings must be saved first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ExtractISBNFromPDF.Properties;
using NLog;

namespace ExtractISBNFromPDF
{
    public partial class Form1 : Form
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        public Form1()
        {
            // The controls must exist before loadSettings writes into them, so these two calls
            // cannot swap.
            InitializeComponent();
            loadSettings();
        }

        private void loadSettings()
        {
            logger.Log(LogLevel.Trace, "Procedure loadSettings called");
            Settings settings = Settings.Default;
            textBoxSaveDir.Text = settings.saveDir;
            textBoxTesseract.Text = settings.tesseractFullName;
            // The three radio buttons share one group box, so checking one clears the others. If
            // the stored flags had more than one true, the last of these three assigned stays
            // checked.
            radioButtonScanTextOnly.Checked = settings.ScanTextOnly;
            radioButtonOCRScan.Checked = settings.OCRScan;
            radioButtonScanTextThenOCR.Checked = settings.ScanTextThenOCR;
            checkBoxRenameWithNewISBN.Checked = settings.RenameWithNewISBNbool;
            checkBoxReWriteNewXMP.Checked = settings.ReWriteNewXMPbool;
            checkBoxGenerateOPF.Checked = settings.GenerateOPFbool;
            checkBoxJustRenameOriginalFile.Checked = settings.JustRenameOriginalFile;
        }

        private void saveSettings()
        {
            logger.Log(LogLevel.Trace, "Procedure saveSettings called");
            Settings settings = Settings.Default;
            settings.saveDir = textBoxSaveDir.Text;
            settings.tesseractFullName = textBoxTesseract.Text;
            settings.ScanTextOnly = radioButtonScanTextOnly.Checked;
            settings.OCRScan = radioButtonOCRScan.Checked;
            settings.ScanTextThenOCR = radioButtonScanTextThenOCR.Checked;
            settings.RenameWithNewISBNbool = checkBoxRenameWithNewISBN.Checked;
            settings.ReWriteNewXMPbool = checkBoxReWriteNewXMP.Checked;
            settings.GenerateOPFbool = checkBoxGenerateOPF.Checked;
            settings.JustRenameOriginalFile = checkBoxJustRenameOriginalFile.Checked;
            // Save persists the user settings, so Reload or the next start of the program reads
            // these values back.
            settings.Save();
        }

        /// <summary>
        /// Scans every file under sourceDir as the settings ask and lists each book with its ISBN
        /// and, when saved, its new file name. Files that are not books are skipped.
        /// </summary>
        private void scanFolder(string sourceDir)
        {
            logger.Log(LogLevel.Trace, "Procedure scanFolder called on " + sourceDir);
            Settings settings = Settings.Default;
            List<FileInfo> files = new List<FileInfo>();
            // The walk fills files through the ref list, subfolders included. One Scanner, built
            // with the stored Tesseract path, then serves every file.
            MyUtilities.WalkDirectoryTree(new DirectoryInfo(sourceDir), ref files);
            Scanner scanner = new Scanner(settings.tesseractFullName);
            foreach (FileInfo file in files)
            {
                Book b;
                try
                {
                    b = new Book(file.FullName, settings.saveDir);
                }
                catch (Exception e)
                {
                    // A file that Book cannot be built from is only logged and gets no row in the
                    // list.
                    logger.Log(LogLevel.Trace, "Procedure scanFolder skipped " + file.FullName + ": " + e.Message);
                    continue;
                }
                // The output flags are copied onto the book before scanning because Save acts on
                // them. They come from the settings just saved by buttonScan_Click.
                b.ReWriteNewXMPbool = settings.ReWriteNewXMPbool;
                b.GenerateOPFbool = settings.GenerateOPFbool;
                b.RenameWithNewISBNbool = settings.RenameWithNewISBNbool;
                b.JustRenameOriginalFile = settings.JustRenameOriginalFile;
                string isbn;
                // Modes are checked in this order: text only, command-line OCR, and otherwise the
                // combined Scan, which also runs when all three flags are false.
                if (settings.ScanTextOnly)
                {
                    isbn = scanner.TextScan(b);
                }
                else if (settings.OCRScan)
                {
                    isbn = scanner.ocrScan(b);
                }
                else
                {
                    isbn = scanner.Scan(b);
                }
                // Nothing is written unless an ISBN was found and renaming is on, so the XMP, OPF
                // and move options have no effect on their own.
                if (isbn != null && b.RenameWithNewISBNbool)
                {
                    b.Save();
                }
                // cleanUp runs for every book that was built, whether or not an ISBN was found,
                // and after any Save.
                b.cleanUp();
                // The third column shows the new name only when IsActuallySaved is true, so a save
                // that did not happen leaves it empty.
                listViewResults.Items.Add(new ListViewItem(new[] { file.FullName, isbn ?? "", b.IsActuallySaved ? b.NewFileName : "" }));
            }
        }

        private void buttonScan_Click(object sender, EventArgs e)
        {
            // Settings are saved first, even when the folder check fails, because scanFolder reads
            // Settings.Default.
            saveSettings();
            if (!Directory.Exists(textBoxSource.Text))
            {
                MessageBox.Show("Choose a source folder that exists.");
                return;
            }
            listViewResults.Items.Clear();
            // The scan runs synchronously on the UI thread, so the window does not respond until
            // it ends.
            Cursor = Cursors.WaitCursor;
            scanFolder(textBoxSource.Text);
            Cursor = Cursors.Default;
        }

        private void buttonBrowseSource_Click(object sender, EventArgs e)
        {
            browseFolder(textBoxSource);
        }

        private void buttonBrowseSaveDir_Click(object sender, EventArgs e)
        {
            browseFolder(textBoxSaveDir);
        }

        private void browseFolder(TextBox target)
        {
            // The dialog opens at the current text, and the box changes only on OK, so cancelling
            // keeps the old value.
            folderBrowserDialog.SelectedPath = target.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                target.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonBrowseTesseract_Click(object sender, EventArgs e)
        {
            openFileDialogTesseract.FileName = textBoxTesseract.Text;
            if (openFileDialogTesseract.ShowDialog(this) == DialogResult.OK)
            {
                textBoxTesseract.Text = openFileDialogTesseract.FileName;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving on close keeps whatever is on screen, including edits made after the last
            // scan.
            saveSettings();
        }
    }
}
