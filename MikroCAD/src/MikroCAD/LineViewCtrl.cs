/*
 * Plots one row or column of a bitmap as an intensity profile. SetValue copies the blue channel of
 * each pixel along the chosen line into Intensity and passes it through Filters.Median5. It also
 * stores the line length in CamSize and the line index in ImagePos, then invalidates the control
 * so Paint calls drawLineView to draw the axes, grid and red curve. Nothing is plotted until the
 * device reports the Connected state, which sets AllowDraw. The Horizontal/Vertical check items
 * decide which line SetValue reads; the drop-down that switches them appears on mouse enter and is
 * hidden by the timer once the pointer leaves.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MikroCAD
{
    public partial class LineViewCtrl : XtraUserControl
    {
        /// <summary>
        /// Set by the device transition handler; until then Paint only fills the control with its
        /// back colour.
        /// </summary>
        bool AllowDraw;

        /// <summary>
        /// Number of samples along the current line: bitmap width for a row, height for a column. 0
        /// means no data and stops drawing, and otherwise it is the divisor for every x position.
        /// </summary>
        int CamSize;
        /// <summary>
        /// Filtered blue-channel values of the current line, each 0 to 255, or null when the
        /// requested line lies outside the bitmap.
        /// </summary>
        List<byte> Intensity;
        /// <summary>
        /// Row or column index shown in the caption above the plot.
        /// </summary>
        int ImagePos;

        private PopupMenu popupMenuViewWindow;
        private DropDownButton dropDownViewWindow;
        private BarStaticItem barStaticItemHor;
        private BarStaticItem barStaticItemVer;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private System.Windows.Forms.Timer timer;
        private BarCheckItem barCheckItemHor;
        private BarCheckItem barCheckItemVer;
        private BarToggleSwitchItem barToggleSwitchItem1;

        public LineViewCtrl()
        {
            this.InitializeComponent();
            // Double buffering avoids flicker, since every SetValue triggers a full redraw.
            this.DoubleBuffered = true;
            this.AllowDraw = false;
            this.Paint += this.LineViewCtrl_Paint;
            // This is a static event, so the handler is removed again in the designer Dispose;
            // otherwise the device class would keep referencing this control.
            MikroCADDevice.TransitionCompletedEvent += MikroCADDevice_TransitionCompletedEvent;
        }

        private void MikroCADDevice_TransitionCompletedEvent(object sender, MikroCADDevice.TransitionCompletedEventArgs e)
        {
            if(e.NewStateId == MikroCADDevice.States.Connected)
            {
                this.AllowDraw = true;                  
            }
        }

        private void LineViewCtrl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.drawLineView(e.Graphics);
        }

        private void drawLineView(System.Drawing.Graphics graphics)
        {
            Rectangle Scr;
            // Plot area inside margins of 30 px left and right and 20 px top and bottom, which
            // hold the labels. A 225x204 control gives a 165x164 area from (30,20) to (195,184).
            Scr = new Rectangle(30, 20, this.Width - 30 - 30, this.Height - 20 - 20);

            if (!AllowDraw)
            {
                using (Brush back = new SolidBrush(this.BackColor)) graphics.FillRectangle(back, new Rectangle(0, 0, this.Width, this.Height));
                return;
            }

            try
            {
                // With no data, return before any axes or grid are drawn.
                if (CamSize == 0) return;

                graphics.FillRectangle(Brushes.Black, new Rectangle(0, 0, this.Width, this.Height));
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                using Pen PenWhite = new Pen(Color.FromArgb(255, 255, 255, 255), 3.0f);
                using Pen PenGray = new Pen(Color.FromArgb(255, 200, 200, 200), 1.0f);

                using Font NumberFont = new Font(this.Font.FontFamily, 8.0f);
                using StringFormat SF = new StringFormat();

                SF.Alignment = StringAlignment.Center;

                System.String Str;
                if (barCheckItemHor.Checked) { Str = Messages.Row + " " + ImagePos.ToString(); }
                else { Str = Messages.Col + " " + ImagePos.ToString(); }

                graphics.DrawString(Str, NumberFont, Brushes.White, new Point(Scr.Left + Scr.Width / 2, 5), SF);

                SF.LineAlignment = StringAlignment.Center;

                int line;
                int lineValue;
                System.Drawing.Point lineTextPos;
                // Eight grid lines at 32, 64, ..., 256 map intensity linearly onto the plot
                // height. In a 164 px area from 20 to 184, value 128 lands at 184 - 82 = 102 and
                // 256 at the top edge, 20.
                for (line = 1; line <= 8; line++)
                {
                    lineValue = line * 32;
                    lineTextPos = new Point(15, Scr.Bottom - (int)(lineValue / 256f * Scr.Height));
                    graphics.DrawString(lineValue.ToString(), NumberFont, Brushes.White, lineTextPos, SF);
                    graphics.DrawLine(PenGray, Scr.Left, lineTextPos.Y, Scr.Right, lineTextPos.Y);
                }

                SF.LineAlignment = StringAlignment.Near;
                SF.Alignment = StringAlignment.Center;

                int labelIndex;
                int posNumber;
                Point posNumbPoint;
                // Six x labels split the sample range into fifths. With CamSize 640 they read 0,
                // 128, ..., 640, and 256 sits at 30 + 256/640*165 = 96.
                for (labelIndex = 0; labelIndex <= 5; labelIndex++)
                {
                    posNumber = (int)(labelIndex * (this.CamSize / 5.0f));
                    posNumbPoint = new Point(Scr.Left + (int)((float)posNumber / (float)this.CamSize * Scr.Width), Scr.Bottom + 3);
                    graphics.DrawString(posNumber.ToString(), NumberFont, Brushes.White, posNumbPoint, SF);
                    graphics.DrawLine(PenGray, posNumbPoint.X, Scr.Bottom, posNumbPoint.X, Scr.Top);
                }

                graphics.DrawLine(PenWhite, Scr.Left, Scr.Bottom, Scr.Right, Scr.Bottom);
                graphics.DrawLine(PenWhite, Scr.Left, Scr.Bottom, Scr.Left, Scr.Top);

                Point LastPoint;
                LastPoint = new Point();

                Point Pos;
                Pos = new Point();

                // Integer math maps each sample index into the plot width. For example, sample 320
                // of 640 in a 165 px width lands at 30 + 320*165/640 = 112.
                for (int i = 0; i < this.CamSize; i++)
                {
                    // Skips any index past the end of Intensity when the list is shorter than
                    // CamSize.
                    if (Intensity != null && i < Intensity.Count)
                    {
                        float Value;
                        float Proc;

                        Value = Intensity[i];
                        Proc = Value / 255.0f;

                        Pos.X = Scr.Left + i * Scr.Width / this.CamSize;
                        Pos.Y = Scr.Bottom - (int)(Proc * Scr.Height);

                        // The first sample only seeds LastPoint; each later sample draws a segment
                        // from its predecessor.
                        if (i > 0)
                        {
                            graphics.DrawLine(Pens.Red, LastPoint, Pos);
                        }

                        LastPoint = Pos;
                    }
                }
            }
            catch (Exception ex)
            {
                // Drawing errors are shown in a message box instead of leaving the Paint handler.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only the index that matches the checked orientation is used. A null bitmap or an index
        /// outside it clears Intensity and sets CamSize to 0, so the next paint draws nothing.
        /// </summary>
        internal void SetValue(Bitmap bmp, int row, int col)
        {
            if (barCheckItemHor.Checked)
            {
                if (bmp == null || row >= bmp.Height || row < 0)
                {
                    Intensity = null;
                    this.CamSize = 0;
                }
                else
                {
                    Intensity = new List<byte>(bmp.Width);
                    for (int i = 0; i < bmp.Width; i++)
                    {
                        // Only the blue channel is read, so for a grey pixel with equal channels
                        // this is its grey level.
                        Intensity.Add(bmp.GetPixel(i, row).B);
                    }
                    this.CamSize = bmp.Width;
                    ImagePos = row;
                }
            }
            else
            {
                if (bmp == null || col >= bmp.Width || col < 0)
                {
                    Intensity = null;
                    this.CamSize = 0;
                }
                else
                {
                    Intensity = new List<byte>(bmp.Height);
                    for (int i = 0; i < bmp.Height; i++)
                    {
                        Intensity.Add(bmp.GetPixel(col, i).B);
                    }
                    this.CamSize = bmp.Height;
                    ImagePos = col;
                }
            }

            if (Intensity != null)
            {
                // Filtering is applied only to an extracted line, never to the cleared null case.
                Intensity = Filters.Median5(Intensity);
            }
            // Requests a repaint instead of drawing directly here.
            this.Invalidate();
        }

        /// <summary>
        /// Changing orientation does not re-read the bitmap; the next SetValue call reads the newly
        /// chosen line.
        /// </summary>
        private void barCheckItemHor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            popupMenuViewWindow.HidePopup();
            this.dropDownViewWindow.Text = "Horizontal";
            barCheckItemHor.Checked = true;
            barCheckItemVer.Checked = false;
        }

        private void barCheckItemVer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            popupMenuViewWindow.HidePopup();
            this.dropDownViewWindow.Text = "Vertical";
            barCheckItemHor.Checked = false;
            barCheckItemVer.Checked = true;
        }


        private void dropDownViewWindow_Click(object sender, EventArgs e)
        {
            popupMenuViewWindow.ShowPopup(PointToScreen(new Point(this.dropDownViewWindow.Left, 
                this.dropDownViewWindow.Bottom)));
        }

        private void LineViewCtrl_MouseEnter(object sender, EventArgs e)
        {
            this.dropDownViewWindow.Visible = true;
            // The timer has no Interval set, so it polls at the Windows Forms default of 100 ms
            // until the pointer leaves.
            this.timer.Start();
        }

        /// <summary>
        /// Tests a 1x1 rectangle at the cursor against the client area, with both converted to
        /// screen coordinates.
        /// </summary>
        private bool MouseWithinBounds()
        {
            Rectangle mouseLocation;

            var posMouse = Control.MousePosition;
            mouseLocation = new Rectangle(posMouse.X, Control.MousePosition.Y, 1, 1);

            return RectangleToScreen(ClientRectangle).IntersectsWith(mouseLocation);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Once the control is hidden or the cursor is outside it, this hides the drop-down and
            // popup and stops polling; the next MouseEnter starts it again.
            if (!this.Visible || !MouseWithinBounds())
            {
                this.timer.Stop();
                this.dropDownViewWindow.Visible = false;
                this.popupMenuViewWindow.HidePopup();
            }
        }
    }
}
