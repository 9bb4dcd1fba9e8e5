/*
 * Reads three calibration sizes from the device into numeric fields when built and writes them
 * back only in the Ok click handler, so Cancel leaves the device unchanged. AddRow creates every
 * field, so the rows follow one 30-pixel pitch.
 */
namespace MikroCAD
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Edits the sizes of the calibration pieces that the device keeps: the grid pitch in X and Y
    /// and the groove depth, all in mm. Ok writes them to the device.
    /// </summary>
    public class CalibrationSettingsDialog : XtraForm
    {
        private MikroCADDevice m_Device;

        public CalibrationSettingsDialog(MikroCADDevice device)
        {
            m_Device = device;
            InitializeComponent();
            // Setting Value throws when the device value lies outside 0..1000, the range each
            // field allows, so such a value stops the dialog from being built.
            numericGridX.Value = (decimal)device.GridX_mm;
            numericGridY.Value = (decimal)device.GridY_mm;
            numericGrooveDepth.Value = (decimal)device.GrooveDepth_mm;
        }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            // Decimal to float keeps about seven significant digits, so values near 1000 can round
            // in the last decimal.
            m_Device.GridX_mm = (float)numericGridX.Value;
            m_Device.GridY_mm = (float)numericGridY.Value;
            m_Device.GrooveDepth_mm = (float)numericGrooveDepth.Value;
        }

        private NumericUpDown numericGridX;
        private NumericUpDown numericGridY;
        private NumericUpDown numericGrooveDepth;
        private SimpleButton btnOkay;
        private SimpleButton btnCancel;

        /// <summary>
        /// Row n puts its label at y 15 + 30n and its field 3 pixels higher; each field takes
        /// 0..1000 with four decimals.
        /// </summary>
        private NumericUpDown AddRow(int row, string caption)
        {
            var label = new LabelControl();
            label.Text = caption;
            label.Location = new System.Drawing.Point(12, 15 + row * 30);
            label.Size = new System.Drawing.Size(130, 20);
            var numeric = new NumericUpDown();
            numeric.DecimalPlaces = 4;
            numeric.Increment = 0.001m;
            numeric.Maximum = 1000;
            numeric.Location = new System.Drawing.Point(150, 12 + row * 30);
            numeric.Size = new System.Drawing.Size(100, 20);
            Controls.Add(label);
            Controls.Add(numeric);
            return numeric;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.numericGridX = AddRow(0, "Grid X (mm)");
            this.numericGridY = AddRow(1, "Grid Y (mm)");
            this.numericGrooveDepth = AddRow(2, "Groove depth (mm)");
            this.btnOkay = new SimpleButton();
            this.btnCancel = new SimpleButton();
            // 
            // btnOkay
            // 
            this.btnOkay.DialogResult = DialogResult.OK;
            this.btnOkay.Location = new System.Drawing.Point(94, 110);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new System.Drawing.Size(75, 23);
            this.btnOkay.Text = "Ok";
            this.btnOkay.Click += new EventHandler(this.btnOkay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(175, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // CalibrationSettingsDialog
            // 
            this.AcceptButton = this.btnOkay;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(265, 145);
            this.Controls.Add(this.btnOkay);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationSettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Calibration settings";
            this.ResumeLayout(false);
        }
    }
}
