/*
 * Resizable window whose picture fills the client area and is zoomed to fit; ZoomImage reads and
 * replaces that picture directly.
 */
namespace MikroCAD
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Shows one calibration result large; the picture follows the window size.
    /// </summary>
    public class ImageZoomDlg : XtraForm
    {
        public ImageZoomDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The picture to show
        /// </summary>
        public Image ZoomImage
        {
            get { return pictureEditZoom.Image; }
            // The dialog loads nothing itself, so set this before showing it.
            set { pictureEditZoom.Image = value; }
        }

        private PictureEdit pictureEditZoom;

        private void InitializeComponent()
        {
            this.pictureEditZoom = new PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditZoom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEditZoom
            // 
            this.pictureEditZoom.Dock = DockStyle.Fill;
            this.pictureEditZoom.Name = "pictureEditZoom";
            this.pictureEditZoom.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // ImageZoomDlg
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pictureEditZoom);
            this.Name = "ImageZoomDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Zoom";
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditZoom.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
