namespace ExtractISBNFromPDF
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSource = new System.Windows.Forms.Label();
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.buttonBrowseSource = new System.Windows.Forms.Button();
            this.labelSaveDir = new System.Windows.Forms.Label();
            this.textBoxSaveDir = new System.Windows.Forms.TextBox();
            this.buttonBrowseSaveDir = new System.Windows.Forms.Button();
            this.labelTesseract = new System.Windows.Forms.Label();
            this.textBoxTesseract = new System.Windows.Forms.TextBox();
            this.buttonBrowseTesseract = new System.Windows.Forms.Button();
            this.radioButtonScanTextOnly = new System.Windows.Forms.RadioButton();
            this.radioButtonOCRScan = new System.Windows.Forms.RadioButton();
            this.radioButtonScanTextThenOCR = new System.Windows.Forms.RadioButton();
            this.groupBoxScanMode = new System.Windows.Forms.GroupBox();
            this.checkBoxRenameWithNewISBN = new System.Windows.Forms.CheckBox();
            this.checkBoxReWriteNewXMP = new System.Windows.Forms.CheckBox();
            this.checkBoxGenerateOPF = new System.Windows.Forms.CheckBox();
            this.checkBoxJustRenameOriginalFile = new System.Windows.Forms.CheckBox();
            this.buttonScan = new System.Windows.Forms.Button();
            this.listViewResults = new System.Windows.Forms.ListView();
            this.columnHeaderFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderISBN = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNewFileName = new System.Windows.Forms.ColumnHeader();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialogTesseract = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxScanMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Location = new System.Drawing.Point(12, 15);
            this.labelSource.Name = "labelSource";
            this.labelSource.Text = "Source folder:";
            // 
            // textBoxSource
            // 
            this.textBoxSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSource.Location = new System.Drawing.Point(100, 12);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new System.Drawing.Size(432, 20);
            this.textBoxSource.TabIndex = 0;
            // 
            // buttonBrowseSource
            // 
            this.buttonBrowseSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseSource.Location = new System.Drawing.Point(540, 10);
            this.buttonBrowseSource.Name = "buttonBrowseSource";
            this.buttonBrowseSource.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseSource.Text = "Browse...";
            this.buttonBrowseSource.Click += new System.EventHandler(this.buttonBrowseSource_Click);
            this.buttonBrowseSource.TabIndex = 1;
            this.buttonBrowseSource.UseVisualStyleBackColor = true;
            // 
            // labelSaveDir
            // 
            this.labelSaveDir.AutoSize = true;
            this.labelSaveDir.Location = new System.Drawing.Point(12, 44);
            this.labelSaveDir.Name = "labelSaveDir";
            this.labelSaveDir.Text = "Save folder:";
            // 
            // textBoxSaveDir
            // 
            this.textBoxSaveDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSaveDir.Location = new System.Drawing.Point(100, 41);
            this.textBoxSaveDir.Name = "textBoxSaveDir";
            this.textBoxSaveDir.Size = new System.Drawing.Size(432, 20);
            this.textBoxSaveDir.TabIndex = 2;
            // 
            // buttonBrowseSaveDir
            // 
            this.buttonBrowseSaveDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseSaveDir.Location = new System.Drawing.Point(540, 39);
            this.buttonBrowseSaveDir.Name = "buttonBrowseSaveDir";
            this.buttonBrowseSaveDir.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseSaveDir.Text = "Browse...";
            this.buttonBrowseSaveDir.Click += new System.EventHandler(this.buttonBrowseSaveDir_Click);
            this.buttonBrowseSaveDir.TabIndex = 3;
            this.buttonBrowseSaveDir.UseVisualStyleBackColor = true;
            // 
            // labelTesseract
            // 
            this.labelTesseract.AutoSize = true;
            this.labelTesseract.Location = new System.Drawing.Point(12, 73);
            this.labelTesseract.Name = "labelTesseract";
            this.labelTesseract.Text = "Tesseract:";
            // 
            // textBoxTesseract
            // 
            this.textBoxTesseract.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTesseract.Location = new System.Drawing.Point(100, 70);
            this.textBoxTesseract.Name = "textBoxTesseract";
            this.textBoxTesseract.Size = new System.Drawing.Size(432, 20);
            this.textBoxTesseract.TabIndex = 4;
            // 
            // buttonBrowseTesseract
            // 
            this.buttonBrowseTesseract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseTesseract.Location = new System.Drawing.Point(540, 68);
            this.buttonBrowseTesseract.Name = "buttonBrowseTesseract";
            this.buttonBrowseTesseract.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseTesseract.Text = "Browse...";
            this.buttonBrowseTesseract.Click += new System.EventHandler(this.buttonBrowseTesseract_Click);
            this.buttonBrowseTesseract.TabIndex = 5;
            this.buttonBrowseTesseract.UseVisualStyleBackColor = true;
            // 
            // radioButtonScanTextOnly
            // 
            this.radioButtonScanTextOnly.AutoSize = true;
            this.radioButtonScanTextOnly.Location = new System.Drawing.Point(10, 20);
            this.radioButtonScanTextOnly.Name = "radioButtonScanTextOnly";
            this.radioButtonScanTextOnly.Text = "Text only";
            this.radioButtonScanTextOnly.TabIndex = 6;
            this.radioButtonScanTextOnly.UseVisualStyleBackColor = true;
            // 
            // radioButtonOCRScan
            // 
            this.radioButtonOCRScan.AutoSize = true;
            this.radioButtonOCRScan.Location = new System.Drawing.Point(10, 43);
            this.radioButtonOCRScan.Name = "radioButtonOCRScan";
            this.radioButtonOCRScan.Text = "OCR (tesseract command line)";
            this.radioButtonOCRScan.TabIndex = 7;
            this.radioButtonOCRScan.UseVisualStyleBackColor = true;
            // 
            // radioButtonScanTextThenOCR
            // 
            this.radioButtonScanTextThenOCR.AutoSize = true;
            this.radioButtonScanTextThenOCR.Location = new System.Drawing.Point(10, 66);
            this.radioButtonScanTextThenOCR.Name = "radioButtonScanTextThenOCR";
            this.radioButtonScanTextThenOCR.Text = "Text, then OCR in memory";
            this.radioButtonScanTextThenOCR.TabIndex = 8;
            this.radioButtonScanTextThenOCR.UseVisualStyleBackColor = true;
            // 
            // groupBoxScanMode
            // 
            this.groupBoxScanMode.Controls.Add(this.radioButtonScanTextOnly);
            this.groupBoxScanMode.Controls.Add(this.radioButtonOCRScan);
            this.groupBoxScanMode.Controls.Add(this.radioButtonScanTextThenOCR);
            this.groupBoxScanMode.Location = new System.Drawing.Point(12, 100);
            this.groupBoxScanMode.Name = "groupBoxScanMode";
            this.groupBoxScanMode.Size = new System.Drawing.Size(250, 95);
            this.groupBoxScanMode.Text = "Scan mode";
            // 
            // checkBoxRenameWithNewISBN
            // 
            this.checkBoxRenameWithNewISBN.AutoSize = true;
            this.checkBoxRenameWithNewISBN.Location = new System.Drawing.Point(280, 104);
            this.checkBoxRenameWithNewISBN.Name = "checkBoxRenameWithNewISBN";
            this.checkBoxRenameWithNewISBN.Text = "Save under the ISBN";
            this.checkBoxRenameWithNewISBN.TabIndex = 9;
            this.checkBoxRenameWithNewISBN.UseVisualStyleBackColor = true;
            // 
            // checkBoxReWriteNewXMP
            // 
            this.checkBoxReWriteNewXMP.AutoSize = true;
            this.checkBoxReWriteNewXMP.Location = new System.Drawing.Point(280, 127);
            this.checkBoxReWriteNewXMP.Name = "checkBoxReWriteNewXMP";
            this.checkBoxReWriteNewXMP.Text = "Write the ISBN into the XMP metadata";
            this.checkBoxReWriteNewXMP.TabIndex = 10;
            this.checkBoxReWriteNewXMP.UseVisualStyleBackColor = true;
            // 
            // checkBoxGenerateOPF
            // 
            this.checkBoxGenerateOPF.AutoSize = true;
            this.checkBoxGenerateOPF.Location = new System.Drawing.Point(280, 150);
            this.checkBoxGenerateOPF.Name = "checkBoxGenerateOPF";
            this.checkBoxGenerateOPF.Text = "Write an .opf file";
            this.checkBoxGenerateOPF.TabIndex = 11;
            this.checkBoxGenerateOPF.UseVisualStyleBackColor = true;
            // 
            // checkBoxJustRenameOriginalFile
            // 
            this.checkBoxJustRenameOriginalFile.AutoSize = true;
            this.checkBoxJustRenameOriginalFile.Location = new System.Drawing.Point(280, 173);
            this.checkBoxJustRenameOriginalFile.Name = "checkBoxJustRenameOriginalFile";
            this.checkBoxJustRenameOriginalFile.Text = "Move the original instead of copying";
            this.checkBoxJustRenameOriginalFile.TabIndex = 12;
            this.checkBoxJustRenameOriginalFile.UseVisualStyleBackColor = true;
            // 
            // buttonScan
            // 
            this.buttonScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonScan.Location = new System.Drawing.Point(540, 172);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(75, 23);
            this.buttonScan.Text = "Scan";
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            this.buttonScan.TabIndex = 13;
            this.buttonScan.UseVisualStyleBackColor = true;
            // 
            // listViewResults
            // 
            this.listViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFile,
            this.columnHeaderISBN,
            this.columnHeaderNewFileName});
            this.listViewResults.FullRowSelect = true;
            this.listViewResults.Location = new System.Drawing.Point(12, 205);
            this.listViewResults.Name = "listViewResults";
            this.listViewResults.Size = new System.Drawing.Size(603, 300);
            this.listViewResults.View = System.Windows.Forms.View.Details;
            this.listViewResults.TabIndex = 14;
            // 
            // columnHeaderFile
            // 
            this.columnHeaderFile.Text = "File";
            this.columnHeaderFile.Width = 250;
            // 
            // columnHeaderISBN
            // 
            this.columnHeaderISBN.Text = "ISBN";
            this.columnHeaderISBN.Width = 110;
            // 
            // columnHeaderNewFileName
            // 
            this.columnHeaderNewFileName.Text = "Saved as";
            this.columnHeaderNewFileName.Width = 230;
            // 
            // openFileDialogTesseract
            // 
            this.openFileDialogTesseract.Title = "The tesseract executable";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 517);
            this.Controls.Add(this.listViewResults);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.checkBoxJustRenameOriginalFile);
            this.Controls.Add(this.checkBoxGenerateOPF);
            this.Controls.Add(this.checkBoxReWriteNewXMP);
            this.Controls.Add(this.checkBoxRenameWithNewISBN);
            this.Controls.Add(this.groupBoxScanMode);
            this.Controls.Add(this.buttonBrowseTesseract);
            this.Controls.Add(this.textBoxTesseract);
            this.Controls.Add(this.labelTesseract);
            this.Controls.Add(this.buttonBrowseSaveDir);
            this.Controls.Add(this.textBoxSaveDir);
            this.Controls.Add(this.labelSaveDir);
            this.Controls.Add(this.buttonBrowseSource);
            this.Controls.Add(this.textBoxSource);
            this.Controls.Add(this.labelSource);
            this.Name = "Form1";
            this.Text = "Extract ISBN from PDF";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBoxScanMode.ResumeLayout(false);
            this.groupBoxScanMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.Button buttonBrowseSource;
        private System.Windows.Forms.Label labelSaveDir;
        private System.Windows.Forms.TextBox textBoxSaveDir;
        private System.Windows.Forms.Button buttonBrowseSaveDir;
        private System.Windows.Forms.Label labelTesseract;
        private System.Windows.Forms.TextBox textBoxTesseract;
        private System.Windows.Forms.Button buttonBrowseTesseract;
        private System.Windows.Forms.RadioButton radioButtonScanTextOnly;
        private System.Windows.Forms.RadioButton radioButtonOCRScan;
        private System.Windows.Forms.RadioButton radioButtonScanTextThenOCR;
        private System.Windows.Forms.GroupBox groupBoxScanMode;
        private System.Windows.Forms.CheckBox checkBoxRenameWithNewISBN;
        private System.Windows.Forms.CheckBox checkBoxReWriteNewXMP;
        private System.Windows.Forms.CheckBox checkBoxGenerateOPF;
        private System.Windows.Forms.CheckBox checkBoxJustRenameOriginalFile;
        private System.Windows.Forms.Button buttonScan;
        private System.Windows.Forms.ListView listViewResults;
        private System.Windows.Forms.ColumnHeader columnHeaderFile;
        private System.Windows.Forms.ColumnHeader columnHeaderISBN;
        private System.Windows.Forms.ColumnHeader columnHeaderNewFileName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialogTesseract;
    }
}
