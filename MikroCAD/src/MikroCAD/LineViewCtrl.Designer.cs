namespace MikroCAD
{
    partial class LineViewCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            MikroCADDevice.TransitionCompletedEvent -= MikroCADDevice_TransitionCompletedEvent;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupMenuViewWindow = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barStaticItemHor = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemVer = new DevExpress.XtraBars.BarStaticItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dropDownViewWindow = new DevExpress.XtraEditors.DropDownButton();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.barCheckItemHor = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemVer = new DevExpress.XtraBars.BarCheckItem();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuViewWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenuViewWindow
            // 
            this.popupMenuViewWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemVer)});
            this.popupMenuViewWindow.Manager = this.barManager;
            this.popupMenuViewWindow.Name = "popupMenuViewWindow";
            // 
            // barStaticItemHor
            // 
            this.barStaticItemHor.Caption = "Horizontal";
            this.barStaticItemHor.Id = 0;
            this.barStaticItemHor.Name = "barStaticItemHor";
            this.barStaticItemHor.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItemHor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemHor_ItemClick);
            // 
            // barStaticItemVer
            // 
            this.barStaticItemVer.Caption = "Vertical";
            this.barStaticItemVer.Id = 1;
            this.barStaticItemVer.Name = "barStaticItemVer";
            this.barStaticItemVer.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItemVer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemVer_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItemHor,
            this.barStaticItemVer,
            this.barToggleSwitchItem1,
            this.barCheckItemHor,
            this.barCheckItemVer});
            this.barManager.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(225, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 204);
            this.barDockControlBottom.Size = new System.Drawing.Size(225, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 204);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(225, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 204);
            // 
            // dropDownViewWindow
            // 
            this.dropDownViewWindow.AllowFocus = false;
            this.dropDownViewWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dropDownViewWindow.Cursor = System.Windows.Forms.Cursors.Default;
            this.dropDownViewWindow.DropDownControl = this.popupMenuViewWindow;
            this.dropDownViewWindow.Location = new System.Drawing.Point(136, 3);
            this.dropDownViewWindow.Name = "dropDownViewWindow";
            this.dropDownViewWindow.Size = new System.Drawing.Size(86, 23);
            this.dropDownViewWindow.TabIndex = 11;
            this.dropDownViewWindow.Text = "Horizontal";
            this.dropDownViewWindow.Click += new System.EventHandler(this.dropDownViewWindow_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Caption = "barToggleSwitchItem1";
            this.barToggleSwitchItem1.Id = 2;
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            // 
            // barCheckItemHor
            // 
            this.barCheckItemHor.Caption = "Horizontal";
            this.barCheckItemHor.Checked = true;
            this.barCheckItemHor.Id = 3;
            this.barCheckItemHor.Name = "barCheckItemHor";
            this.barCheckItemHor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemHor_ItemClick);
            // 
            // barCheckItemVer
            // 
            this.barCheckItemVer.Caption = "Vertical";
            this.barCheckItemVer.Id = 4;
            this.barCheckItemVer.Name = "barCheckItemVer";
            this.barCheckItemVer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemVer_ItemClick);
            // 
            // LineViewCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropDownViewWindow);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LineViewCtrl";
            this.Size = new System.Drawing.Size(225, 204);
            this.MouseEnter += new System.EventHandler(this.LineViewCtrl_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuViewWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
