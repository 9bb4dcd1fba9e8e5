// Stand-in for DevExpress.XtraEditors: editors, buttons, panels, forms and the message box on plain WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>
    /// An editor with an EditValue. A user's change asks the settings' EditValueChanging first (it can be
    /// cancelled); a change made by code does not. Both raise EditValueChanged here and on the settings.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        object editValue;
        /// <summary>True while the shown value is updated from EditValue, so that the inner control's events are not a user's change.</summary>
        protected bool updating;
        readonly RepositoryItem properties;

        protected BaseEdit(RepositoryItem properties)
        {
            this.properties = properties;
            properties.PropertiesChanged += (s, e) => { if (!IsDisposed) ApplyProperties(); };
        }

        internal RepositoryItem RepositoryItem => properties;

        public event EventHandler EditValueChanged;

        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                ShowValue();
                OnEditValueChanged();
            }
        }

        /// <summary>Shows a value given by the owner (grid row, bar item) without raising any event.</summary>
        internal void SetValueSilently(object value)
        {
            editValue = value;
            ShowValue();
        }

        /// <summary>Called by the inner control on a user's change; returns false when the change was cancelled.</summary>
        protected bool ChangeByUser(object newValue)
        {
            if (updating || Equals(editValue, newValue)) return true;
            if (!properties.RaiseEditValueChanging(this, new ChangingEventArgs(newValue)))
            {
                ShowValue();
                return false;
            }
            editValue = newValue;
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
        }

        void ShowValue()
        {
            updating = true;
            try { DisplayValue(); } finally { updating = false; }
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        protected virtual void DisplayValue() { }

        /// <summary>Applies changed settings to the inner control.</summary>
        protected virtual void ApplyProperties() { ShowValue(); }

        protected Control AddInner(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            return inner;
        }
    }

    public class TextEdit : BaseEdit
    {
        readonly TextBox box = new TextBox();

        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            AddInner(box);
            box.TextChanged += (s, e) => ChangeByUser(box.Text);
            Size = new Size(100, 20);
        }

        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)RepositoryItem;

        public override string Text { get => box.Text; set => box.Text = value; }

        protected override void DisplayValue() => box.Text = EditValue?.ToString() ?? "";
    }

    public class ComboBoxEdit : BaseEdit
    {
        readonly ComboBox box = new ComboBox();

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        internal ComboBoxEdit(RepositoryItemComboBox properties) : base(properties)
        {
            AddInner(box);
            box.SelectedIndexChanged += (s, e) => ChangeByUser(box.SelectedItem);
            box.KeyPress += (s, e) => e.Handled = Properties.TextEditStyle != TextEditStyles.Standard;
            Size = new Size(100, 20);
            ApplyProperties();
        }

        public RepositoryItemComboBox Properties => (RepositoryItemComboBox)RepositoryItem;

        public int SelectedIndex
        {
            get => Properties.Items.IndexOf(EditValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        public object SelectedItem
        {
            get => SelectedIndex >= 0 ? EditValue : null;
            set => EditValue = value;
        }

        protected override void ApplyProperties()
        {
            updating = true;
            box.Items.Clear();
            foreach (var item in Properties.Items) box.Items.Add(item);
            updating = false;
            base.ApplyProperties();
        }

        protected override void DisplayValue()
        {
            int i = EditValue == null ? -1 : box.Items.IndexOf(EditValue);
            box.SelectedIndex = i;
            if (i < 0) box.Text = EditValue?.ToString() ?? "";
        }
    }

    public class TrackBarControl : BaseEdit
    {
        readonly TrackBar bar = new TrackBar { TickStyle = TickStyle.BottomRight, AutoSize = false };

        public TrackBarControl() : this(new RepositoryItemTrackBar()) { }
        internal TrackBarControl(RepositoryItemTrackBar properties) : base(properties)
        {
            AddInner(bar);
            bar.ValueChanged += (s, e) => ChangeByUser(bar.Value);
            Size = new Size(100, 30);
            ApplyProperties();
        }

        public RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)RepositoryItem;

        protected override void ApplyProperties()
        {
            updating = true;
            bar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
            bar.Maximum = Properties.Maximum;
            bar.TickFrequency = Math.Max(1, Properties.TickFrequency);
            bar.TickStyle = (bar.Maximum - bar.Minimum) / bar.TickFrequency > 50 ? TickStyle.None : TickStyle.BottomRight;
            updating = false;
            base.ApplyProperties();
        }

        protected override void DisplayValue()
        {
            int v = EditValue == null ? bar.Minimum : Convert.ToInt32(EditValue);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, v));
        }
    }

    public class SpinEdit : BaseEdit
    {
        readonly NumericUpDown box = new NumericUpDown();

        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        internal SpinEdit(RepositoryItemSpinEdit properties) : base(properties)
        {
            AddInner(box);
            box.ValueChanged += (s, e) => ChangeByUser(box.Value);
            Size = new Size(100, 20);
            ApplyProperties();
        }

        public RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)RepositoryItem;
        public decimal Value { get => box.Value; set => EditValue = value; }

        protected override void ApplyProperties()
        {
            updating = true;
            // Equal bounds are not read as no limit. With both left at 0 the minimum stays 0 and
            // only the maximum is lifted to decimal.MaxValue, so negative values cannot be
            // entered. DevExpress leaves such a spin editor unbounded.
            box.Minimum = Properties.MinValue;
            box.Maximum = Properties.MaxValue > Properties.MinValue ? Properties.MaxValue : decimal.MaxValue;
            box.Increment = Properties.Increment;
            box.DecimalPlaces = Properties.IsFloatValue ? Math.Max(2, (decimal.GetBits(Properties.Increment)[3] >> 16) & 0xFF) : 0;
            updating = false;
            base.ApplyProperties();
        }

        protected override void DisplayValue()
        {
            decimal v = EditValue == null ? 0 : Convert.ToDecimal(EditValue);
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, v));
        }
    }

    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox();

        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        internal CheckEdit(RepositoryItemCheckEdit properties) : base(properties)
        {
            // The editor's Text is not passed to the inner box, so no caption shows next to it,
            // unlike the DevExpress CheckEdit.
            AddInner(box);
            box.CheckedChanged += (s, e) => ChangeByUser(box.Checked);
            Size = new Size(100, 20);
        }

        public RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)RepositoryItem;
        public bool Checked { get => EditValue is bool b && b; set => EditValue = value; }

        protected override void DisplayValue() => box.Checked = Checked;
    }

    public class ColorPickEdit : BaseEdit
    {
        readonly Button button = new Button { FlatStyle = FlatStyle.Flat };

        public ColorPickEdit() : this(new RepositoryItemColorPickEdit()) { }
        internal ColorPickEdit(RepositoryItemColorPickEdit properties) : base(properties)
        {
            AddInner(button);
            // A click opens the standard color dialog; DevExpress shows a drop-down palette
            // instead.
            button.Click += (s, e) =>
            {
                using (var dlg = new ColorDialog { Color = Color })
                    if (dlg.ShowDialog(FindForm()) == DialogResult.OK && ChangeByUser(dlg.Color)) DisplayValue();
            };
            Size = new Size(100, 20);
        }

        public RepositoryItemColorPickEdit Properties => (RepositoryItemColorPickEdit)RepositoryItem;
        public Color Color { get => EditValue is Color c ? c : Color.Empty; set => EditValue = value; }

        protected override void DisplayValue() { button.BackColor = Color; button.Text = Color.IsEmpty ? "" : Color.Name; }
    }

    public class MarqueeProgressBarControl : BaseEdit
    {
        public MarqueeProgressBarControl() : this(new RepositoryItemMarqueeProgressBar()) { }
        internal MarqueeProgressBarControl(RepositoryItemMarqueeProgressBar properties) : base(properties)
        {
            AddInner(new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 });
            Size = new Size(100, 18);
        }

        public RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)RepositoryItem;
    }

    /// <summary>Shows its image scaled by Properties.SizeMode (Zoom keeps the aspect ratio).</summary>
    public class PictureEdit : BaseEdit
    {
        public PictureEdit() : this(new RepositoryItemPictureEdit()) { }
        internal PictureEdit(RepositoryItemPictureEdit properties) : base(properties)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(100, 96);
        }

        public RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)RepositoryItem;
        public object MenuManager { get; set; }

        public Image Image
        {
            get => EditValue as Image;
            set => EditValue = value;
        }

        protected override void DisplayValue() => Invalidate();
        protected override void ApplyProperties() => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            var back = Properties.Appearance.Options.UseBackColor ? Properties.Appearance.BackColor : BackColor;
            e.Graphics.Clear(back);
            var img = Image;
            var r = ClientRectangle;
            if (img == null)
            {
                if (!string.IsNullOrEmpty(Properties.NullText))
                    TextRenderer.DrawText(e.Graphics, Properties.NullText, Font, r, SystemColors.GrayText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else
            {
                e.Graphics.InterpolationMode = Properties.PictureInterpolationMode == InterpolationMode.Invalid
                    ? InterpolationMode.Default : Properties.PictureInterpolationMode;
                e.Graphics.DrawImage(img, ImageRect(img.Size, r));
            }
            if (Properties.BorderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        Rectangle ImageRect(Size img, Rectangle r)
        {
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Zoom:
                    double f = Math.Min((double)r.Width / img.Width, (double)r.Height / img.Height);
                    var s = new Size((int)(img.Width * f), (int)(img.Height * f));
                    return new Rectangle(r.X + (r.Width - s.Width) / 2, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height);
                default:
                    s = new Size(img.Width * Properties.ZoomPercent / 100, img.Height * Properties.ZoomPercent / 100);
                    return new Rectangle(r.X + (r.Width - s.Width) / 2, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height);
            }
        }
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Horizontal and Vertical both just turn AutoSize on, so the label grows in width on one
        /// line; the DevExpress Vertical mode keeps the width and wraps the text. Reading back
        /// gives only Default or None.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; set => AutoSize = value != LabelAutoSizeMode.None; }

        public LabelControl() { AutoSize = true; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var img = Appearance.Image;
            if (img != null)
                e.Graphics.DrawImage(img, (Width - img.Width) / 2, (Height - img.Height) / 2, img.Width, img.Height);
            base.OnPaint(e);
        }
    }

    public class SimpleButton : Button
    {
        static readonly ToolTip toolTips = new ToolTip();
        object imageList;
        string toolTip;

        /// <summary>An ImageCollection (or ImageList) that ImageIndex picks from.</summary>
        public new object ImageList
        {
            get => imageList;
            set
            {
                imageList = value;
                base.ImageList = value is ImageCollection ic ? ic.ImageList : value as ImageList;
            }
        }

        public ImageLocation ImageLocation
        {
            // The getter always returns Default whatever was set, unlike DevExpress, which returns
            // the stored location.
            get => ImageLocation.Default;
            set => TextImageRelation = value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
        }

        public string ToolTip { get => toolTip; set { toolTip = value; toolTips.SetToolTip(this, value); } }
        public object StyleController { get; set; }
    }

    /// <summary>A button that stays pressed; buttons of one parent with the same GroupIndex (not 0) act as a radio group.</summary>
    public class CheckButton : SimpleButton
    {
        bool isChecked;

        public event EventHandler CheckedChanged;
        public int GroupIndex { get; set; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                CheckButton other = null;
                if (value && GroupIndex != 0 && Parent != null)
                    foreach (Control c in Parent.Controls)
                        if (c is CheckButton b && b != this && b.GroupIndex == GroupIndex && b.isChecked) { other = b; b.SetChecked(false); }
                SetChecked(value);
                // Both states are final before either handler runs.
                other?.CheckedChanged?.Invoke(other, EventArgs.Empty);
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void SetChecked(bool value)
        {
            isChecked = value;
            BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
            UseVisualStyleBackColor = !value;
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = GroupIndex != 0 || !Checked;
            base.OnClick(e);
        }
    }

    public class DropDownButton : SimpleButton
    {
        /// <summary>
        /// Stored only: a click shows no drop-down here, while DevExpress opens the assigned popup.
        /// </summary>
        public object DropDownControl { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Padding = new Padding(2);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>A panel with its Text as caption bar.</summary>
    public class GroupControl : PanelControl
    {
        const int CaptionHeight = 19;

        public GroupControl() { Padding = new Padding(2, CaptionHeight + 2, 2, 2); }

        [Browsable(true)]
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(1, 1, Width - 2, CaptionHeight);
            using (var b = new SolidBrush(SystemColors.ControlLight))
                e.Graphics.FillRectangle(b, caption);
            caption.X += 4;
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class XtraForm : Form { }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        // Mono scales only the location of a user control with its own AutoScaleMode inside a scaling form (it
        // scaled its size itself in its constructor, before the form set the designer's size); scale that size
        // too, as WinForms does.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            => base.ScaleControl(factor, specified == BoundsSpecified.Location && AutoScaleMode != AutoScaleMode.Inherit ? BoundsSpecified.All : specified);

        BorderStyle borderStyle;

        /// <summary>Drawn by the control inside its bounds, so that a change keeps its window (Mono would create it anew).</summary>
        public new BorderStyle BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; SetStyle(ControlStyles.ResizeRedraw, value != BorderStyle.None); PerformLayout(); Invalidate(); }
        }

        int BorderWidth => borderStyle == BorderStyle.None ? 0 : borderStyle == BorderStyle.FixedSingle ? 1 : 2;

        public override Rectangle DisplayRectangle
        {
            get { var r = base.DisplayRectangle; r.Inflate(-BorderWidth, -BorderWidth); return r; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle == BorderStyle.FixedSingle) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
            else if (borderStyle == BorderStyle.Fixed3D) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
        }
    }

    /// <summary>MessageBox; a call from a worker thread is shown on the thread of the application's first window.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => OnUiThread(() => MessageBox.Show(text));
        public static DialogResult Show(string text, string caption) => OnUiThread(() => MessageBox.Show(text, caption));
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => OnUiThread(() => MessageBox.Show(text, caption, buttons));
        public static DialogResult Show(IWin32Window owner, string text, string caption) => OnUiThread(() => MessageBox.Show(owner, text, caption));

        static DialogResult OnUiThread(Func<DialogResult> show)
        {
            var main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.IsHandleCreated && main.InvokeRequired)
                return (DialogResult)main.Invoke(show);
            return show();
        }
    }
}
