/*
 * A base control that shows its BackgroundImage scaled to fit. It tracks a mouse-wheel zoom
 * factor, reports it through ZoomChanged, and maps the cursor position to image pixel coordinates.
 * Entering the control takes focus and starts a timer, which stops itself once the mouse has left
 * or the control is hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MikroCAD
{
    public class ImageCtrl : XtraUserControl
    {
        public event EventHandler<ZoomEventArgs> ZoomChanged;

        public class ZoomEventArgs : EventArgs
        {
            internal ZoomEventArgs(float z)
            {
                Zoom = z;
            }

            public float Zoom { get; internal set; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Starts from the InitialLiveImageZoom setting; the wheel handler keeps it at 1.0 or
        /// above.
        /// </summary>
        private float zoom = ApplicationSettings.Instance.InitialLiveImageZoom;

        public float preZoom = 1.0f;   

        public ImageCtrl()
        {
            InitializeComponent();
            MouseWheel += ImageCtrl_OnMouseWheel;
        }
        /// <summary>
        /// The wheel handler is removed and the timer stopped on every Dispose call, not only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            MouseWheel -= ImageCtrl_OnMouseWheel;
            timer.Stop();
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        public virtual Image getImage()
        {
            return BackgroundImage;
        }

        /// <summary>
        /// Example: a 400x400 control with an 800x600 image has ratio 0.5. A cursor at (300, 200)
        /// is offset (100, 0) from the centre, which scales to (200, 0) and maps to pixel (600,
        /// 300). Returns (0, 0) when there is no image. The result is not clamped, so a point in
        /// the letterbox margin maps outside the image.
        /// </summary>
        public Point imagePoint()
        {
            Point loc = new Point();
            if (BackgroundImage == null) return loc;

            // The smaller ratio wins, matching the letterboxed Zoom layout.
            float ratioH = (float)this.Size.Height / (float)BackgroundImage.Height;
            float ratioW = (float)this.Size.Width / (float)BackgroundImage.Width;
            float ratio = Math.Min(ratioW, ratioH);

            // Get Mouse Position relative to control and adjust according to picture box center. 
            Point cursor = this.PointToClient(System.Windows.Forms.Control.MousePosition);
            Point pDelta = new Point(cursor.X - (this.Size.Width / 2), cursor.Y - (this.Size.Height / 2));
            float x = pDelta.X;
            float y = pDelta.Y;
            x /= ratio;
            y /= ratio;

            // Adjust coordinates to picture size.
            Point pImage = new Point(BackgroundImage.Width / 2, BackgroundImage.Height / 2);
            loc = new Point(pImage.X + (int)x, pImage.Y + (int)y);
            return loc;
        }
                

        private bool MouseWithinBounds()
        {
            var screenCoord = Control.MousePosition;
            var rect = new System.Drawing.Rectangle(screenCoord.X, Control.MousePosition.Y, 1, 1);
           

            return RectangleToScreen(ClientRectangle).IntersectsWith(rect);

        }
        
        private void ImageCtrl_OnMouseWheel(object sender, MouseEventArgs e)
        {
            
            // Each wheel notch of 120 adds 0.12 to the zoom. Values below 1.0 are raised to 1.0
            // before ZoomChanged is raised.
            zoom += e.Delta / 1000.0f;
            if (zoom < 1.0f)
                zoom = 1.0f;

            if (ZoomChanged != null)
                ZoomChanged(this, new ZoomEventArgs(zoom));
        }

        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
        }

        private void OnTimedEvent(Object sender, EventArgs e)
        {

            // Each tick only decides whether to stop the timer; it does no other work.
            if (!(Visible && MouseWithinBounds()))
            {
                timer.Stop();
            }

        }

        private void ImageCtrl_MouseEnter(object sender, EventArgs e)
        {
            // Taking focus lets the control receive MouseWheel events while the pointer is over
            // it.
            Focus();
            timer.Start();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.timer.Tick += new System.EventHandler(this.OnTimedEvent);
            this.MouseEnter += new System.EventHandler(this.ImageCtrl_MouseEnter);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DoubleBuffered = true;
            this.Name = "ImageCtrl";
            this.Size = new System.Drawing.Size(332, 354);
            this.ResumeLayout(false);
        }
    }
}
