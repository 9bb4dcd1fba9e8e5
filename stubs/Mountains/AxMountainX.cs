// Stand-in for the Mountains ActiveX control's wrapper (AxmountainsLib.AxMountainX), a host program that
// cannot be had here. A plain control: it opens a .sur file, shows its height layer as a grey image scaled
// to the control with its size and spacing as text, and reports the document's title and modified state.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using mountainsLib;

namespace AxmountainsLib
{
    public class IMountainsEvents_OnDocumentTitleChangedEvent
    {
        public string title;

        public IMountainsEvents_OnDocumentTitleChangedEvent(string title)
        {
            this.title = title;
        }
    }

    public class IMountainsEvents_OnDocumentModifiedEvent
    {
        public bool modified;

        public IMountainsEvents_OnDocumentModifiedEvent(bool modified)
        {
            this.modified = modified;
        }
    }

    public delegate void IMountainsEvents_OnDocumentTitleChangedEventHandler(object sender, IMountainsEvents_OnDocumentTitleChangedEvent e);

    public delegate void IMountainsEvents_OnDocumentModifiedEventHandler(object sender, IMountainsEvents_OnDocumentModifiedEvent e);

    public class AxMountainX : Control, ISupportInitialize
    {
        Bitmap image;
        string caption;
        bool modified;
        int documents;

        public AxMountainX()
        {
            Preferences = new Preferences();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public event IMountainsEvents_OnDocumentTitleChangedEventHandler OnDocumentTitleChanged;

        public event IMountainsEvents_OnDocumentModifiedEventHandler OnDocumentModified;

        public IPreferences Preferences { get; private set; }

        /// <summary>
        /// The saved state of the control, kept as it is given.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// The control's instance, once its window exists.
        /// </summary>
        public object GetOcx()
        {
            return IsHandleCreated ? this : null;
        }

        /// <summary>
        /// Idle time for background work; this stand-in has none.
        /// </summary>
        public void DoIdle(int time) { }

        /// <summary>
        /// Opens the first layer of a .sur file as a new, modified document.
        /// </summary>
        public void LoadStudiable(string file, FileFormat format, MultiLayerOpeningMode mode)
        {
            SurFile sur = SurFile.Read(file);
            int min = int.MaxValue, max = int.MinValue;
            for (int i = 0; i < sur.Values.Length; i++)
            {
                if (sur.Measured[i])
                {
                    min = Math.Min(min, sur.Values[i]);
                    max = Math.Max(max, sur.Values[i]);
                }
            }

            // Grey from black (lowest) to white (highest); points without measure stay transparent.
            var pixels = new int[sur.Values.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                if (sur.Measured[i])
                {
                    int grey = max > min ? (int)(255L * (sur.Values[i] - min) / (max - min)) : 128;
                    pixels[i] = unchecked((int)0xFF000000) | grey << 16 | grey << 8 | grey;
                }
            }
            var bitmap = new Bitmap(Math.Max(sur.XSize, 1), Math.Max(sur.YSize, 1), PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, sur.XSize, sur.YSize), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < sur.YSize; y++)
                Marshal.Copy(pixels, y * sur.XSize, data.Scan0 + y * data.Stride, sur.XSize);
            bitmap.UnlockBits(data);

            SetDocument(bitmap, string.Format("{0} x {1} points, spacing {2:G4} x {3:G4} mm, heights {4:G4} mm per unit",
                                              sur.XSize, sur.YSize, sur.Dx, sur.Dy, sur.Dz), "Document" + ++documents, true);
        }

        /// <summary>
        /// Closes the document; when asked to and the document is modified, asks the user first.
        /// </summary>
        public void NewDocumentEx(bool showDlgIfModified)
        {
            if (showDlgIfModified && modified && !AskDiscard())
                return;
            SetDocument(null, null, "", false);
        }

        /// <summary>
        /// True when it is safe to go on: nothing is modified, or the user lets the changes go.
        /// </summary>
        public bool SaveModifiedDocument()
        {
            if (modified && !AskDiscard())
                return false;
            if (modified)
                SetDocument(image, caption, Text, false);
            return true;
        }

        bool AskDiscard()
        {
            return MessageBox.Show("The document \"" + Text + "\" is modified. Discard the changes?", "Mountains",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        void SetDocument(Bitmap newImage, string newCaption, string title, bool isModified)
        {
            if (image != null && image != newImage)
                image.Dispose();
            image = newImage;
            caption = newCaption;
            Invalidate();
            if (Text != title)
            {
                Text = title;
                if (OnDocumentTitleChanged != null)
                    OnDocumentTitleChanged(this, new IMountainsEvents_OnDocumentTitleChangedEvent(title));
            }
            modified = isModified;
            if (OnDocumentModified != null)
                OnDocumentModified(this, new IMountainsEvents_OnDocumentModifiedEvent(isModified));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image == null)
                return;

            Rectangle area = ClientRectangle;
            area.Height -= Font.Height + 4;
            float scale = Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height);
            if (scale > 0)
            {
                var size = new SizeF(image.Width * scale, image.Height * scale);
                e.Graphics.DrawImage(image, new RectangleF(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2,
                                                           size.Width, size.Height));
            }
            TextRenderer.DrawText(e.Graphics, caption, Font, new Point(2, ClientSize.Height - Font.Height - 2), ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && image != null)
                image.Dispose();
            base.Dispose(disposing);
        }
    }
}
