/*
 * Paints an enlarged part of an image around a given point so that it fills the control, with a
 * scale bar drawn on top. SetImage stores the bitmap and point and repaints, and the zoom event
 * handler updates the magnification and repaints. Each paint calls drawZoomView.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;

namespace MikroCAD
{
    public partial class ZoomViewCtrl : XtraUserControl
    {
        private Point imPoint;
        private Bitmap image;
        public double ScaleX;
        private float zoomFactor = ApplicationSettings.Instance.InitialLiveImageZoom;

        public ZoomViewCtrl()
        {
            InitializeComponent();
        }

        public void drawZoomView(Graphics graphics)
        {
            if (image == null) return;
            float scalingF = 1;
            Size displaySize = new Size((int)(base.Width / scalingF), (int)(base.Height / scalingF));
            // If the control is larger than the image, scalingF stretches the image to fit, and
            // the height test runs last and wins. Example: a 200x150 image in a 276x283 control
            // gives 1.38 from width, then 1.887 from height.
            if (displaySize.Width > image.Width)
            {
                scalingF = (float)base.Width / (float)image.Width;
            }
            if (displaySize.Height > image.Height)
            {
                scalingF = (float)base.Height / (float)image.Height;
            }

            // Crop size in image pixels is the control size divided by scalingF and by zoom.
            // Example: a 1280x1024 image in a 276x283 control at zoom 4 gives scalingF 1 and a
            // 69x70 crop.
            displaySize = new Size((int)(base.Width / (scalingF) / zoomFactor), (int)(base.Height / (scalingF) / zoomFactor));
            Point cropImageTopLeftCorner = new Point(imPoint.X - displaySize.Width / 2, imPoint.Y - displaySize.Height / 2);
            // The crop is centred on imPoint, then shifted to stay inside the image. A point at
            // (10,10) with a 69x70 crop gives (-24,-25), which is moved to (0,0).
            if (cropImageTopLeftCorner.X < 0) cropImageTopLeftCorner.X = 0;
            if (cropImageTopLeftCorner.Y < 0) cropImageTopLeftCorner.Y = 0;
            if (cropImageTopLeftCorner.X + displaySize.Width > image.Width) cropImageTopLeftCorner.X = image.Width - displaySize.Width;
            if (cropImageTopLeftCorner.Y + displaySize.Height > image.Height) cropImageTopLeftCorner.Y = image.Height - displaySize.Height;

            Rectangle imageDisplayArea = new Rectangle(cropImageTopLeftCorner, displaySize);
            Rectangle displayArea = new Rectangle(0, 0, base.Width, base.Height);
            graphics.DrawImage(this.image, displayArea, imageDisplayArea, GraphicsUnit.Pixel);
            Point cornerPoint = new Point(System.Math.Max(0, cropImageTopLeftCorner.X + imageDisplayArea.Width - 10), System.Math.Max(0, cropImageTopLeftCorner.Y + imageDisplayArea.Height - 10));
            Color cornerColor = this.image.GetPixel(cornerPoint.X,cornerPoint.Y);

            // The scale bar receives the crop width in image pixels multiplied by ScaleX.
            VideoUtility.DrawScale(graphics, base.Width, base.Height, 0, (float)(imageDisplayArea.Width * ScaleX), this.Font);
        }

        public void cameraImageCtrl_ZoomChanged(object sender, ImageCtrl.ZoomEventArgs e)
        {
            this.zoomFactor = e.Zoom;
            this.Invalidate();
        }

        private void ZoomViewCtrl_Paint(object sender, PaintEventArgs e)
        {
            drawZoomView(e.Graphics);
        }

        public void SetImage(Bitmap bmp, Point ip)
        {
            // Keeps the caller's bitmap reference without copying it.
            this.image = bmp;
            this.imPoint = ip;
            this.Invalidate();
        }

    }
}
