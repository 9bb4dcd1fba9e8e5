/*
 * Fixed about box; its one button both accepts and cancels, so Enter and Escape close it with OK.
 */
namespace MikroCAD
{
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// About box: program name and version.
    /// </summary>
    public class AboutDlg : XtraForm
    {
        public AboutDlg()
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates the label; the text comes from the
            // running assembly's version number.
            labelControlVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private LabelControl labelControlName;
        private LabelControl labelControlVersion;
        private SimpleButton btnOkay;

        private void InitializeComponent()
        {
            this.labelControlName = new LabelControl();
            this.labelControlVersion = new LabelControl();
            this.btnOkay = new SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlName
            // 
            this.labelControlName.Location = new System.Drawing.Point(20, 20);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Size = new System.Drawing.Size(280, 20);
            this.labelControlName.Text = "MikroCAD by EVDARIA Technologies";
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Location = new System.Drawing.Point(20, 48);
            this.labelControlVersion.Name = "labelControlVersion";
            this.labelControlVersion.Size = new System.Drawing.Size(280, 20);
            // 
            // btnOkay
            // 
            this.btnOkay.DialogResult = DialogResult.OK;
            this.btnOkay.Location = new System.Drawing.Point(225, 85);
            this.btnOkay.Name = "btnOkay";
            this.btnOkay.Size = new System.Drawing.Size(75, 23);
            this.btnOkay.Text = "Ok";
            // 
            // AboutDlg
            // 
            this.AcceptButton = this.btnOkay;
            this.CancelButton = this.btnOkay;
            this.ClientSize = new System.Drawing.Size(320, 120);
            this.Controls.Add(this.labelControlName);
            this.Controls.Add(this.labelControlVersion);
            this.Controls.Add(this.btnOkay);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About MikroCAD";
            this.ResumeLayout(false);
        }
    }
}
