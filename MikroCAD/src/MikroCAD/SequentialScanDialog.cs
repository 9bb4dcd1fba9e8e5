/*
 * Collects a scan count and a target folder, proposing a SerialScan folder under My Documents.
 * Browse starts from the typed path and replaces it only when the folder dialog returns OK. On
 * closing with OK the folder is created; if that fails, a message is shown and the closing is
 * cancelled, so a caller that gets OK finds the folder in place.
 */
namespace MikroCAD
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Asks for a serial scan: the number of scans and the folder where each step's SUR file is
    /// saved. The folder is created when the dialog is confirmed.
    /// </summary>
    public class SequentialScanDialog : XtraForm
    {
        public SequentialScanDialog()
        {
            InitializeComponent();
            textEditFolder.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SerialScan");
        }

        /// <summary>
        /// Number of scans of the series
        /// </summary>
        public int Steps
        {
            // The field allows 1..9999, so the count is at least 1.
            get { return (int)numericUpDownSteps.Value; }
        }

        /// <summary>
        /// Folder for the step files
        /// </summary>
        public string Folder
        {
            get { return textEditFolder.Text; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = Folder;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    textEditFolder.Text = dlg.SelectedPath;
            }
        }

        private void SequentialScanDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK skips creation; CreateDirectory does nothing when the folder
            // already exists.
            if (DialogResult != DialogResult.OK)
                return;
            try
            {
                Directory.CreateDirectory(Folder);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, String.Format(Messages.CannotSaveFile, ex.Message), "MikroCAD");
                // Keeps the dialog open so the folder can be corrected.
                e.Cancel = true;
            }
        }

        private LabelControl labelControlSteps;
        private NumericUpDown numericUpDownSteps;
        private LabelControl labelControlFolder;
        private TextEdit textEditFolder;
        private SimpleButton btnBrowse;
        private SimpleButton btnOkay;
        private SimpleButton btnCancel;

        private void InitializeComponent()
        {
            this.labelControlSteps = new LabelControl();
            this.numericUpDownSteps = new NumericUpDown();
            this.labelControlFolder = new LabelControl();
            this.textEditFolder = new TextEdit();
            this.btnBrowse = new SimpleButton();
            this.btnOkay = new SimpleButton();
            this.btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSteps)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlSteps
            // 
            this.labelControlSteps.Location = new System.Drawing.Point(12, 15);
            this.labelControlSteps.Name = "labelControlSteps";
            this.labelControlSteps.Size = new System.Drawing.Size(100, 20);
            this.labelControlSteps.Text = "Number of scans";
            // 
            // numericUpDownSteps
            // 
            this.numericUpDownSteps.Location = new System.Drawing.Point(120, 12);
            this.numericUpDownSteps.Minimum = 1;
            this.numericUpDownSteps.Maximum = 9999;
            this.numericUpDownSteps.Value = 10;
            this.numericUpDownSteps.Name = "numericUpDownSteps";
            this.numericUpDownSteps.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownSteps.TabIndex = 0;
            // 
            // labelControlFolder
            // 
            this.labelControlFolder.Location = new System.Drawing.Point(12, 45);
            this.labelControlFolder.Name = "labelControlFolder";
            this.labelControlFolder.Size = new System.Drawing.Size(100, 20);
            this.labelControlFolder.Text = "Folder";
            // 
            // textEditFolder
            // 
            this.textEditFolder.Location = new System.Drawing.Point(120, 42);
            this.textEditFolder.Name = "textEditFolder";
            this.textEditFolder.Size = new System.Drawing.Size(300, 20);
            this.textEditFolder.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(426, 41);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // btnOkay
            // 
            this.btnOkay.DialogResult = DialogResult.OK;
            this.btnOkay.Location = new System.Drawing.Point(300, 80);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new System.Drawing.Size(75, 23);
            this.btnOkay.TabIndex = 3;
            this.btnOkay.Text = "Start";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(381, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // SequentialScanDialog
            // 
            this.AcceptButton = this.btnOkay;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(470, 115);
            this.Controls.Add(this.labelControlSteps);
            this.Controls.Add(this.numericUpDownSteps);
            this.Controls.Add(this.labelControlFolder);
            this.Controls.Add(this.textEditFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOkay);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SequentialScanDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Serial scan";
            this.FormClosing += new FormClosingEventHandler(this.SequentialScanDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSteps)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
