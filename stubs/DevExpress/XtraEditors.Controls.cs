// Stand-in for DevExpress.XtraEditors.Controls and DevExpress.XtraEditors.Mask: editor enums, buttons and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum ButtonPredefines { Combo }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum PictureSizeMode { Clip, Zoom }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class ChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Only the proposed value is carried here; the DevExpress class also gives the old value.
        /// </summary>
        public ChangingEventArgs(object newValue) { NewValue = newValue; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    /// <summary>Items of a combo box; every change is reported so that shown editors refill their lists.</summary>
    public class ComboBoxItemCollection : ArrayList
    {
        internal event EventHandler Changed;
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public override int Add(object value) { int i = base.Add(value); OnChanged(); return i; }
        public override void AddRange(ICollection c) { base.AddRange(c); OnChanged(); }
        public override void Clear() { base.Clear(); OnChanged(); }
        public override void Insert(int index, object value) { base.Insert(index, value); OnChanged(); }
        public override void Remove(object obj) { base.Remove(obj); OnChanged(); }
        public override void RemoveAt(int index) { base.RemoveAt(index); OnChanged(); }
        public override object this[int index] { get => base[index]; set { base[index] = value; OnChanged(); } }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum AutoCompleteType { Default, None, Strong, Optimistic }
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    /// <summary>Input mask settings; kept, not enforced.</summary>
    public class MaskProperties
    {
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public string EditMask { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public MaskType MaskType { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
