namespace MikroCAD
{
    partial class PropertyDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
            this.repositoryItemSpinEditCorrX = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCheckEditGlobFlushLog = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemSpinEditIdleTime = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemColorPickEditOverColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.repositoryItemColorPickEditUnderColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.repositoryItemSpinEditCorrY = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEditCorrZ = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemPictureEditCorrectionPlane = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.contextMenuStripPictureEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.categoryGeneral = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowGlobalAutoFlushLog = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowGlobalIdleTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowGlobalHighlightOverColor = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowGlobalHighlightUnderColor = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryScanner = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowCorrX = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowCorrY = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowCorrZ = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowCorrectionPlane = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditCorrX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditGlobFlushLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditIdleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEditOverColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEditUnderColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditCorrY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditCorrZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditCorrectionPlane)).BeginInit();
            this.contextMenuStripPictureEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.simpleButtonClose);
            this.layoutControl1.Controls.Add(this.vGridControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(619, 409);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Location = new System.Drawing.Point(499, 375);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(108, 22);
            this.simpleButtonClose.StyleController = this.layoutControl1;
            this.simpleButtonClose.TabIndex = 5;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // vGridControl1
            // 
            this.vGridControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.vGridControl1.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vGridControl1.Location = new System.Drawing.Point(12, 12);
            this.vGridControl1.Name = "vGridControl1";
            this.vGridControl1.RecordWidth = 122;
            this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEditCorrX,
            this.repositoryItemCheckEditGlobFlushLog,
            this.repositoryItemSpinEditIdleTime,
            this.repositoryItemColorPickEditOverColor,
            this.repositoryItemColorPickEditUnderColor,
            this.repositoryItemSpinEditCorrY,
            this.repositoryItemSpinEditCorrZ,
            this.repositoryItemPictureEditCorrectionPlane});
            this.vGridControl1.RowHeaderWidth = 78;
            this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryGeneral,
            this.categoryScanner});
            this.vGridControl1.Size = new System.Drawing.Size(595, 359);
            this.vGridControl1.TabIndex = 4;
            this.vGridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vGridControl1_MouseDown);
            this.vGridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vGridControl1_MouseUp);
            // 
            // repositoryItemSpinEditCorrX
            // 
            this.repositoryItemSpinEditCorrX.AutoHeight = false;
            this.repositoryItemSpinEditCorrX.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditCorrX.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.repositoryItemSpinEditCorrX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.repositoryItemSpinEditCorrX.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditCorrX.Name = "repositoryItemSpinEditCorrX";
            this.repositoryItemSpinEditCorrX.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEditCorrX_EditValueChanged);
            // 
            // repositoryItemCheckEditGlobFlushLog
            // 
            this.repositoryItemCheckEditGlobFlushLog.AutoHeight = false;
            this.repositoryItemCheckEditGlobFlushLog.Name = "repositoryItemCheckEditGlobFlushLog";
            this.repositoryItemCheckEditGlobFlushLog.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEditGlobFlushLog_EditValueChanged);
            // 
            // repositoryItemSpinEditIdleTime
            // 
            this.repositoryItemSpinEditIdleTime.AutoHeight = false;
            this.repositoryItemSpinEditIdleTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditIdleTime.IsFloatValue = false;
            this.repositoryItemSpinEditIdleTime.Mask.EditMask = "N00";
            this.repositoryItemSpinEditIdleTime.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.repositoryItemSpinEditIdleTime.Name = "repositoryItemSpinEditIdleTime";
            this.repositoryItemSpinEditIdleTime.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEditIdleTime_EditValueChanged);
            // 
            // repositoryItemColorPickEditOverColor
            // 
            this.repositoryItemColorPickEditOverColor.AutoHeight = false;
            this.repositoryItemColorPickEditOverColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorPickEditOverColor.Name = "repositoryItemColorPickEditOverColor";
            this.repositoryItemColorPickEditOverColor.EditValueChanged += new System.EventHandler(this.repositoryItemColorPickEditOverColor_EditValueChanged);
            // 
            // repositoryItemColorPickEditUnderColor
            // 
            this.repositoryItemColorPickEditUnderColor.AutoHeight = false;
            this.repositoryItemColorPickEditUnderColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorPickEditUnderColor.Name = "repositoryItemColorPickEditUnderColor";
            this.repositoryItemColorPickEditUnderColor.EditValueChanged += new System.EventHandler(this.repositoryItemColorPickEditUnderColor_EditValueChanged);
            // 
            // repositoryItemSpinEditCorrY
            // 
            this.repositoryItemSpinEditCorrY.AutoHeight = false;
            this.repositoryItemSpinEditCorrY.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditCorrY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.repositoryItemSpinEditCorrY.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditCorrY.Name = "repositoryItemSpinEditCorrY";
            this.repositoryItemSpinEditCorrY.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEditCorrY_EditValueChanged);
            // 
            // repositoryItemSpinEditCorrZ
            // 
            this.repositoryItemSpinEditCorrZ.AutoHeight = false;
            this.repositoryItemSpinEditCorrZ.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditCorrZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.repositoryItemSpinEditCorrZ.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditCorrZ.Name = "repositoryItemSpinEditCorrZ";
            this.repositoryItemSpinEditCorrZ.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEditCorrZ_EditValueChanged);
            // 
            // repositoryItemPictureEditCorrectionPlane
            // 
            this.repositoryItemPictureEditCorrectionPlane.ContextMenuStrip = this.contextMenuStripPictureEdit;
            this.repositoryItemPictureEditCorrectionPlane.Name = "repositoryItemPictureEditCorrectionPlane";
            this.repositoryItemPictureEditCorrectionPlane.NullText = "No plane selected (right click to select one)";
            this.repositoryItemPictureEditCorrectionPlane.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.repositoryItemPictureEditCorrectionPlane.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemPictureEditCorrectionPlane.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // contextMenuStripPictureEdit
            // 
            this.contextMenuStripPictureEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemLoad,
            this.exportToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItemClear});
            this.contextMenuStripPictureEdit.Name = "contextMenuStrip1";
            this.contextMenuStripPictureEdit.Size = new System.Drawing.Size(111, 76);
            this.contextMenuStripPictureEdit.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPictureEdit_Opening);
            // 
            // toolStripMenuItemLoad
            // 
            this.toolStripMenuItemLoad.Image = global::MikroCAD.Properties.Resources.document_into1;
            this.toolStripMenuItemLoad.Name = "toolStripMenuItemLoad";
            this.toolStripMenuItemLoad.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItemLoad.Text = "Import";
            this.toolStripMenuItemLoad.Click += new System.EventHandler(this.toolStripMenuItemLoad_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Image = global::MikroCAD.Properties.Resources.floppy_disk;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(107, 6);
            // 
            // toolStripMenuItemClear
            // 
            this.toolStripMenuItemClear.Image = global::MikroCAD.Properties.Resources.delete1;
            this.toolStripMenuItemClear.Name = "toolStripMenuItemClear";
            this.toolStripMenuItemClear.Size = new System.Drawing.Size(110, 22);
            this.toolStripMenuItemClear.Text = "Delete";
            this.toolStripMenuItemClear.Click += new System.EventHandler(this.toolStripMenuItemClear_Click);
            // 
            // categoryGeneral
            // 
            this.categoryGeneral.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowGlobalAutoFlushLog,
            this.rowGlobalIdleTime,
            this.rowGlobalHighlightOverColor,
            this.rowGlobalHighlightUnderColor});
            this.categoryGeneral.Name = "categoryGeneral";
            this.categoryGeneral.Properties.Caption = "General settings";
            // 
            // rowGlobalAutoFlushLog
            // 
            this.rowGlobalAutoFlushLog.Name = "rowGlobalAutoFlushLog";
            this.rowGlobalAutoFlushLog.Properties.Caption = "Auto flush log";
            this.rowGlobalAutoFlushLog.Properties.RowEdit = this.repositoryItemCheckEditGlobFlushLog;
            // 
            // rowGlobalIdleTime
            // 
            this.rowGlobalIdleTime.Name = "rowGlobalIdleTime";
            this.rowGlobalIdleTime.Properties.Caption = "Idle time in seconds (0 to disable)";
            this.rowGlobalIdleTime.Properties.RowEdit = this.repositoryItemSpinEditIdleTime;
            this.rowGlobalIdleTime.Properties.Value = ((long)(1));
            // 
            // rowGlobalHighlightOverColor
            // 
            this.rowGlobalHighlightOverColor.Name = "rowGlobalHighlightOverColor";
            this.rowGlobalHighlightOverColor.Properties.Caption = "Highlight over color";
            this.rowGlobalHighlightOverColor.Properties.RowEdit = this.repositoryItemColorPickEditOverColor;
            // 
            // rowGlobalHighlightUnderColor
            // 
            this.rowGlobalHighlightUnderColor.Name = "rowGlobalHighlightUnderColor";
            this.rowGlobalHighlightUnderColor.Properties.Caption = "Highlight under color";
            this.rowGlobalHighlightUnderColor.Properties.RowEdit = this.repositoryItemColorPickEditUnderColor;
            // 
            // categoryScanner
            // 
            this.categoryScanner.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowCorrX,
            this.rowCorrY,
            this.rowCorrZ,
            this.rowCorrectionPlane});
            this.categoryScanner.Name = "categoryScanner";
            this.categoryScanner.Properties.Caption = "Scanner specific settings";
            // 
            // rowCorrX
            // 
            this.rowCorrX.Name = "rowCorrX";
            this.rowCorrX.Properties.Caption = "Correction factor in X";
            this.rowCorrX.Properties.RowEdit = this.repositoryItemSpinEditCorrX;
            this.rowCorrX.Properties.Value = 1D;
            // 
            // rowCorrY
            // 
            this.rowCorrY.Name = "rowCorrY";
            this.rowCorrY.Properties.Caption = "Correction factor in Y";
            this.rowCorrY.Properties.RowEdit = this.repositoryItemSpinEditCorrY;
            this.rowCorrY.Properties.Value = 1D;
            // 
            // rowCorrZ
            // 
            this.rowCorrZ.Name = "rowCorrZ";
            this.rowCorrZ.Properties.Caption = "Correction factor in Z";
            this.rowCorrZ.Properties.RowEdit = this.repositoryItemSpinEditCorrZ;
            this.rowCorrZ.Properties.Value = 1D;
            // 
            // rowCorrectionPlane
            // 
            this.rowCorrectionPlane.Height = 176;
            this.rowCorrectionPlane.Name = "rowCorrectionPlane";
            this.rowCorrectionPlane.Properties.Caption = "Correction plane";
            this.rowCorrectionPlane.Properties.FieldName = "Correction plane";
            this.rowCorrectionPlane.Properties.RowEdit = this.repositoryItemPictureEditCorrectionPlane;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(619, 409);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.vGridControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(599, 363);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonClose;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(487, 363);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(112, 26);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 363);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(487, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // PropertyDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 409);
            this.Controls.Add(this.layoutControl1);
            this.Name = "PropertyDlg";
            this.Text = "Properties";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditCorrX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditGlobFlushLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditIdleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEditOverColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEditUnderColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditCorrY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditCorrZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditCorrectionPlane)).EndInit();
            this.contextMenuStripPictureEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditCorrX;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditGlobFlushLog;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditIdleTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemColorPickEditOverColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemColorPickEditUnderColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditCorrY;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditCorrZ;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEditCorrectionPlane;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryGeneral;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowGlobalAutoFlushLog;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowGlobalIdleTime;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowGlobalHighlightOverColor;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowGlobalHighlightUnderColor;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCorrectionPlane;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryScanner;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCorrX;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCorrY;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCorrZ;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPictureEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLoad;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
    }
}
