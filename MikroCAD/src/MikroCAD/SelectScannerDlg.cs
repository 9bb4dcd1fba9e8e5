namespace MikroCAD
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Common;

    public class SelectScannerDlg : DevExpress.XtraEditors.XtraForm
    {
        public SelectScannerDlg()
        {
            InitializeComponent();

            // populate scanner selection by enumerating devices at runtime...
            using (GHourGlass hg = new GHourGlass())
            {
                // Device enumeration can be slow, which is why it runs under the hourglass. A null
                // result is treated as zero devices.
                UInt32[] serials = MikroCADDevice.UpdateDeviceList();
                // Starting from InvalidSerial means a dialog closed without Ok reports no
                // selection.
                SelectedSerial = MikroCADDevice.InvalidSerial;

                Report.Info(string.Format(Messages.ScannerFound, serials != null ? serials.Length : 0));
 
                for (int i = 0; serials != null && i < serials.Length; i++)
                {
                    cbScanner.Properties.Items.Add(serials[i].ToString());
                }
                cbScanner.Properties.Items.Add("<none>");  

                // focus combobox and select first element...
                cbScanner.SelectedIndex = 0;
            }
        }

        public uint SelectedSerial { get; internal set; }

        private void btnOkay_Click(object sender, EventArgs e)
        {
            try
            {
                SelectedSerial = Convert.ToUInt32(cbScanner.SelectedItem);
            }
            catch
            {
                SelectedSerial = MikroCADDevice.InvalidSerial;
            }

            Close();
        }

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
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private SimpleButton btnCancel;
        private SimpleButton btnConnect;
        private LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbScanner;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cbScanner = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbScanner.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(182, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // btnConnect
            // 
            this.btnConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConnect.Location = new System.Drawing.Point(12, 80);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 6;
            this.btnConnect.Text = "Ok";
            this.btnConnect.Click += new System.EventHandler(this.btnOkay_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(116, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Please select a scanner:";
            // 
            // cbScanner
            // 
            this.cbScanner.Location = new System.Drawing.Point(12, 31);
            this.cbScanner.Name = "cbScanner";
            this.cbScanner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbScanner.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this.cbScanner.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbScanner.Size = new System.Drawing.Size(245, 20);
            this.cbScanner.TabIndex = 4;
            // 
            // SelectScannerDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(269, 116);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cbScanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectScannerDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MikroCAD";
            ((System.ComponentModel.ISupportInitialize)(this.cbScanner.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
