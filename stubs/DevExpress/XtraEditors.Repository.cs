// Stand-in for DevExpress.XtraEditors.Repository: editor settings shared by in-place editors (bar items, grid rows).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;

        /// <summary>Raised before a user's change of an editor's value; Cancel keeps the old value.</summary>
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        /// <summary>Raised when a setting that shown editors display changes.</summary>
        internal event EventHandler PropertiesChanged;
        protected void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);

        internal bool RaiseEditValueChanging(object editor, ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(editor, e);
            return !e.Cancel;
        }

        internal void RaiseEditValueChanged(object editor) => EditValueChanged?.Invoke(editor, EventArgs.Empty);

        /// <summary>A new editor control that uses these settings.</summary>
        public virtual BaseEdit CreateEditor() => new TextEdit(this as RepositoryItemTextEdit ?? new RepositoryItemTextEdit());

        public void BeginInit() { }
        public void EndInit() => OnPropertiesChanged();
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        /// <summary>
        /// NullValuePrompt and NullValuePromptShowForEmptyValue are only stored and no editor reads
        /// them, so an empty TextEdit shows no grey prompt as it would in DevExpress.
        /// </summary>
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        int minimum, maximum = 10, tickFrequency = 1;
        public int Minimum { get => minimum; set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get => maximum; set { maximum = value; OnPropertiesChanged(); } }
        public int TickFrequency { get => tickFrequency; set { tickFrequency = value; OnPropertiesChanged(); } }
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        public override BaseEdit CreateEditor() => new TrackBarControl(this);
    }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public bool AutoComplete { get; set; } = true;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
        public override BaseEdit CreateEditor() => new ComboBoxEdit(this);
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool AllowFocused { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public ContextMenuStrip ContextMenuStrip { get; set; }
        public string NullText { get; set; }
        public InterpolationMode PictureInterpolationMode { get; set; } = InterpolationMode.Default;
        /// <summary>
        /// ShowMenu, ContextMenuStrip and ShowZoomSubMenu are only stored; PictureEdit here opens
        /// no context menu, while DevExpress shows its own image menu when ShowMenu is true.
        /// </summary>
        public bool ShowMenu { get; set; } = true;
        public DefaultBoolean ShowZoomSubMenu { get; set; } = DefaultBoolean.Default;
        public PictureSizeMode SizeMode { get; set; }
        public int ZoomPercent { get; set; } = 100;
        public override BaseEdit CreateEditor() => new PictureEdit(this);
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        /// <summary>
        /// Buffered is not read: SpinEdit raises EditValueChanged at once on each change, where
        /// DevExpress delays it until the user pauses.
        /// </summary>
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        public MaskProperties Mask { get; } = new MaskProperties();
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
        public override BaseEdit CreateEditor() => new SpinEdit(this);
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override BaseEdit CreateEditor() => new CheckEdit(this);
    }

    public class RepositoryItemColorPickEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public override BaseEdit CreateEditor() => new ColorPickEdit(this);
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public override BaseEdit CreateEditor() => new MarqueeProgressBarControl(this);
    }
}
