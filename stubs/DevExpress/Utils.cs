// Stand-in for DevExpress.Utils: image collections, appearances and super tooltips on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum Locations { Default }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>The images of a collection as stored in resources.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images = new List<Image>();
    }

    /// <summary>Images of an ImageCollection; entries named before they are loaded are blank placeholders.</summary>
    public class ImageCollectionImages
    {
        readonly ImageCollection owner;
        internal ImageCollectionImages(ImageCollection owner) { this.owner = owner; }

        public int Count => owner.ImageList.Images.Count;
        public Image this[int index] => index >= 0 && index < Count ? owner.ImageList.Images[index] : null;

        public void Add(Image image) => owner.ImageList.Images.Add(image);

        public void SetKeyName(int index, string name)
        {
            while (Count <= index)
                Add(new Bitmap(owner.ImageSize.Width, owner.ImageSize.Height));
            owner.ImageList.Images.SetKeyName(index, name);
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        internal readonly ImageList ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public ImageCollection() { Images = new ImageCollectionImages(this); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public ImageCollectionImages Images { get; }

        public Size ImageSize
        {
            get => ImageList.ImageSize;
            set => ImageList.ImageSize = value;
        }

        public ImageCollectionStreamer ImageStream
        {
            get { var s = new ImageCollectionStreamer(); for (int i = 0; i < Images.Count; i++) s.Images.Add(Images[i]); return s; }
            set { if (value != null) foreach (var img in value.Images) Images.Add(img); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Image <paramref name="index"/> of an ImageCollection or ImageList given as object, or null.</summary>
        internal static Image GetImage(object images, int index)
        {
            if (index < 0) return null;
            if (images is ImageCollection ic) return ic.Images[index];
            if (images is ImageList il && index < il.Images.Count) return il.Images[index];
            return null;
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Colours and font of an element; the owner applies them when it paints.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem { }

    public class ToolTipItemCollection : List<BaseToolTipItem> { }

    public class SuperToolTip
    {
        /// <summary>
        /// Only stored: ToString joins the texts as they stand, so any tags appear literally,
        /// whereas DevExpress renders HTML tags when this is True.
        /// </summary>
        public DefaultBoolean AllowHtmlText { get; set; }
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>Title and text lines as plain text for a WinForms tooltip.</summary>
        public override string ToString() => string.Join(Environment.NewLine, Items.ConvertAll(i => i.Text));
    }

    public class ToolTipController : Component
    {
        public static ToolTipController DefaultController { get; } = new ToolTipController();
        /// <summary>
        /// Never raised in this stub, whereas DevExpress raises it when a hyperlink in a tooltip is
        /// clicked.
        /// </summary>
        public event HyperlinkClickEventHandler HyperlinkClick;
    }
}
