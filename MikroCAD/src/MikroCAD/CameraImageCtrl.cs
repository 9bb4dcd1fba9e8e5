/*
 * Shows live camera frames in an ImageCtrl, combining each frame with an optional overlay and
 * drawing a crosshair and axes on top. Assigning OriginalImage builds the displayed
 * BackgroundImage through VideoUtility.DrawImageOverlay and then repaints. The Paint handler sizes
 * its drawings to the letterboxed image. RenderHighlights and ShowOverlay are read when a frame is
 * assigned, and ShowCrossHair and ShowAxes when the control paints, so a change takes effect on
 * the next frame or the next repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MikroCAD
{
    public class CameraImageCtrl : ImageCtrl
    {
        private System.ComponentModel.IContainer components;

        public CameraImageCtrl()
        {
            InitializeComponent();
            OverlayRatio = 0.5f;
        }

        /// <summary>
        /// Original video image provided by the camera
        /// </summary>
        private Bitmap originalImage;

        /// <summary>
        /// Image of the tip of the profile roll
        /// </summary>
        public Bitmap Overlayimage { get; set; }

        /// <summary>
        /// Size of the overlay image in the final image
        /// Use 1.0 for full image, 0.5 for half, etc.
        /// </summary>
        public float OverlayRatio { get; set; }

        public bool RenderHighlights { get; set; }

        public bool ShowCrossHair { get; set; }

        public bool ShowAxes{ get; set; }

        public bool ShowOverlay { get; set; }

        public Bitmap OriginalImage
        {
            get
            {
                return originalImage;
            }
            set
            {
                originalImage = value;

                // clear image
                if (value == null)
                {
                    // Clearing the image also disposes the displayed bitmap, so a BackgroundImage
                    // reference read earlier must not be used afterwards.
                    if (BackgroundImage != null)
                    {
                        BackgroundImage.Dispose();
                        BackgroundImage = null;
                        Invalidate();
                    }

                    return;
                }

                // The current background is passed by ref, so whatever bitmap DrawImageOverlay
                // leaves in the variable becomes the new background. The overlay is passed only
                // while ShowOverlay is set.
                Bitmap combinedImage = (Bitmap)BackgroundImage;
                
                VideoUtility.DrawImageOverlay(originalImage, ref combinedImage, RenderHighlights, ShowOverlay ? Overlayimage : null, OverlayRatio);
                
               
                BackgroundImage = combinedImage;

                Invalidate();
            }
        }
         
        public override Image getImage()
        {
            // Returns the raw frame when there is one, and the composed background otherwise.
            if (OriginalImage != null) return OriginalImage;
            return BackgroundImage as Bitmap;
        }

        /// <summary>
        /// Camera size times scale gives the axis extents drawn by the Paint handler.
        /// </summary>
        public int CamSizeX = 1, CamSizeY = 1;
        public double ScaleX = 1, ScaleY = 1;
        public Color AxesColor = Color.Yellow;

        /// <summary>
        /// Example: a 400x400 control showing an 800x600 image has ratio min(0.5, 0.667) = 0.5,
        /// giving a size of 398x298 at position (1, 51). A BackgroundImage must be set before this
        /// is read.
        /// </summary>
        public Rectangle ImagePosition
        {
            get
            {
                float ratioW = (float)Size.Width / (float)BackgroundImage.Width;
                float ratioH = (float)Size.Height / (float)BackgroundImage.Height;
                var ratio = Math.Min(ratioH, ratioW);

                var imgWidth = (int)(BackgroundImage.Width * ratio) - 2;
                var imgHeight = (int)(BackgroundImage.Height * ratio) - 2;

                var pos = new Point { X = (this.Width - imgWidth) / 2, Y = (this.Height - imgHeight) / 2 };

                return new Rectangle(pos.X, pos.Y, imgWidth, imgHeight);
            }
        }


        #region Protected Methods
        /// <summary>
        /// Draws nothing unless both the raw frame and the composed image exist. The crosshair is
        /// centred on the control, which is also the centre of the letterboxed image, and its style
        /// depends on whether the current device uses the MeasRange pattern.
        /// </summary>
        private void CameraImageCtrl_Paint(object sender, PaintEventArgs e)
        {
            if (OriginalImage == null)
                return;

           if (BackgroundImage == null)
                return;

            float ratioW = (float)this.Size.Width / (float)BackgroundImage.Width;
            float ratioH = (float)this.Size.Height / (float)BackgroundImage.Height;
            float ratio = Math.Min(ratioW, ratioH);

            var imgWidth = (int)(BackgroundImage.Width * ratio) - 2;
            var imgHeight = (int)(BackgroundImage.Height * ratio) - 2;

            var centerX = this.Size.Width / 2;
            var centerY = this.Size.Height / 2;

            if (ShowCrossHair)
            {
                if (MikroCADDevice.CurrentDevice.Pattern == MikroCADDevice.PatternType.MeasRange)
                {
                    VideoUtility.DrawCrosshairForCrossPattern(e.Graphics, new Point(centerX, centerY),imgWidth,imgHeight, 2f);
                }
                else
                {
                    VideoUtility.DrawCrosshair(e.Graphics, new Point(centerX, centerY), imgWidth, imgHeight, 2f);
                }
            }
            if (ShowAxes) VideoUtility.DrawAxes(e.Graphics, imgWidth, imgHeight, new Point(centerX, centerY), 0, 0, (float)(CamSizeX * ScaleX), (float)(CamSizeY * ScaleY), Font,AxesColor);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CameraImageCtrl";
            this.Size = new System.Drawing.Size(443, 436);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CameraImageCtrl_Paint);
            this.ResumeLayout(false);
        }
    }
}
