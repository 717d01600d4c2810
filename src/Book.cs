/*
 * Represents one ebook file on disk, typed by its extension as PDF, EPUB or CHM, together with the
 * ISBN assigned to it. A caller sets the ISBN through updateBook, which also deletes the temporary
 * thumbnails folder, picks the public flags, then calls Save. Save builds a unique destination
 * subfolder and target name. For PDFs it either writes a copy with regenerated XMP metadata or
 * copies or moves the file unchanged, and can also write an OPF file. The isActuallySaved field is
 * set by SaveXMP or CopyMoveAsIs and returned by Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using NLog;

namespace ExtractISBNFromPDF
{
    class Book
    {
        static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no named member.
        /// </summary>
        public enum BookType
        {
            PDF = 1, EPUB, CHM
        }
        private String name;
        private BookType bookType;
        private String isbn;
        private String fullName;
        /// <summary>
        /// XMP bytes built by GenerateXMPSchema and handed to WriteXmpMetaData by SaveXMP.
        /// </summary>
        private byte[] metaData;
        /// <summary>
        /// OPF bytes built by GenerateOPF and written to disk by Save.
        /// </summary>
        private byte[] opfMeta;
        private String newFileName;
        private String thumbnailsTempDir;
        private String saveDir;
        private String parent;
        /// <summary>
        /// These public flags are read only inside Save and CopyMoveAsIs, so they must be set
        /// before Save is called.
        /// </summary>
        public bool ReWriteNewXMPbool;
        public bool GenerateOPFbool;

        public bool RenameWithNewISBNbool;

        public bool JustRenameOriginalFile;

        /// <summary>
        /// Has no public setter; it stays false until SaveXMP or CopyMoveAsIs sets it.
        /// </summary>
        private bool isActuallySaved;

        private bool isProcessed;

        public Book(string fullName, String saveDir)
        {
            logger.Log(LogLevel.Trace, "New Book at " + fullName);
            FileInfo input = new FileInfo(fullName);
            this.fullName = fullName;
            logger.Log(LogLevel.Trace, "New Book saveDir " + saveDir);
            this.saveDir = saveDir;
            this.name = input.Name;
            this.parent = input.DirectoryName;
            // The thumbnails folder sits next to the source file, e.g. books\a.pdf gives
            // books\a.pdf tempthumbnails.
            this.thumbnailsTempDir = Path.Combine(input.DirectoryName, input.Name + " tempthumbnails");
            // Upper-casing makes the match case-insensitive, so "x.Pdf" is a PDF. A file without
            // an extension, or with one such as ".txt", reaches the default branch and the
            // constructor throws.
            String extension = System.IO.Path.GetExtension(fullName).ToUpper();
            switch (extension)
            {
                case ".PDF":
                    bookType = BookType.PDF;
                    break;
                case ".CHM":
                    bookType = BookType.CHM;
                    break;
                case ".EPUB":
                    bookType = BookType.EPUB;
                    break;
                default:
                    logger.Log(LogLevel.Trace, "Invalid Book Type Exception");
                    throw new Exception("Invalid Book Type");
            }
        }
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public String Isbn
        {
            get
            {
                return isbn;
            }

            set
            {
                isbn = value;
            }
        }

        public string FullName
        {
            get
            {
                return fullName;
            }

            set
            {
                fullName = value;
            }
        }

        public string NewFileName
        {
            get
            {
                return newFileName;
            }

            set
            {
                newFileName = value;
            }
        }

        public string ThumbnailsTempDir
        {
            get
            {
                return thumbnailsTempDir;
            }

            set
            {
                thumbnailsTempDir = value;
            }
        }

        public string SaveDir
        {
            get
            {
                return saveDir;
            }

            set
            {
                saveDir = value;
            }
        }

        public byte[] MetaData
        {
            get
            {
                return metaData;
            }

            set
            {
                metaData = value;
            }
        }

        public bool IsActuallySaved
        {
            get
            {
                return isActuallySaved;
            }
        }

        public bool IsProcessed
        {
            get
            {
                return isProcessed;
            }

            set
            {
                isProcessed = value;
            }
        }

        /// <summary>
        /// Deletes the thumbnails folder and everything in it; a missing folder is left alone
        /// without error.
        /// </summary>
        public void cleanUp()
        {
            DirectoryInfo thumbnailsDirectory = new DirectoryInfo(this.thumbnailsTempDir);
            logger.Log(LogLevel.Trace, "Procedure cleanUp called to cleanup " + thumbnailsDirectory.FullName);
            if (thumbnailsDirectory.Exists)
            {
                thumbnailsDirectory.Delete(true);
            }
        }
        /// <summary>
        /// Stores the ISBN first, then removes the thumbnails folder; later saving steps build
        /// their metadata from this ISBN.
        /// </summary>
        public void updateBook(String isbn)
        {
            logger.Log(LogLevel.Trace, "Procedure updateBook called to update with isbn: " + isbn);
            this.Isbn = isbn;
            this.cleanUp();
        }

        /// <summary>
        /// For PDFs it creates saveDir if needed and reports success only when WriteXmpMetaData
        /// returns the exact string "true". Any exception is logged and turned into false. Other
        /// book types return true without writing anything.
        /// </summary>
        private bool SaveXMP()
        {
            {
                switch (this.bookType)
                {
                    case BookType.PDF:
                        {
                            try
                            {
                                logger.Log(LogLevel.Trace, "Procedure SaveXMP called to Save XMP Data ");
                                PdfInfoWorks pdfWorks = new PdfInfoWorks();
                                DirectoryInfo saveDirectory = new DirectoryInfo(saveDir);

                                if (!saveDirectory.Exists)
                                {
                                    saveDirectory.Create();
                                }
                                return pdfWorks.WriteXmpMetaData(fullName, NewFileName, metaData) == "true";

                            }
                            catch (Exception)
                            {
                                logger.Log(LogLevel.Trace, "Procedure SaveXMP Exception");
                                return false;
                            }

                        }
                    default:
                        {
                            return true;
                        }
                }
            }
        }

        /// <summary>
        /// Returns isActuallySaved, not the result of CopyMoveAsIs. Each call appends a new stamped
        /// folder to saveDir, so calling it twice nests the second folder inside the first.
        /// </summary>
        public bool Save()
        {
            DateTime now = DateTime.Now;
            // The stamp joins the year, "t", then month, day, hour, minute, second and millisecond
            // with no zero padding. Month 1 day 12 and month 11 day 2 both give "112", and the
            // random suffix helps keep folder names distinct.
            var folderStamp = now.Year.ToString();
            folderStamp = folderStamp + "t" + now.Month.ToString();
            folderStamp = folderStamp + now.Day.ToString();
            folderStamp = folderStamp + now.Hour.ToString();
            folderStamp = folderStamp + now.Minute.ToString();
            folderStamp = folderStamp + now.Second.ToString();
            folderStamp = folderStamp + now.Millisecond.ToString();

            Random rand = new Random();
            // Next(99) yields 0 to 98.
            int randomNumber = rand.Next(99);
            folderStamp = folderStamp + randomNumber.ToString();
            // A missing ISBN aborts before saveDir or newFileName is changed.
            if (isbn == null)
            {
                return false;
            }

            logger.Log(LogLevel.Trace, "Procedure Save called to Save Book");
            // newFileName uses the reassigned saveDir, so the file lands inside the stamped
            // folder. For example, saveDir "out", Isbn "123" and name "a.pdf" give out\123
            // <stamp>\123 a.pdf.
            this.saveDir = Path.Combine(saveDir, Isbn + " " + folderStamp);
            this.newFileName = Path.Combine(saveDir, Isbn + " " + name);
            // EPUB and CHM write nothing here, so Save returns whatever isActuallySaved already
            // holds.
            switch (bookType)
            {

                case BookType.PDF:
                    // With XMP rewriting, the file is written by SaveXMP and CopyMoveAsIs is never
                    // run. In that case the original is never moved, even when
                    // JustRenameOriginalFile is set.
                    if (ReWriteNewXMPbool)
                    {
                        // The schema must be generated before SaveXMP, because SaveXMP writes
                        // metaData as it stands.
                        GenerateXMPSchema();
                        isActuallySaved = SaveXMP();
                    }
                    else
                    {
                        CopyMoveAsIs();
                    }
                    // The OPF step does not depend on whether the PDF itself was saved, and its
                    // result does not change the return value.
                    if (GenerateOPFbool)
                    {

                        GenerateOPF();
                        var opfName = newFileName;
                        // Swaps the last ".pdf", matched in any case, for ".opf", e.g. "123 a.PDF"
                        // becomes "123 a.opf".
                        int i = opfName.LastIndexOf(".pdf", StringComparison.InvariantCultureIgnoreCase);
                        opfName = opfName.Substring(0, i) + ".opf";
                        opfName = Path.Combine(saveDir, opfName);
                        DirectoryInfo opfDirectory = new DirectoryInfo(saveDir);

                        if (!opfDirectory.Exists)
                        {
                            opfDirectory.Create();
                        }

                        // Writes opfMeta as produced by GenerateOPF; an existing file of the same
                        // name is overwritten.
                        File.WriteAllBytes(opfName, opfMeta);

                    }
                    break;
                case BookType.EPUB:
                case BookType.CHM:
                    break;
            }


            return isActuallySaved;
        }

        /// <summary>
        /// Does something only for PDFs and reads the current isbn, so Isbn must be set before it
        /// runs.
        /// </summary>
        public void GenerateXMPSchema()
        {
            logger.Log(LogLevel.Trace, "Procedure GenerateXMPSchema ");
            switch (bookType)
            {
                case BookType.PDF:
                    PdfInfoWorks pdfWorks = new PdfInfoWorks();
                    this.metaData = pdfWorks.constructSchemaWithISBN(isbn);
                    break;
                case BookType.EPUB:
                case BookType.CHM:
                    break;

            }
        }
        /// <summary>
        /// Like GenerateXMPSchema, it fills a field only for PDFs and uses the ISBN held at call
        /// time.
        /// </summary>
        public void GenerateOPF()
        {
            logger.Log(LogLevel.Trace, "Procedure GenerateOPF called");
            switch (bookType)
            {
                case BookType.PDF:
                    PdfInfoWorks pdfWorks = new PdfInfoWorks();
                    this.opfMeta = pdfWorks.GenerateOPF(isbn);
                    break;
                case BookType.EPUB:
                case BookType.CHM:
                    break;

            }
        }

        /// <summary>
        /// The return value only reports whether an exception occurred. Whether the file was
        /// written is recorded in isActuallySaved, which Save returns instead.
        /// </summary>
        public bool CopyMoveAsIs()
        {
            logger.Log(LogLevel.Trace, "Procedure CopyMoveAsIs called ");
            try
            {
                FileInfo currentBook = new System.IO.FileInfo(FullName);
                DirectoryInfo saveDirectory = new DirectoryInfo(saveDir);

                if (!saveDirectory.Exists)
                {
                    saveDirectory.Create();
                }
                // Moving removes the source file, and FullName keeps pointing at its old path
                // afterwards.
                if (JustRenameOriginalFile)
                {
                    logger.Log(LogLevel.Trace, "Procedure CopyMoveAsIs: Moving File: " + FullName + "To:" + newFileName);
                    currentBook.MoveTo(newFileName);

                }
                else
                {
                    logger.Log(LogLevel.Trace, "Procedure CopyMoveAsIs: Copying File: " + FullName + "To:" + newFileName);
                    // Copying with overwrite replaces any existing file at newFileName.
                    currentBook.CopyTo(newFileName, true);
                }
                // Success is judged by checking that the target now exists rather than by the copy
                // or move call itself.
                if (System.IO.File.Exists(newFileName))
                {
                    isActuallySaved = true;
                }
                else
                {
                    isActuallySaved = false;
                }

            }
            catch (Exception e)
            {
                // After an exception, isActuallySaved keeps whatever value it held before this
                // call.
                logger.Log(LogLevel.Trace, "Procedure CopyMoveAsIs Exception: " + e);
                return false;
            }
            return true;
        }
    }
}
