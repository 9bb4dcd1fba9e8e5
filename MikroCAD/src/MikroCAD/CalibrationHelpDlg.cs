/*
 * Builds the calibration help box in code: InitializeComponent places only the closing note and
 * the button, then the constructor adds four picture-and-text rows, one per calibration step,
 * stacked 130 pixels apart. The single button closes the dialog on both Enter and Escape.
 */
namespace MikroCAD
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// How to calibrate: one picture and one instruction per calibration step, in the order the
    /// calibration buttons allow them.
    /// </summary>
    public class CalibrationHelpDlg : XtraForm
    {
        public CalibrationHelpDlg()
        {
            InitializeComponent();
            // The index sets the row: index 0 starts at y 12 and index 3 at y 402, so the last row
            // ends at 522, just above the note at 532.
            AddStep(0, Properties.Resources.cal_grid,
                "1. Grid: put the calibration grid under the scanner and click \"Grid\".");
            AddStep(1, Properties.Resources.cal_plane,
                "2. Plane: replace the grid by the white plane and click \"Plane\".");
            AddStep(2, Properties.Resources.cal_groove,
                "3. Groove: put the groove piece under the scanner and click \"Groove\".");
            AddStep(3, Properties.Resources.cal_addgroove,
                "4. Additional groove (only scanners that offer it): move the groove piece as shown and click \"Additional groove\".");
            labelControlSave.Text = "Double-click a result picture to enlarge it. \"Save on scanner\" writes the calibration to the scanner, \"Cancel\" leaves the calibration mode.";
        }

        /// <summary>
        /// Adds one row at the given index: a zoomed picture on the left and a label beside it,
        /// both 120 pixels high; the label keeps its fixed size and does not grow with its text.
        /// </summary>
        private void AddStep(int index, Image image, string text)
        {
            var picture = new PictureEdit();
            picture.Image = image;
            picture.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            picture.Location = new Point(12, 12 + index * 130);
            picture.Size = new Size(160, 120);
            var label = new LabelControl();
            label.AutoSizeMode = LabelAutoSizeMode.None;
            label.Text = text;
            label.Location = new Point(185, 12 + index * 130);
            label.Size = new Size(300, 120);
            Controls.Add(picture);
            Controls.Add(label);
        }

        private LabelControl labelControlSave;
        private SimpleButton btnOkay;

        private void InitializeComponent()
        {
            this.labelControlSave = new LabelControl();
            this.btnOkay = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlSave
            // 
            this.labelControlSave.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlSave.Location = new System.Drawing.Point(12, 532);
            this.labelControlSave.Name = "labelControlSave";
            this.labelControlSave.Size = new System.Drawing.Size(473, 40);
            // 
            // btnOkay
            // 
            this.btnOkay.DialogResult = DialogResult.OK;
            this.btnOkay.Location = new System.Drawing.Point(410, 578);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new System.Drawing.Size(75, 23);
            this.btnOkay.Text = "Ok";
            // 
            // CalibrationHelpDlg
            // 
            this.AcceptButton = this.btnOkay;
            this.CancelButton = this.btnOkay;
            this.ClientSize = new System.Drawing.Size(500, 612);
            this.Controls.Add(this.labelControlSave);
            this.Controls.Add(this.btnOkay);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationHelpDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "How to calibrate";
            this.ResumeLayout(false);
        }
    }
}
