namespace MikroCAD
{
  partial class Logcontrol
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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logcontrol));
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.checkButtonInfomation = new DevExpress.XtraEditors.CheckButton();
      this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
      this.checkButtonWarnings = new DevExpress.XtraEditors.CheckButton();
      this.checkButtonErrors = new DevExpress.XtraEditors.CheckButton();
      this.checkButtonAll = new DevExpress.XtraEditors.CheckButton();
      this.simpleButtonClearLog = new DevExpress.XtraEditors.SimpleButton();
      this.gridControl1 = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.checkButtonInfomation);
      this.panelControl1.Controls.Add(this.checkButtonWarnings);
      this.panelControl1.Controls.Add(this.checkButtonErrors);
      this.panelControl1.Controls.Add(this.checkButtonAll);
      this.panelControl1.Controls.Add(this.simpleButtonClearLog);
      this.panelControl1.Controls.Add(this.gridControl1);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(860, 130);
      this.panelControl1.TabIndex = 0;
      // 
      // checkButtonInfomation
      // 
      this.checkButtonInfomation.GroupIndex = 1;
      this.checkButtonInfomation.ImageIndex = 1;
      this.checkButtonInfomation.ImageList = this.imageCollection1;
      this.checkButtonInfomation.Location = new System.Drawing.Point(113, 5);
      this.checkButtonInfomation.Name = "checkButtonInfomation";
      this.checkButtonInfomation.Size = new System.Drawing.Size(23, 23);
      this.checkButtonInfomation.TabIndex = 5;
      this.checkButtonInfomation.TabStop = false;
      this.checkButtonInfomation.CheckedChanged += new System.EventHandler(this.checkButton_CheckedChanged);
      // 
      // imageCollection1
      // 
      this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
      this.imageCollection1.Images.SetKeyName(0, "error_icon24_24.png");
      this.imageCollection1.Images.SetKeyName(1, "info_icon24_24.png");
      this.imageCollection1.Images.SetKeyName(2, "warning_icon24_24.png");
      this.imageCollection1.Images.SetKeyName(3, "text_list_numbers.png");
      this.imageCollection1.Images.SetKeyName(4, "eraser.png");
      // 
      // checkButtonWarnings
      // 
      this.checkButtonWarnings.GroupIndex = 1;
      this.checkButtonWarnings.ImageIndex = 2;
      this.checkButtonWarnings.ImageList = this.imageCollection1;
      this.checkButtonWarnings.Location = new System.Drawing.Point(90, 5);
      this.checkButtonWarnings.Name = "checkButtonWarnings";
      this.checkButtonWarnings.Size = new System.Drawing.Size(23, 23);
      this.checkButtonWarnings.TabIndex = 4;
      this.checkButtonWarnings.TabStop = false;
      this.checkButtonWarnings.CheckedChanged += new System.EventHandler(this.checkButton_CheckedChanged);
      // 
      // checkButtonErrors
      // 
      this.checkButtonErrors.GroupIndex = 1;
      this.checkButtonErrors.ImageIndex = 0;
      this.checkButtonErrors.ImageList = this.imageCollection1;
      this.checkButtonErrors.Location = new System.Drawing.Point(67, 5);
      this.checkButtonErrors.Name = "checkButtonErrors";
      this.checkButtonErrors.Size = new System.Drawing.Size(23, 23);
      this.checkButtonErrors.TabIndex = 3;
      this.checkButtonErrors.TabStop = false;
      this.checkButtonErrors.CheckedChanged += new System.EventHandler(this.checkButton_CheckedChanged);
      // 
      // checkButtonAll
      // 
      this.checkButtonAll.Checked = true;
      this.checkButtonAll.GroupIndex = 1;
      this.checkButtonAll.ImageIndex = 3;
      this.checkButtonAll.ImageList = this.imageCollection1;
      this.checkButtonAll.Location = new System.Drawing.Point(44, 5);
      this.checkButtonAll.Name = "checkButtonAll";
      this.checkButtonAll.Size = new System.Drawing.Size(23, 23);
      this.checkButtonAll.TabIndex = 2;
      this.checkButtonAll.CheckedChanged += new System.EventHandler(this.checkButton_CheckedChanged);
      // 
      // simpleButtonClearLog
      // 
      this.simpleButtonClearLog.ImageIndex = 4;
      this.simpleButtonClearLog.ImageList = this.imageCollection1;
      this.simpleButtonClearLog.Location = new System.Drawing.Point(5, 5);
      this.simpleButtonClearLog.Name = "simpleButtonClearLog";
      this.simpleButtonClearLog.Size = new System.Drawing.Size(23, 23);
      this.simpleButtonClearLog.TabIndex = 1;
      this.simpleButtonClearLog.Click += new System.EventHandler(this.simpleButtonClearLog_Click);
      // 
      // gridControl1
      // 
      this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
      this.gridControl1.Location = new System.Drawing.Point(0, 34);
      this.gridControl1.MainView = this.gridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.Size = new System.Drawing.Size(860, 96);
      this.gridControl1.TabIndex = 0;
      this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // gridView1
      // 
      this.gridView1.GridControl = this.gridControl1;
      this.gridView1.Name = "gridView1";
      this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
      // 
      // Logcontrol
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelControl1);
      this.Name = "Logcontrol";
      this.Size = new System.Drawing.Size(860, 130);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      this.ResumeLayout(false);

    }

    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.CheckButton checkButtonInfomation;
    private DevExpress.XtraEditors.CheckButton checkButtonWarnings;
    private DevExpress.XtraEditors.CheckButton checkButtonErrors;
    private DevExpress.XtraEditors.CheckButton checkButtonAll;
    private DevExpress.XtraEditors.SimpleButton simpleButtonClearLog;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.Utils.ImageCollection imageCollection1;
  }
}
