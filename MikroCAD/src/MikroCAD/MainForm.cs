/*
 * Hosts the main window, switching one panel between the acquisition control and the optional
 * Mountains viewer control. The constructor creates the viewer only when it is registered; if it
 * is missing or creation fails, the viewer stays null, its button and logo are hidden and
 * acquisition fills the panel, and every later use checks for null. Height maps reach the viewer
 * through SendDataToMMap, and viewer title changes come back through the static
 * MMapControl.TitleChanged event into the window caption. Closing first offers to return to an
 * unsaved measurement, then stops the scanner connection, video and device, and finally closes and
 * disposes the viewer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Common;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;


namespace MikroCAD
{
    /// <summary>
    /// Main form of application
    /// </summary>
    public partial class MainForm : XtraForm
    {
        #region Private data

        /// <summary>
        /// Caption suffix shown by UpdateTitle; starts as the unnamed-document text and is replaced
        /// by each title the viewer reports.
        /// </summary>
        private string MMapTitle = Messages.UnnamedDocument;

        #endregion // Private data


        #region Static data

        /// <summary>
        /// Set to the most recently constructed MainForm, before InitializeComponent, so it is
        /// already assigned while the designer controls are built.
        /// </summary>
        public static MainForm AppMainForm;

        #endregion // Static data


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            AppMainForm = this;

            InitializeComponent();

            // Try initializing the MMap
            bool mMapInitialized = false;
            // A missing viewer is only reported as information and construction continues; an
            // initialization error also continues, after a message box and an error report.
            if (!MMapControl.IsMMapInstalled)
            {
                using (new Report.Quiet())
                {
                    Report.Info(Errors.MountainsMapNotFound); // Continue without the MMap
                }
            }
            else
            {
                try
                {
                    InitializeMountainsMap();
                    mMapInitialized = true;
                }
                catch (Exception e)
                {
                    XtraMessageBox.Show(Errors.MountainsMapCannotInitialize);
                    using (new Report.Quiet())
                    {
                        Report.Error(Errors.MountainsMapCannotInitialize + ": " + e.Message); // Continue without the MMap
                    }
                }
            }

            // False both when the viewer is not registered and when creating it threw; with both
            // page buttons hidden, acquisition is docked to fill the panel and stays the only
            // page.
            if (!mMapInitialized)
            {
                btnScanPage.Visible = false;
                btnMMapContrl.Visible = false;

                acquisitionCtrl.Dock = DockStyle.Fill;
                acquisitionCtrl.BorderStyle = BorderStyle.None;

                lbLogo.Visible = false;
            }

            // Make sure that the wait form is closed
            WaitFormManager.Close();
        }

        #endregion // Constructors


        #region Public interface

        /// <summary>
        /// It's "true" if continuing work with MMap is acceptable.
        /// </summary>
        public bool IsMMapActive
        {
            get
            {
                // Null when the viewer was never created and again after FormClosed disposes it,
                // so this turns false during shutdown.
                return (mMapControl != null);
            }
        }

        #endregion // Public interface


        #region Private features

        /// <summary>
        /// Wait for the main form to get shown
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // UpdateTitle posts through BeginInvoke, which needs the window handle, so it is first
            // called here once the form is shown.
            UpdateTitle();

            // Update the title when the active document changes
            MMapControl.TitleChanged += MMapControl_TitleChanged;

            // If no scanner has been selected yet, ask for one
            if (ApplicationSettings.Instance.ScannerSerial == MikroCADDevice.InvalidSerial)
            {
                // Display a dialog box to select the scanner
                using var dlg = new SelectScannerDlg();
                // Modal; any result other than OK leaves the stored serial invalid and the
                // settings unwritten, so the dialog appears again at the next start.
                dlg.ShowDialog(this);

                // Check that the user selected a serial
                if (dlg.DialogResult != DialogResult.OK)
                {
                    // It did not work, continue will no scanner selected
                    return;
                }

                // A new scanner has been selected
                if (dlg.SelectedSerial != MikroCADDevice.CurrentDevice.Serial)
                {
                    // Disconnect scanner and reconnect it with a new serial
                    ApplicationSettings.Instance.ScannerSerial = dlg.SelectedSerial;
                    // The serial is persisted before the device is reconfigured and disconnected,
                    // so the choice is kept even if those later calls throw.
                    ApplicationSettings.Write();

                    MikroCADDevice.CurrentDevice.SetConfig
                        (
                            new MikroCADDevice.ConfigChangeEventArgs(this,
                                                                     MikroCADDevice.EConfig.SerialUInt, dlg.SelectedSerial)
                        );
                    MikroCADDevice.CurrentDevice.Disconnect();
                }
            }
        }

        /// <summary>
        /// Allow using AddSurface to add an heightmap in MMaps control
        /// </summary>
        private void InitializeMountainsMap()
        {
            // Create the control
            mMapControl = new MMapControl();
            // Same location, size and anchors as the acquisition control, and hidden, so the two
            // pages are swapped by toggling Visible.
            mMapControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            mMapControl.Location = new System.Drawing.Point(66, 0);
            mMapControl.Name = "mMapControl";
            mMapControl.Visible = false;
            mMapControl.Size = new System.Drawing.Size(1004, 568);
            mMapControl.TabIndex = 5;

            // Add it to the UI
            panelControl.Controls.Add(mMapControl);
        }

        // Dispose the controls
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        public void SendDataToMMap(Heightmap heightmap)
        {
            // Does nothing when the viewer was never created, so callers need not check
            // IsMMapActive first.
            if (mMapControl != null)
            {
                // The viewer is shown and acquisition hidden before the surface is built;
                // Application.DoEvents lets that swap repaint before the blocking build and load.
                using (new GHourGlass())
                {
                    // Show the control and trigger a redraw
                    mMapControl.Visible = true;
                    acquisitionCtrl.Visible = false;
                    Application.DoEvents();

                    // Form the surface
                    if (null != heightmap.Texture24)
                    {
                        // A non-null Texture24 selects the layered colour path; otherwise only
                        // heights and the validity mask are sent.
                        mMapControl.AddSurfaceWithTexture(heightmap);
                    }
                    else
                    {
                        mMapControl.AddSurface(heightmap);
                    }
                }
            }
        }

        /// <summary>
        /// Scanner cleanup
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Switch back to the MMap
            if ((mMapControl != null) && mMapControl.UnsavedDocument)
            {
                // Yes keeps the application open and brings the viewer to front; No falls through
                // to the normal shutdown below.
                var ans = XtraMessageBox.Show(Messages.QueryCancel, Messages.Information,
                                              MessageBoxButtons.YesNo);
                if (ans == DialogResult.Yes)
                {
                    e.Cancel = true; // Cancel the application shutdown

                    acquisitionCtrl.Visible = false;
                    mMapControl.Visible = true;

                    return;
                }
            }

            // Stop the scanner connection
            ScannerConnector.Instance.Stop();

            // Video and device shutdown run under the hourglass after the connection is stopped;
            // this block is skipped only when closing was cancelled above.
            using (new GHourGlass())
            {
                // Terminate the scanner work
                VideoManager.ShutDown();
                MikroCADDevice.CurrentDevice.Deinitialize();
            }
        }

        /// <summary>
        /// Dismiss the MMap control
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // TitleChanged is static, so without this the event would keep a reference to this
            // form and call it after closing.
            MMapControl.TitleChanged -= MMapControl_TitleChanged;

            if (mMapControl != null)
            {
                // Reaching here with unsaved changes means the user declined to return to the
                // viewer in FormClosing, so the document is closed passing false.
                if (mMapControl.UnsavedDocument)
                {
                    mMapControl.NewDocument(false);
                }

                mMapControl.Dispose();
                // Nulling makes IsMMapActive false and turns later SendDataToMMap calls into
                // no-ops.
                mMapControl = null;
            }
        }

        private void UpdateTitle()
        {
            // Posted with BeginInvoke, so the caption is set on the UI thread after the current
            // message finishes, whichever thread raised TitleChanged.
            BeginInvoke(new Action(() => Text = "MikroCAD - " + MMapTitle));
        }

        private void MMapControl_TitleChanged(object sender, MMapControl.StrEventArgs e)
        {
            MMapTitle = e.Title;
            UpdateTitle();
        }

        private void btnScanPage_Click(object sender, EventArgs e)
        {
            if (mMapControl != null)
            {
                mMapControl.Visible = false;
            }
            acquisitionCtrl.Visible = true;
            // WakeUp runs each time the acquisition page is shown, and again on activation or key
            // press while it is visible.
            acquisitionCtrl.WakeUp();
        }

        private void btnMMapContrl_Click(object sender, EventArgs e)
        {
            acquisitionCtrl.Visible = false;
            if (mMapControl != null)
            { 
                mMapControl.Visible = true;
            }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (acquisitionCtrl.Visible)
            {
                acquisitionCtrl.WakeUp();
            }
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is enabled in InitializeComponent, so the form receives key presses even
            // when a child control has focus.
            if (acquisitionCtrl.Visible)
            {
                acquisitionCtrl.WakeUp();
            }
        }

        /// <summary>
        /// Required method for the Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageCollection_32x32 = new DevExpress.Utils.ImageCollection(this.components);
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.lbLogo = new DevExpress.XtraEditors.LabelControl();
            this.btnMMapContrl = new DevExpress.XtraEditors.SimpleButton();
            this.btnScanPage = new DevExpress.XtraEditors.SimpleButton();
            this.acquisitionCtrl = new MikroCAD.AcquisitionCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_32x32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCollection_32x32
            // 
            this.imageCollection_32x32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection_32x32.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_32x32.ImageStream")));
            this.imageCollection_32x32.Images.SetKeyName(0, "gear.png");
            this.imageCollection_32x32.Images.SetKeyName(1, "microscope.png");
            this.imageCollection_32x32.Images.SetKeyName(2, "folding_rule.png");
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2010 Black";
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.lbLogo);
            this.panelControl.Controls.Add(this.btnMMapContrl);
            this.panelControl.Controls.Add(this.btnScanPage);
            this.panelControl.Controls.Add(this.acquisitionCtrl);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(1070, 568);
            this.panelControl.TabIndex = 0;
            // 
            // lbLogo
            // 
            this.lbLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbLogo.Appearance.Image = global::MikroCAD.Properties.Resources.evdaria_white_48;
            this.lbLogo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbLogo.Location = new System.Drawing.Point(5, 508);
            this.lbLogo.Name = "lbLogo";
            this.lbLogo.Size = new System.Drawing.Size(55, 55);
            this.lbLogo.TabIndex = 4;
            // 
            // btnMMapContrl
            // 
            this.btnMMapContrl.Image = global::MikroCAD.Properties.Resources.ruler_32;
            this.btnMMapContrl.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMMapContrl.Location = new System.Drawing.Point(5, 66);
            this.btnMMapContrl.Name = "btnMMapContrl";
            this.btnMMapContrl.Size = new System.Drawing.Size(55, 55);
            this.btnMMapContrl.TabIndex = 1;
            this.btnMMapContrl.ToolTip = "Open the measurement page";
            this.btnMMapContrl.Click += new System.EventHandler(this.btnMMapContrl_Click);
            // 
            // btnScanPage
            // 
            this.btnScanPage.Image = global::MikroCAD.Properties.Resources.scan_page_icon_black_wo_shadow;
            this.btnScanPage.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnScanPage.Location = new System.Drawing.Point(5, 5);
            this.btnScanPage.Name = "btnScanPage";
            this.btnScanPage.Size = new System.Drawing.Size(55, 55);
            this.btnScanPage.TabIndex = 0;
            this.btnScanPage.ToolTip = "Open the acqusition page";
            this.btnScanPage.Click += new System.EventHandler(this.btnScanPage_Click);
            // 
            // acquisitionCtrl
            // 
            this.acquisitionCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.acquisitionCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.acquisitionCtrl.Location = new System.Drawing.Point(66, 0);
            this.acquisitionCtrl.Name = "acquisitionCtrl";
            this.acquisitionCtrl.Size = new System.Drawing.Size(1004, 568);
            this.acquisitionCtrl.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1070, 568);
            this.Controls.Add(this.panelControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "MikroCAD by EVDARIA Technologies";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_32x32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components;

        private DevExpress.Utils.ImageCollection imageCollection_32x32;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private AcquisitionCtrl acquisitionCtrl;
        private SimpleButton btnMMapContrl;
        private SimpleButton btnScanPage;
        private LabelControl lbLogo;
        /// <summary>
        /// Created in InitializeMountainsMap rather than by the designer; null when the viewer is
        /// unavailable and after FormClosed.
        /// </summary>
        private MMapControl mMapControl;

        #endregion // Private features
    }
}
