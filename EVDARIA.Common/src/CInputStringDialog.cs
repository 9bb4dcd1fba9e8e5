/*
 * Asks the user for one line of text in a modal dialog and returns it. Execute builds the form,
 * shows it with ShowDialog and reads stInput only when the result is OK, so cancelling or closing
 * the dialog yields an empty string. The OK button's Click handler copies the text box into
 * m_stString. The button's DialogResult then closes the form, so the value is stored before
 * Execute reads it. When bOkButtonInput is true, the EditValueChanged handler keeps OK disabled
 * while the box is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace EVDARIA.Common
{
    public class CInputStringDialog : DevExpress.XtraEditors.XtraForm
    {
        // *********************************************************************
        private string m_stString;
        private string m_stDefString;
        /// <summary>
        /// True means OK needs non-empty text; false leaves OK enabled at all times, so an empty
        /// string can be confirmed.
        /// </summary>
        private bool m_bOkButtonInput;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl LabelControl_Caption;
        private DevExpress.XtraEditors.TextEdit TextEdit_Input;
        private DevExpress.XtraEditors.SimpleButton SimpleButton_Ok;
        private DevExpress.XtraEditors.SimpleButton SimpleButton_Cancel;

        // *********************************************************************
        public static string Execute(string stHeader, string stCaption, string stDefString = "", bool bOkButtonInput = true)
        {
            string stString = "";
            CInputStringDialog Dialog = new CInputStringDialog(stHeader, stCaption, stDefString, bOkButtonInput);

            // Any result other than OK returns "", not stDefString: a default of "abc" followed by
            // Cancel still gives "".
            if ((Dialog != null) && (Dialog.ShowDialog() == DialogResult.OK))
            {
                stString = Dialog.stInput;
            }

            // ShowDialog does not dispose a modal form, so it is disposed here, after stInput has
            // been read.
            Dialog.Dispose();
            return stString;
        }

        // *********************************************************************
        public CInputStringDialog(string stHeader, string stCaption, string stDefString = "", bool bOkButtonInput = true)
        {
            InitializeComponent();
            // m_stString starts at the default, so stInput has a value even before OK is clicked.
            m_stString = m_stDefString = stDefString;
            this.Text = stHeader;
            LabelControl_Caption.Text = stCaption;
            TextEdit_Input.Text = stDefString;
            m_bOkButtonInput = bOkButtonInput;
            // Sets the starting state; an empty default with bOkButtonInput true opens with OK
            // disabled.
            SimpleButton_Ok.Enabled = ((!m_bOkButtonInput) || (TextEdit_Input.Text != ""));
        }

        // *********************************************************************
        public string stInput
        {
            get
            {
                return m_stString;
            }
        }

        // *********************************************************************
        private void TextEdit_Input_EditValueChanged(object sender, EventArgs e)
        {
            SimpleButton_Ok.Enabled = ((!m_bOkButtonInput) || (TextEdit_Input.Text != ""));
        }

        // *********************************************************************
        private void SimpleButton_Ok_Click(object sender, EventArgs e)
        {
            // Runs before the form closes with DialogResult.OK, so Execute sees the edited text.
            m_stString = TextEdit_Input.Text;
        }

        // *********************************************************************
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // *********************************************************************
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CInputStringDialog));
            this.LabelControl_Caption = new DevExpress.XtraEditors.LabelControl();
            this.TextEdit_Input = new DevExpress.XtraEditors.TextEdit();
            this.SimpleButton_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.SimpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.TextEdit_Input.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelControl_Caption
            // 
            resources.ApplyResources(this.LabelControl_Caption, "LabelControl_Caption");
            this.LabelControl_Caption.Name = "LabelControl_Caption";
            // 
            // TextEdit_Input
            // 
            resources.ApplyResources(this.TextEdit_Input, "TextEdit_Input");
            this.TextEdit_Input.Name = "TextEdit_Input";
            this.TextEdit_Input.Properties.AccessibleDescription = resources.GetString("TextEdit_Input.Properties.AccessibleDescription");
            this.TextEdit_Input.Properties.AccessibleName = resources.GetString("TextEdit_Input.Properties.AccessibleName");
            this.TextEdit_Input.Properties.AutoHeight = ((bool)(resources.GetObject("TextEdit_Input.Properties.AutoHeight")));
            this.TextEdit_Input.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("TextEdit_Input.Properties.Mask.AutoComplete")));
            this.TextEdit_Input.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("TextEdit_Input.Properties.Mask.BeepOnError")));
            this.TextEdit_Input.Properties.Mask.EditMask = resources.GetString("TextEdit_Input.Properties.Mask.EditMask");
            this.TextEdit_Input.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("TextEdit_Input.Properties.Mask.IgnoreMaskBlank")));
            this.TextEdit_Input.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("TextEdit_Input.Properties.Mask.MaskType")));
            this.TextEdit_Input.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("TextEdit_Input.Properties.Mask.PlaceHolder")));
            this.TextEdit_Input.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("TextEdit_Input.Properties.Mask.SaveLiteral")));
            this.TextEdit_Input.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("TextEdit_Input.Properties.Mask.ShowPlaceHolders")));
            this.TextEdit_Input.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("TextEdit_Input.Properties.Mask.UseMaskAsDisplayFormat")));
            this.TextEdit_Input.Properties.NullValuePrompt = resources.GetString("TextEdit_Input.Properties.NullValuePrompt");
            this.TextEdit_Input.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("TextEdit_Input.Properties.NullValuePromptShowForEmptyValue")));
            this.TextEdit_Input.EditValueChanged += new EventHandler(this.TextEdit_Input_EditValueChanged);
            // 
            // SimpleButton_Ok
            // 
            resources.ApplyResources(this.SimpleButton_Ok, "SimpleButton_Ok");
            this.SimpleButton_Ok.DialogResult = DialogResult.OK;
            this.SimpleButton_Ok.Name = "SimpleButton_Ok";
            this.SimpleButton_Ok.Click += new EventHandler(this.SimpleButton_Ok_Click);
            // 
            // SimpleButton_Cancel
            // 
            resources.ApplyResources(this.SimpleButton_Cancel, "SimpleButton_Cancel");
            this.SimpleButton_Cancel.DialogResult = DialogResult.Cancel;
            this.SimpleButton_Cancel.Name = "SimpleButton_Cancel";
            // 
            // CInputStringDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.SimpleButton_Cancel;
            this.Controls.Add(this.SimpleButton_Cancel);
            this.Controls.Add(this.SimpleButton_Ok);
            this.Controls.Add(this.TextEdit_Input);
            this.Controls.Add(this.LabelControl_Caption);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "CInputStringDialog";
            this.ShowIcon = false;
            ((ISupportInitialize)(this.TextEdit_Input.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
