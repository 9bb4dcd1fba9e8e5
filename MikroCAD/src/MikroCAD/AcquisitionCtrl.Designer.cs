using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.IO;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;

using DevExpress.XtraBars;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Rectangle = System.Drawing.Rectangle;
using DevExpress.Utils;
using System.Collections.Generic;

namespace MikroCAD
{
    public partial class AcquisitionCtrl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Designer-generated layout; edit it through the Windows Forms designer, since the
        /// designer rewrites this method and drops hand edits. The ribbon, bar manager and dock
        /// manager get wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcquisitionCtrl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlCalibration = new DevExpress.XtraLayout.LayoutControl();
            this.groupControlAddGroove = new DevExpress.XtraEditors.GroupControl();
            this.pictureEditAddGroove = new DevExpress.XtraEditors.PictureEdit();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageCollection_48x48 = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItemDoc = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSupportInfo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemScanStart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOpenLog = new DevExpress.XtraBars.BarButtonItem();
            this.btnScannerSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCross = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemBrightness = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTrackBarBrightness = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.barButtonItemLoadOverlay = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSaveOverlay = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClearOverlay = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemRatio = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTrackBarRatio = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.barButtonItemStripe1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStripes = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMeasure = new DevExpress.XtraBars.BarButtonItem();
            this.btnDiscardResult = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSaveResult = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemLight = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem2d = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem3d = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemCaliCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelpCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAdjustAcqMode = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemSelectedAcqMode = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxAcqModes = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItemGroove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPlane = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGrid = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSecondGroove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSaveCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAdjustCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemStartCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPatBright = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportOMC = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOverflowIndicator = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemConvertFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSerialScanCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSerialScanStart = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHDR = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemHDR = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItemNoHDR = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemHDR = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemSuperHDR = new DevExpress.XtraBars.BarCheckItem();
            this.rpScan = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupScan = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupControl = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupPatterns = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupResult = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageAdvanced = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupOverlay = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupAcqMode = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupSerialScan = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupCalibration = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupImport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpHelp = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupInfo = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupControlGroove = new DevExpress.XtraEditors.GroupControl();
            this.pictureEditGroove = new DevExpress.XtraEditors.PictureEdit();
            this.groupControlGrid = new DevExpress.XtraEditors.GroupControl();
            this.pictureEditGrid = new DevExpress.XtraEditors.PictureEdit();
            this.groupControlCalPlane = new DevExpress.XtraEditors.GroupControl();
            this.pictureEditPlane = new DevExpress.XtraEditors.PictureEdit();
            this.CalibrationRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlCalPlane = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroove = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlAddGroove = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl2dView = new DevExpress.XtraEditors.GroupControl();
            this.cameraImageCtrl = new CameraImageCtrl();
            this.groupControlZoom = new DevExpress.XtraEditors.GroupControl();
            this.zoomViewCtrl = new ZoomViewCtrl();
            this.groupControlIntensity = new DevExpress.XtraEditors.GroupControl();
            this.lineViewCtrl = new LineViewCtrl();
            this.layoutControlGroupLive = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlIntensity = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlZoom = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMain = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItemMainRight = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItemZoomProfile = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItemCalibration = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItemMainCalibration = new DevExpress.XtraLayout.SplitterItem();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.heigtmapViewer = new HeigtmapViewer();
            this.imageCollection_16x16 = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.statusbar = new DevExpress.XtraBars.Bar();
            this.barStaticItemScannerStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemSerial = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemVersion = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemContrast = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemBrightness = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemCoordinates = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemZValue = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemCalibrationMode = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.hideContainerLeft = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.dockPanelLog = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.IdleTimer = new System.Windows.Forms.Timer(this.components);
            this.barButtonItemInfo = new DevExpress.XtraBars.BarButtonItem();
            this.MouseTickTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCalibration)).BeginInit();
            this.layoutControlCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAddGroove)).BeginInit();
            this.groupControlAddGroove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAddGroove.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_48x48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAcqModes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGroove)).BeginInit();
            this.groupControlGroove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditGroove.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGrid)).BeginInit();
            this.groupControlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalPlane)).BeginInit();
            this.groupControlCalPlane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditPlane.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalibrationRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCalPlane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlAddGroove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2dView)).BeginInit();
            this.groupControl2dView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlZoom)).BeginInit();
            this.groupControlZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlIntensity)).BeginInit();
            this.groupControlIntensity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupLive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlIntensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItemMainRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItemZoomProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCalibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItemMainCalibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_16x16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.hideContainerLeft.SuspendLayout();
            this.dockPanelLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.layoutControlCalibration);
            this.layoutControl.Controls.Add(this.groupControl2dView);
            this.layoutControl.Controls.Add(this.groupControlZoom);
            this.layoutControl.Controls.Add(this.groupControlIntensity);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(2, 2);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1121, 389, 890, 965);
            this.layoutControl.Root = this.layoutControlGroupLive;
            this.layoutControl.Size = new System.Drawing.Size(1177, 535);
            this.layoutControl.TabIndex = 25;
            this.layoutControl.Text = "layoutControl";
            // 
            // layoutControlCalibration
            // 
            this.layoutControlCalibration.Controls.Add(this.groupControlAddGroove);
            this.layoutControlCalibration.Controls.Add(this.groupControlGroove);
            this.layoutControlCalibration.Controls.Add(this.groupControlGrid);
            this.layoutControlCalibration.Controls.Add(this.groupControlCalPlane);
            this.layoutControlCalibration.Location = new System.Drawing.Point(2, 2);
            this.layoutControlCalibration.Name = "layoutControlCalibration";
            this.layoutControlCalibration.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(497, 248, 250, 350);
            this.layoutControlCalibration.Root = this.CalibrationRoot;
            this.layoutControlCalibration.Size = new System.Drawing.Size(173, 531);
            this.layoutControlCalibration.TabIndex = 8;
            this.layoutControlCalibration.Text = "layoutControl1";
            // 
            // groupControlAddGroove
            // 
            this.groupControlAddGroove.Controls.Add(this.pictureEditAddGroove);
            this.groupControlAddGroove.Location = new System.Drawing.Point(2, 394);
            this.groupControlAddGroove.Name = "groupControlAddGroove";
            this.groupControlAddGroove.Size = new System.Drawing.Size(169, 135);
            this.groupControlAddGroove.TabIndex = 15;
            this.groupControlAddGroove.Text = "Additional Groove";
            // 
            // pictureEditAddGroove
            // 
            this.pictureEditAddGroove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEditAddGroove.EditValue = global::MikroCAD.Properties.Resources.evdaria_technologies_cube;
            this.pictureEditAddGroove.Location = new System.Drawing.Point(2, 21);
            this.pictureEditAddGroove.MenuManager = this.ribbonControl;
            this.pictureEditAddGroove.Name = "pictureEditAddGroove";
            this.pictureEditAddGroove.Properties.ShowMenu = false;
            this.pictureEditAddGroove.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEditAddGroove.Size = new System.Drawing.Size(165, 112);
            this.pictureEditAddGroove.TabIndex = 1;
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Images = this.imageCollection_48x48;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.barButtonItemDoc,
            this.barButtonItemAbout,
            this.barButtonItemSupportInfo,
            this.barButtonItemScanStart,
            this.barButtonItemOpenLog,
            this.btnScannerSelect,
            this.barButtonItemCross,
            this.barEditItemBrightness,
            this.barButtonItemLoadOverlay,
            this.barButtonItemSaveOverlay,
            this.barButtonItemClearOverlay,
            this.barEditItemRatio,
            this.barButtonItemStripe1,
            this.barButtonItemStripes,
            this.barButtonItemMeasure,
            this.btnDiscardResult,
            this.btnEditSettings,
            this.barButtonItemSaveResult,
            this.barCheckItemLight,
            this.barCheckItem2d,
            this.barCheckItem3d,
            this.barButtonItemCaliCancel,
            this.barButtonItemHelpCalibration,
            this.barButtonItemAdjustAcqMode,
            this.barEditItemSelectedAcqMode,
            this.barButtonItemGroove,
            this.barButtonItemPlane,
            this.barButtonItemGrid,
            this.barButtonItemSecondGroove,
            this.barButtonItemSaveCalibration,
            this.barButtonItemAdjustCalibration,
            this.barButtonItemStartCalibration,
            this.barButtonItemPatBright,
            this.barButtonItemImportOMC,
            this.barButtonItemOverflowIndicator,
            this.barButtonItemConvertFile,
            this.barButtonItemSerialScanCancel,
            this.barButtonItemSerialScanStart,
            this.barButtonItemHDR,
            this.barSubItemHDR,
            this.barCheckItemNoHDR,
            this.barCheckItemHDR,
            this.barCheckItemSuperHDR});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 48;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpScan,
            this.ribbonPageAdvanced,
            this.rpHelp});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTrackBarBrightness,
            this.repositoryItemTrackBarRatio,
            this.repositoryItemComboBoxAcqModes});
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(1200, 117);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // imageCollection_48x48
            // 
            this.imageCollection_48x48.ImageSize = new System.Drawing.Size(48, 48);
            this.imageCollection_48x48.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_48x48.ImageStream")));
            this.imageCollection_48x48.Images.SetKeyName(0, "checkbox.png");
            this.imageCollection_48x48.Images.SetKeyName(1, "document_gear.png");
            this.imageCollection_48x48.Images.SetKeyName(2, "mail_attachment.png");
            this.imageCollection_48x48.Images.SetKeyName(3, "document.png");
            this.imageCollection_48x48.Images.SetKeyName(4, "document_connection.png");
            this.imageCollection_48x48.Images.SetKeyName(5, "information.png");
            this.imageCollection_48x48.Images.SetKeyName(6, "help.png");
            this.imageCollection_48x48.Images.SetKeyName(7, "media_play_green.png");
            this.imageCollection_48x48.Images.SetKeyName(8, "layout_center.png");
            this.imageCollection_48x48.Images.SetKeyName(9, "elements.png");
            this.imageCollection_48x48.Images.SetKeyName(10, "fit_to_size.png");
            this.imageCollection_48x48.Images.SetKeyName(11, "view_1_1.png");
            this.imageCollection_48x48.Images.SetKeyName(12, "flash_yellow.png");
            this.imageCollection_48x48.Images.SetKeyName(13, "flash_yellow_add.png");
            this.imageCollection_48x48.Images.SetKeyName(14, "folding_rule.png");
            this.imageCollection_48x48.Images.SetKeyName(15, "scissors.png");
            this.imageCollection_48x48.Images.SetKeyName(16, "gear.png");
            this.imageCollection_48x48.Images.SetKeyName(17, "lightbulb_on.png");
            this.imageCollection_48x48.Images.SetKeyName(18, "microscope.png");
            this.imageCollection_48x48.Images.SetKeyName(19, "nav_plain_yellow.png");
            this.imageCollection_48x48.Images.SetKeyName(20, "document_gear.png");
            this.imageCollection_48x48.Images.SetKeyName(21, "document.png");
            this.imageCollection_48x48.Images.SetKeyName(22, "lifebelt.png");
            this.imageCollection_48x48.Images.SetKeyName(23, "measurement-page-icon-white.png");
            this.imageCollection_48x48.Images.SetKeyName(24, "document_out.png");
            this.imageCollection_48x48.Images.SetKeyName(25, "folder.png");
            this.imageCollection_48x48.Images.SetKeyName(26, "floppy_disk.png");
            this.imageCollection_48x48.Images.SetKeyName(27, "delete.png");
            this.imageCollection_48x48.Images.SetKeyName(28, "Cross.png");
            this.imageCollection_48x48.Images.SetKeyName(29, "edit.png");
            this.imageCollection_48x48.Images.SetKeyName(30, "scan.png");
            this.imageCollection_48x48.Images.SetKeyName(31, "stripes_1.png");
            this.imageCollection_48x48.Images.SetKeyName(32, "stripes_1_border.png");
            this.imageCollection_48x48.Images.SetKeyName(33, "stripes.png");
            this.imageCollection_48x48.Images.SetKeyName(34, "redo.png");
            this.imageCollection_48x48.Images.SetKeyName(35, "lightbulb.png");
            this.imageCollection_48x48.Images.SetKeyName(36, "manage-page-icon.png");
            this.imageCollection_48x48.Images.SetKeyName(37, "environment.png");
            this.imageCollection_48x48.Images.SetKeyName(38, "shape_circle.png");
            this.imageCollection_48x48.Images.SetKeyName(39, "connect_gray.png");
            this.imageCollection_48x48.Images.SetKeyName(40, "dismiss_trash&48.png");
            this.imageCollection_48x48.Images.SetKeyName(41, "floppy_disk.png");
            this.imageCollection_48x48.Images.SetKeyName(42, "media_play_green.png");
            this.imageCollection_48x48.Images.SetKeyName(43, "navigate_check.png");
            this.imageCollection_48x48.Images.SetKeyName(44, "navigate_cross.png");
            this.imageCollection_48x48.Images.SetKeyName(45, "media_play.png");
            this.imageCollection_48x48.Images.SetKeyName(46, "help2.png");
            this.imageCollection_48x48.Images.SetKeyName(47, "groove.png");
            this.imageCollection_48x48.Images.SetKeyName(48, "plane.png");
            this.imageCollection_48x48.Images.SetKeyName(50, "groove_add.png");
            this.imageCollection_48x48.Images.SetKeyName(51, "saveToScanner.png");
            this.imageCollection_48x48.Images.SetKeyName(52, "garbage2.png");
            this.imageCollection_48x48.Images.SetKeyName(53, "scan-page-icon.png");
            this.imageCollection_48x48.Images.SetKeyName(54, "scan-page-icon-white.png");
            this.imageCollection_48x48.Images.SetKeyName(55, "microscope_add.png");
            this.imageCollection_48x48.Images.SetKeyName(56, "microscope_check.png");
            this.imageCollection_48x48.Images.SetKeyName(57, "rocket.png");
            this.imageCollection_48x48.Images.SetKeyName(58, "scan-page-icon-black_wo_shadow.png");
            this.imageCollection_48x48.Images.SetKeyName(59, "flash_yellow_add.png");
            this.imageCollection_48x48.Images.SetKeyName(60, "scan-page-icon_48x48.png");
            this.imageCollection_48x48.Images.SetKeyName(61, "pat_bright.png");
            this.imageCollection_48x48.Images.SetKeyName(62, "document_into.png");
            this.imageCollection_48x48.Images.SetKeyName(63, "colors_rgb.png");
            this.imageCollection_48x48.Images.SetKeyName(64, "paint_brush2.png");
            this.imageCollection_48x48.Images.SetKeyName(65, "shape_square_overflow.png");
            this.imageCollection_48x48.Images.SetKeyName(66, "hdr.png");
            this.imageCollection_48x48.Images.SetKeyName(67, "documents_exchange.png");
            this.imageCollection_48x48.Images.SetKeyName(68, "out_refresh_refresh.png");
            // 
            // barButtonItemDoc
            // 
            this.barButtonItemDoc.Caption = "Read documentation";
            this.barButtonItemDoc.Id = 4;
            this.barButtonItemDoc.ImageIndex = 22;
            this.barButtonItemDoc.Name = "barButtonItemDoc";
            this.barButtonItemDoc.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItemDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDoc_ItemClick);
            // 
            // barButtonItemAbout
            // 
            this.barButtonItemAbout.Caption = "MikroCAD";
            this.barButtonItemAbout.Id = 5;
            this.barButtonItemAbout.ImageIndex = 5;
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            this.barButtonItemAbout.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barButtonItemSupportInfo
            // 
            this.barButtonItemSupportInfo.Caption = "Collect support information";
            this.barButtonItemSupportInfo.Id = 6;
            this.barButtonItemSupportInfo.ImageIndex = 2;
            this.barButtonItemSupportInfo.Name = "barButtonItemSupportInfo";
            this.barButtonItemSupportInfo.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemSupportInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSupportInfo_ItemClick);
            // 
            // barButtonItemScanStart
            // 
            this.barButtonItemScanStart.Caption = "Scan";
            this.barButtonItemScanStart.Id = 23;
            this.barButtonItemScanStart.ImageIndex = 60;
            this.barButtonItemScanStart.Name = "barButtonItemScanStart";
            this.barButtonItemScanStart.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem1.Text = "Scan";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Start a scan";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.barButtonItemScanStart.SuperTip = superToolTip1;
            this.barButtonItemScanStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemScanStart_ItemClick);
            // 
            // barButtonItemOpenLog
            // 
            this.barButtonItemOpenLog.Caption = "Open logfile";
            this.barButtonItemOpenLog.Id = 54;
            this.barButtonItemOpenLog.ImageIndex = 21;
            this.barButtonItemOpenLog.Name = "barButtonItemOpenLog";
            this.barButtonItemOpenLog.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemOpenLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOpenLog_ItemClick);
            // 
            // btnScannerSelect
            // 
            this.btnScannerSelect.Caption = "Connect";
            this.btnScannerSelect.Id = 58;
            this.btnScannerSelect.ImageIndex = 59;
            this.btnScannerSelect.Name = "btnScannerSelect";
            this.btnScannerSelect.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            superToolTip2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem2.Text = "Connect to scanner";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Open a dialog to connect to a scanner";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnScannerSelect.SuperTip = superToolTip2;
            this.btnScannerSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemScannerList_ItemClick);
            // 
            // barButtonItemCross
            // 
            this.barButtonItemCross.Caption = "Cross";
            this.barButtonItemCross.Id = 63;
            this.barButtonItemCross.ImageIndex = 28;
            this.barButtonItemCross.Name = "barButtonItemCross";
            this.barButtonItemCross.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem3.Text = "Cross pattern";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Project the cross pattern";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.barButtonItemCross.SuperTip = superToolTip3;
            this.barButtonItemCross.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCross_ItemClick);
            // 
            // barEditItemBrightness
            // 
            this.barEditItemBrightness.Edit = this.repositoryItemTrackBarBrightness;
            this.barEditItemBrightness.EditValue = 0;
            this.barEditItemBrightness.Id = 64;
            this.barEditItemBrightness.Name = "barEditItemBrightness";
            this.barEditItemBrightness.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem4.Text = "Brigthness";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Set the brightness of the camera image.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.barEditItemBrightness.SuperTip = superToolTip4;
            this.barEditItemBrightness.Width = 200;
            // 
            // repositoryItemTrackBarBrightness
            // 
            this.repositoryItemTrackBarBrightness.LabelAppearance.Options.UseTextOptions = true;
            this.repositoryItemTrackBarBrightness.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemTrackBarBrightness.Maximum = 1;
            this.repositoryItemTrackBarBrightness.Name = "repositoryItemTrackBarBrightness";
            // 
            // barButtonItemLoadOverlay
            // 
            this.barButtonItemLoadOverlay.Caption = "Load";
            this.barButtonItemLoadOverlay.Id = 67;
            this.barButtonItemLoadOverlay.ImageIndex = 25;
            this.barButtonItemLoadOverlay.Name = "barButtonItemLoadOverlay";
            this.barButtonItemLoadOverlay.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemLoadOverlay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadOverlay_ItemClick);
            // 
            // barButtonItemSaveOverlay
            // 
            this.barButtonItemSaveOverlay.Caption = "Save";
            this.barButtonItemSaveOverlay.Id = 68;
            this.barButtonItemSaveOverlay.ImageIndex = 26;
            this.barButtonItemSaveOverlay.Name = "barButtonItemSaveOverlay";
            this.barButtonItemSaveOverlay.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemSaveOverlay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSaveOverlay_ItemClick);
            // 
            // barButtonItemClearOverlay
            // 
            this.barButtonItemClearOverlay.Caption = "Clear";
            this.barButtonItemClearOverlay.Id = 69;
            this.barButtonItemClearOverlay.ImageIndex = 27;
            this.barButtonItemClearOverlay.Name = "barButtonItemClearOverlay";
            this.barButtonItemClearOverlay.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemClearOverlay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClearOverlay_ItemClick);
            // 
            // barEditItemRatio
            // 
            this.barEditItemRatio.Caption = "Ratio";
            this.barEditItemRatio.Edit = this.repositoryItemTrackBarRatio;
            this.barEditItemRatio.Id = 70;
            this.barEditItemRatio.Name = "barEditItemRatio";
            this.barEditItemRatio.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barEditItemRatio.Width = 100;
            // 
            // repositoryItemTrackBarRatio
            // 
            this.repositoryItemTrackBarRatio.LabelAppearance.Options.UseTextOptions = true;
            this.repositoryItemTrackBarRatio.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemTrackBarRatio.Maximum = 100;
            this.repositoryItemTrackBarRatio.Name = "repositoryItemTrackBarRatio";
            this.repositoryItemTrackBarRatio.TickFrequency = 10;
            // 
            // barButtonItemStripe1
            // 
            this.barButtonItemStripe1.Caption = "Half";
            this.barButtonItemStripe1.Id = 73;
            this.barButtonItemStripe1.ImageIndex = 32;
            this.barButtonItemStripe1.Name = "barButtonItemStripe1";
            this.barButtonItemStripe1.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem5.Text = "Half pattern";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Project the half pattern";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.barButtonItemStripe1.SuperTip = superToolTip5;
            this.barButtonItemStripe1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHalf_ItemClick);
            // 
            // barButtonItemStripes
            // 
            this.barButtonItemStripes.Caption = "Stripes";
            this.barButtonItemStripes.Id = 75;
            this.barButtonItemStripes.ImageIndex = 33;
            this.barButtonItemStripes.Name = "barButtonItemStripes";
            this.barButtonItemStripes.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem6.Text = "Stripes";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Project the stripes pattern. Click again to change stripe with.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.barButtonItemStripes.SuperTip = superToolTip6;
            this.barButtonItemStripes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStripes_ItemClick);
            // 
            // barButtonItemMeasure
            // 
            this.barButtonItemMeasure.Caption = "Measure";
            this.barButtonItemMeasure.Id = 1;
            this.barButtonItemMeasure.ImageIndex = 24;
            this.barButtonItemMeasure.Name = "barButtonItemMeasure";
            this.barButtonItemMeasure.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem7.Text = "Start Measuring.";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Opens the height map in the measure page.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.barButtonItemMeasure.SuperTip = superToolTip7;
            this.barButtonItemMeasure.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMeasure_ItemClick);
            // 
            // btnDiscardResult
            // 
            this.btnDiscardResult.Caption = "Discard";
            this.btnDiscardResult.Id = 2;
            this.btnDiscardResult.ImageIndex = 52;
            this.btnDiscardResult.Name = "btnDiscardResult";
            this.btnDiscardResult.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem8.Text = "Discard";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Discard scan and return to live image. The 3d data will be lost.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnDiscardResult.SuperTip = superToolTip8;
            this.btnDiscardResult.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDismissResult_ItemClick);
            // 
            // btnEditSettings
            // 
            this.btnEditSettings.Caption = "Edit";
            this.btnEditSettings.Id = 3;
            this.btnEditSettings.ImageIndex = 29;
            this.btnEditSettings.Name = "btnEditSettings";
            this.btnEditSettings.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnEditSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditSettings_ItemClick);
            // 
            // barButtonItemSaveResult
            // 
            this.barButtonItemSaveResult.Caption = "Save";
            this.barButtonItemSaveResult.Id = 7;
            this.barButtonItemSaveResult.ImageIndex = 41;
            this.barButtonItemSaveResult.Name = "barButtonItemSaveResult";
            this.barButtonItemSaveResult.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemSaveResult.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSave_ItemClick);
            // 
            // barCheckItemLight
            // 
            this.barCheckItemLight.Caption = "Light";
            this.barCheckItemLight.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemLight.Id = 8;
            this.barCheckItemLight.Name = "barCheckItemLight";
            this.barCheckItemLight.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemLight_CheckedChanged);
            this.barCheckItemLight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemLight_ItemClick);
            // 
            // barCheckItem2d
            // 
            this.barCheckItem2d.Caption = "Flat";
            this.barCheckItem2d.Id = 9;
            this.barCheckItem2d.ImageIndex = 38;
            this.barCheckItem2d.Name = "barCheckItem2d";
            this.barCheckItem2d.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barCheckItem2d.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnView2d_ItemClick);
            // 
            // barCheckItem3d
            // 
            this.barCheckItem3d.Caption = "3d";
            this.barCheckItem3d.Id = 10;
            this.barCheckItem3d.ImageIndex = 37;
            this.barCheckItem3d.Name = "barCheckItem3d";
            this.barCheckItem3d.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barCheckItem3d.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnView3d_ItemClick);
            // 
            // barButtonItemCaliCancel
            // 
            this.barButtonItemCaliCancel.Caption = "Cancel";
            this.barButtonItemCaliCancel.Id = 14;
            this.barButtonItemCaliCancel.ImageIndex = 44;
            this.barButtonItemCaliCancel.Name = "barButtonItemCaliCancel";
            this.barButtonItemCaliCancel.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem9.Text = "Calibration";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Cancels the current calibration";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.barButtonItemCaliCancel.SuperTip = superToolTip9;
            this.barButtonItemCaliCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCaliCancel_ItemClick);
            // 
            // barButtonItemHelpCalibration
            // 
            this.barButtonItemHelpCalibration.Caption = "Calibration Help";
            this.barButtonItemHelpCalibration.Id = 15;
            this.barButtonItemHelpCalibration.ImageIndex = 46;
            this.barButtonItemHelpCalibration.Name = "barButtonItemHelpCalibration";
            this.barButtonItemHelpCalibration.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem10.Text = "Calibration";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Open a dialog with help for the current calibration step";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.barButtonItemHelpCalibration.SuperTip = superToolTip10;
            this.barButtonItemHelpCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHelpCalibration_ItemClick);
            // 
            // barButtonItemAdjustAcqMode
            // 
            this.barButtonItemAdjustAcqMode.Caption = "Adjust";
            this.barButtonItemAdjustAcqMode.Id = 16;
            this.barButtonItemAdjustAcqMode.ImageIndex = 16;
            this.barButtonItemAdjustAcqMode.Name = "barButtonItemAdjustAcqMode";
            this.barButtonItemAdjustAcqMode.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem11.Text = "Acquisition mode";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Open a dialog to customize acquisition modes";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.barButtonItemAdjustAcqMode.SuperTip = superToolTip11;
            this.barButtonItemAdjustAcqMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelectAcqMode_ItemClick);
            // 
            // barEditItemSelectedAcqMode
            // 
            this.barEditItemSelectedAcqMode.Caption = "Mode";
            this.barEditItemSelectedAcqMode.Edit = this.repositoryItemComboBoxAcqModes;
            this.barEditItemSelectedAcqMode.Id = 17;
            this.barEditItemSelectedAcqMode.Name = "barEditItemSelectedAcqMode";
            this.barEditItemSelectedAcqMode.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem12.Text = "Acquisition mode";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Selects the active acquisition mode";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            this.barEditItemSelectedAcqMode.SuperTip = superToolTip12;
            this.barEditItemSelectedAcqMode.Width = 150;
            this.barEditItemSelectedAcqMode.EditValueChanged += new System.EventHandler(this.barEditItemSelectedAcqMode_EditValueChanged);
            // 
            // repositoryItemComboBoxAcqModes
            // 
            this.repositoryItemComboBoxAcqModes.AutoComplete = false;
            this.repositoryItemComboBoxAcqModes.AutoHeight = false;
            this.repositoryItemComboBoxAcqModes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxAcqModes.Name = "repositoryItemComboBoxAcqModes";
            this.repositoryItemComboBoxAcqModes.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // barButtonItemGroove
            // 
            this.barButtonItemGroove.Caption = "Groove";
            this.barButtonItemGroove.Id = 18;
            this.barButtonItemGroove.ImageIndex = 47;
            this.barButtonItemGroove.Name = "barButtonItemGroove";
            this.barButtonItemGroove.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem13.Text = "Calibration";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Starts the groove calibration";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            this.barButtonItemGroove.SuperTip = superToolTip13;
            this.barButtonItemGroove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGroove_ItemClick);
            // 
            // barButtonItemPlane
            // 
            this.barButtonItemPlane.Caption = "Plane";
            this.barButtonItemPlane.Id = 19;
            this.barButtonItemPlane.ImageIndex = 48;
            this.barButtonItemPlane.Name = "barButtonItemPlane";
            this.barButtonItemPlane.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem14.Text = "Calibration";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Starts the plane calibration";
            superToolTip14.Items.Add(toolTipTitleItem14);
            superToolTip14.Items.Add(toolTipItem14);
            this.barButtonItemPlane.SuperTip = superToolTip14;
            this.barButtonItemPlane.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPlane_ItemClick);
            // 
            // barButtonItemGrid
            // 
            this.barButtonItemGrid.Caption = "Grid";
            this.barButtonItemGrid.Id = 20;
            this.barButtonItemGrid.ImageIndex = 49;
            this.barButtonItemGrid.Name = "barButtonItemGrid";
            this.barButtonItemGrid.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem15.Text = "Calibration";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Starts the grid calibration";
            superToolTip15.Items.Add(toolTipTitleItem15);
            superToolTip15.Items.Add(toolTipItem15);
            this.barButtonItemGrid.SuperTip = superToolTip15;
            this.barButtonItemGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGrid_ItemClick);
            // 
            // barButtonItemSecondGroove
            // 
            this.barButtonItemSecondGroove.Caption = "Additional groove";
            this.barButtonItemSecondGroove.Id = 21;
            this.barButtonItemSecondGroove.ImageIndex = 50;
            this.barButtonItemSecondGroove.Name = "barButtonItemSecondGroove";
            this.barButtonItemSecondGroove.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem16.Text = "Calibration";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Starts the additional groove calibration. Not necessary on all devices.";
            superToolTip16.Items.Add(toolTipTitleItem16);
            superToolTip16.Items.Add(toolTipItem16);
            this.barButtonItemSecondGroove.SuperTip = superToolTip16;
            this.barButtonItemSecondGroove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemGrooveAdd_ItemClick);
            // 
            // barButtonItemSaveCalibration
            // 
            this.barButtonItemSaveCalibration.Caption = "Save on scanner";
            this.barButtonItemSaveCalibration.Id = 22;
            this.barButtonItemSaveCalibration.ImageIndex = 51;
            this.barButtonItemSaveCalibration.Name = "barButtonItemSaveCalibration";
            this.barButtonItemSaveCalibration.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem17.Text = "Calibration";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "Saves the calibration on the scanner";
            superToolTip17.Items.Add(toolTipTitleItem17);
            superToolTip17.Items.Add(toolTipItem17);
            this.barButtonItemSaveCalibration.SuperTip = superToolTip17;
            this.barButtonItemSaveCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSaveCalibration_ItemClick);
            // 
            // barButtonItemAdjustCalibration
            // 
            this.barButtonItemAdjustCalibration.Caption = "Target Settings";
            this.barButtonItemAdjustCalibration.Id = 31;
            this.barButtonItemAdjustCalibration.ImageIndex = 29;
            this.barButtonItemAdjustCalibration.Name = "barButtonItemAdjustCalibration";
            this.barButtonItemAdjustCalibration.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem18.Text = "Calibration";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "Opens a dialog to set the calibration target settings";
            superToolTip18.Items.Add(toolTipTitleItem18);
            superToolTip18.Items.Add(toolTipItem18);
            this.barButtonItemAdjustCalibration.SuperTip = superToolTip18;
            this.barButtonItemAdjustCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAdjustCalibration_ItemClick);
            // 
            // barButtonItemStartCalibration
            // 
            this.barButtonItemStartCalibration.Caption = "Start";
            this.barButtonItemStartCalibration.Id = 1;
            this.barButtonItemStartCalibration.ImageIndex = 57;
            this.barButtonItemStartCalibration.Name = "barButtonItemStartCalibration";
            this.barButtonItemStartCalibration.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            toolTipTitleItem19.Text = "Calibration";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "Initializes the scanner in calibration mode";
            superToolTip19.Items.Add(toolTipTitleItem19);
            superToolTip19.Items.Add(toolTipItem19);
            this.barButtonItemStartCalibration.SuperTip = superToolTip19;
            this.barButtonItemStartCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemStartCalibration_ItemClick);
            // 
            // barButtonItemPatBright
            // 
            this.barButtonItemPatBright.Caption = "Bright";
            this.barButtonItemPatBright.Id = 3;
            this.barButtonItemPatBright.ImageIndex = 61;
            this.barButtonItemPatBright.Name = "barButtonItemPatBright";
            this.barButtonItemPatBright.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemPatBright.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPatBright_ItemClick);
            // 
            // barButtonItemImportOMC
            // 
            this.barButtonItemImportOMC.Caption = "Import OMC File";
            this.barButtonItemImportOMC.Id = 5;
            this.barButtonItemImportOMC.ImageIndex = 62;
            this.barButtonItemImportOMC.Name = "barButtonItemImportOMC";
            this.barButtonItemImportOMC.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemImportOMC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportOMC_ItemClick);
            // 
            // barButtonItemOverflowIndicator
            // 
            this.barButtonItemOverflowIndicator.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItemOverflowIndicator.Caption = "Exposure Indication";
            this.barButtonItemOverflowIndicator.Id = 8;
            this.barButtonItemOverflowIndicator.ImageIndex = 65;
            this.barButtonItemOverflowIndicator.Name = "barButtonItemOverflowIndicator";
            this.barButtonItemOverflowIndicator.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemOverflowIndicator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOverflowIndicator_ItemClick);
            // 
            // barButtonItemConvertFile
            // 
            this.barButtonItemConvertFile.Caption = "Convert file";
            this.barButtonItemConvertFile.Id = 10;
            this.barButtonItemConvertFile.ImageIndex = 67;
            this.barButtonItemConvertFile.Name = "barButtonItemConvertFile";
            this.barButtonItemConvertFile.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemConvertFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConvertFile_ItemClick);
            // 
            // barButtonItemSerialScanCancel
            // 
            this.barButtonItemSerialScanCancel.Caption = "Cancel";
            this.barButtonItemSerialScanCancel.Id = 19;
            this.barButtonItemSerialScanCancel.ImageIndex = 44;
            this.barButtonItemSerialScanCancel.Name = "barButtonItemSerialScanCancel";
            this.barButtonItemSerialScanCancel.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemSerialScanCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSerialScanCancel_ItemClick);
            // 
            // barButtonItemSerialScanStart
            // 
            this.barButtonItemSerialScanStart.Caption = "Start";
            this.barButtonItemSerialScanStart.Id = 20;
            this.barButtonItemSerialScanStart.ImageIndex = 68;
            this.barButtonItemSerialScanStart.Name = "barButtonItemSerialScanStart";
            this.barButtonItemSerialScanStart.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barButtonItemSerialScanStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSerialScanStart_ItemClick);
            // 
            // barButtonItemHDR
            // 
            this.barButtonItemHDR.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItemHDR.Caption = "HDR";
            this.barButtonItemHDR.Id = 21;
            this.barButtonItemHDR.ImageIndex = 63;
            this.barButtonItemHDR.Name = "barButtonItemHDR";
            this.barButtonItemHDR.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            // 
            // barSubItemHDR
            // 
            this.barSubItemHDR.Caption = "HDR";
            this.barSubItemHDR.Id = 22;
            this.barSubItemHDR.ImageIndex = 66;
            this.barSubItemHDR.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemNoHDR),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHDR),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSuperHDR)});
            this.barSubItemHDR.Name = "barSubItemHDR";
            this.barSubItemHDR.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            // 
            // barCheckItemNoHDR
            // 
            this.barCheckItemNoHDR.Caption = "No HDR";
            this.barCheckItemNoHDR.Checked = true;
            this.barCheckItemNoHDR.GroupIndex = 2;
            this.barCheckItemNoHDR.Id = 24;
            this.barCheckItemNoHDR.Name = "barCheckItemNoHDR";
            this.barCheckItemNoHDR.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemHDRMode_CheckedChanged);
            // 
            // barCheckItemHDR
            // 
            this.barCheckItemHDR.Caption = "HDR";
            this.barCheckItemHDR.GroupIndex = 2;
            this.barCheckItemHDR.Id = 25;
            this.barCheckItemHDR.Name = "barCheckItemHDR";
            this.barCheckItemHDR.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemHDRMode_CheckedChanged);
            // 
            // barCheckItemSuperHDR
            // 
            this.barCheckItemSuperHDR.Caption = "Super HDR";
            this.barCheckItemSuperHDR.GroupIndex = 2;
            this.barCheckItemSuperHDR.Id = 26;
            this.barCheckItemSuperHDR.Name = "barCheckItemSuperHDR";
            this.barCheckItemSuperHDR.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemHDRMode_CheckedChanged);
            // 
            // rpScan
            // 
            this.rpScan.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupScan,
            this.ribbonPageGroupControl,
            this.ribbonPageGroupPatterns,
            this.ribbonPageGroupResult,
            this.ribbonPageGroupView});
            this.rpScan.Name = "rpScan";
            this.rpScan.Text = "Scan";
            // 
            // ribbonPageGroupScan
            // 
            this.ribbonPageGroupScan.ItemLinks.Add(this.btnScannerSelect);
            this.ribbonPageGroupScan.Name = "ribbonPageGroupScan";
            this.ribbonPageGroupScan.ShowCaptionButton = false;
            this.ribbonPageGroupScan.Text = "Scanner";
            // 
            // ribbonPageGroupControl
            // 
            this.ribbonPageGroupControl.ItemLinks.Add(this.barEditItemBrightness);
            this.ribbonPageGroupControl.ItemLinks.Add(this.barCheckItemLight);
            this.ribbonPageGroupControl.ItemLinks.Add(this.barSubItemHDR);
            this.ribbonPageGroupControl.ItemLinks.Add(this.barButtonItemOverflowIndicator, true);
            this.ribbonPageGroupControl.Name = "ribbonPageGroupControl";
            this.ribbonPageGroupControl.ShowCaptionButton = false;
            this.ribbonPageGroupControl.Text = "Brightness";
            // 
            // ribbonPageGroupPatterns
            // 
            this.ribbonPageGroupPatterns.ItemLinks.Add(this.barButtonItemCross);
            this.ribbonPageGroupPatterns.ItemLinks.Add(this.barButtonItemStripe1);
            this.ribbonPageGroupPatterns.ItemLinks.Add(this.barButtonItemStripes);
            this.ribbonPageGroupPatterns.ItemLinks.Add(this.barButtonItemPatBright);
            this.ribbonPageGroupPatterns.Name = "ribbonPageGroupPatterns";
            this.ribbonPageGroupPatterns.ShowCaptionButton = false;
            this.ribbonPageGroupPatterns.Text = "Projection";
            // 
            // ribbonPageGroupResult
            // 
            this.ribbonPageGroupResult.ItemLinks.Add(this.barButtonItemScanStart);
            this.ribbonPageGroupResult.ItemLinks.Add(this.barButtonItemMeasure, true);
            this.ribbonPageGroupResult.ItemLinks.Add(this.barButtonItemSaveResult);
            this.ribbonPageGroupResult.ItemLinks.Add(this.btnDiscardResult);
            this.ribbonPageGroupResult.Name = "ribbonPageGroupResult";
            this.ribbonPageGroupResult.ShowCaptionButton = false;
            this.ribbonPageGroupResult.Text = "Acquisition";
            // 
            // ribbonPageGroupView
            // 
            this.ribbonPageGroupView.ItemLinks.Add(this.barCheckItem2d);
            this.ribbonPageGroupView.ItemLinks.Add(this.barCheckItem3d);
            this.ribbonPageGroupView.Name = "ribbonPageGroupView";
            this.ribbonPageGroupView.ShowCaptionButton = false;
            this.ribbonPageGroupView.Text = "View";
            // 
            // ribbonPageAdvanced
            // 
            this.ribbonPageAdvanced.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupOverlay,
            this.ribbonPageGroupAcqMode,
            this.ribbonPageGroupSerialScan,
            this.ribbonPageGroupCalibration,
            this.ribbonPageGroupImport,
            this.ribbonPageGroupSettings});
            this.ribbonPageAdvanced.Name = "ribbonPageAdvanced";
            this.ribbonPageAdvanced.Text = "Advanced";
            // 
            // ribbonPageGroupOverlay
            // 
            this.ribbonPageGroupOverlay.ItemLinks.Add(this.barButtonItemLoadOverlay);
            this.ribbonPageGroupOverlay.ItemLinks.Add(this.barButtonItemSaveOverlay);
            this.ribbonPageGroupOverlay.ItemLinks.Add(this.barButtonItemClearOverlay);
            this.ribbonPageGroupOverlay.ItemLinks.Add(this.barEditItemRatio);
            this.ribbonPageGroupOverlay.Name = "ribbonPageGroupOverlay";
            this.ribbonPageGroupOverlay.ShowCaptionButton = false;
            this.ribbonPageGroupOverlay.Text = "Overlay";
            // 
            // ribbonPageGroupAcqMode
            // 
            this.ribbonPageGroupAcqMode.ItemLinks.Add(this.barEditItemSelectedAcqMode);
            this.ribbonPageGroupAcqMode.ItemLinks.Add(this.barButtonItemAdjustAcqMode, true);
            this.ribbonPageGroupAcqMode.Name = "ribbonPageGroupAcqMode";
            this.ribbonPageGroupAcqMode.ShowCaptionButton = false;
            this.ribbonPageGroupAcqMode.Text = "Acquisition Mode";
            // 
            // ribbonPageGroupSerialScan
            // 
            this.ribbonPageGroupSerialScan.ItemLinks.Add(this.barButtonItemSerialScanStart);
            this.ribbonPageGroupSerialScan.ItemLinks.Add(this.barButtonItemSerialScanCancel);
            this.ribbonPageGroupSerialScan.Name = "ribbonPageGroupSerialScan";
            this.ribbonPageGroupSerialScan.ShowCaptionButton = false;
            this.ribbonPageGroupSerialScan.Text = "Sequential Scan";
            // 
            // ribbonPageGroupCalibration
            // 
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemHelpCalibration, true);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemStartCalibration, true);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemAdjustCalibration);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemGrid);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemPlane);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemGroove);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemSecondGroove);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemSaveCalibration);
            this.ribbonPageGroupCalibration.ItemLinks.Add(this.barButtonItemCaliCancel, true);
            this.ribbonPageGroupCalibration.Name = "ribbonPageGroupCalibration";
            this.ribbonPageGroupCalibration.ShowCaptionButton = false;
            this.ribbonPageGroupCalibration.Text = "Calibration";
            // 
            // ribbonPageGroupImport
            // 
            this.ribbonPageGroupImport.ItemLinks.Add(this.barButtonItemImportOMC);
            this.ribbonPageGroupImport.ItemLinks.Add(this.barButtonItemConvertFile);
            this.ribbonPageGroupImport.Name = "ribbonPageGroupImport";
            this.ribbonPageGroupImport.Text = "File Utilities";
            // 
            // ribbonPageGroupSettings
            // 
            this.ribbonPageGroupSettings.ItemLinks.Add(this.btnEditSettings);
            this.ribbonPageGroupSettings.Name = "ribbonPageGroupSettings";
            this.ribbonPageGroupSettings.ShowCaptionButton = false;
            this.ribbonPageGroupSettings.Text = "Settings";
            // 
            // rpHelp
            // 
            this.rpHelp.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupHelp,
            this.ribbonPageGroupInfo});
            this.rpHelp.Name = "rpHelp";
            this.rpHelp.Text = "Help";
            // 
            // ribbonPageGroupHelp
            // 
            this.ribbonPageGroupHelp.ItemLinks.Add(this.barButtonItemDoc);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.barButtonItemOpenLog);
            this.ribbonPageGroupHelp.ItemLinks.Add(this.barButtonItemSupportInfo);
            this.ribbonPageGroupHelp.Name = "ribbonPageGroupHelp";
            this.ribbonPageGroupHelp.ShowCaptionButton = false;
            this.ribbonPageGroupHelp.Text = "Help";
            // 
            // ribbonPageGroupInfo
            // 
            this.ribbonPageGroupInfo.ItemLinks.Add(this.barButtonItemAbout);
            this.ribbonPageGroupInfo.Name = "ribbonPageGroupInfo";
            this.ribbonPageGroupInfo.ShowCaptionButton = false;
            this.ribbonPageGroupInfo.Text = "About";
            // 
            // groupControlGroove
            // 
            this.groupControlGroove.Controls.Add(this.pictureEditGroove);
            this.groupControlGroove.Location = new System.Drawing.Point(2, 266);
            this.groupControlGroove.Name = "groupControlGroove";
            this.groupControlGroove.Size = new System.Drawing.Size(169, 124);
            this.groupControlGroove.TabIndex = 14;
            this.groupControlGroove.Text = "Groove";
            // 
            // pictureEditGroove
            // 
            this.pictureEditGroove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEditGroove.EditValue = global::MikroCAD.Properties.Resources.evdaria_technologies_cube;
            this.pictureEditGroove.Location = new System.Drawing.Point(2, 21);
            this.pictureEditGroove.MenuManager = this.ribbonControl;
            this.pictureEditGroove.Name = "pictureEditGroove";
            this.pictureEditGroove.Properties.ShowMenu = false;
            this.pictureEditGroove.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEditGroove.Size = new System.Drawing.Size(165, 101);
            this.pictureEditGroove.TabIndex = 1;
            // 
            // groupControlGrid
            // 
            this.groupControlGrid.Controls.Add(this.pictureEditGrid);
            this.groupControlGrid.Location = new System.Drawing.Point(2, 2);
            this.groupControlGrid.Name = "groupControlGrid";
            this.groupControlGrid.Size = new System.Drawing.Size(169, 123);
            this.groupControlGrid.TabIndex = 13;
            this.groupControlGrid.Text = "Grid";
            // 
            // pictureEditGrid
            // 
            this.pictureEditGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEditGrid.EditValue = global::MikroCAD.Properties.Resources.evdaria_technologies_cube;
            this.pictureEditGrid.Location = new System.Drawing.Point(2, 21);
            this.pictureEditGrid.MenuManager = this.ribbonControl;
            this.pictureEditGrid.Name = "pictureEditGrid";
            this.pictureEditGrid.Properties.ShowMenu = false;
            this.pictureEditGrid.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEditGrid.Size = new System.Drawing.Size(165, 100);
            this.pictureEditGrid.TabIndex = 0;
            // 
            // groupControlCalPlane
            // 
            this.groupControlCalPlane.Controls.Add(this.pictureEditPlane);
            this.groupControlCalPlane.Location = new System.Drawing.Point(2, 129);
            this.groupControlCalPlane.Name = "groupControlCalPlane";
            this.groupControlCalPlane.Size = new System.Drawing.Size(169, 133);
            this.groupControlCalPlane.TabIndex = 12;
            this.groupControlCalPlane.Text = "Plane";
            // 
            // pictureEditPlane
            // 
            this.pictureEditPlane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEditPlane.EditValue = global::MikroCAD.Properties.Resources.evdaria_technologies_cube;
            this.pictureEditPlane.Location = new System.Drawing.Point(2, 21);
            this.pictureEditPlane.MenuManager = this.ribbonControl;
            this.pictureEditPlane.Name = "pictureEditPlane";
            this.pictureEditPlane.Properties.ShowMenu = false;
            this.pictureEditPlane.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEditPlane.Size = new System.Drawing.Size(165, 110);
            this.pictureEditPlane.TabIndex = 1;
            // 
            // CalibrationRoot
            // 
            this.CalibrationRoot.CustomizationFormText = "Root";
            this.CalibrationRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.CalibrationRoot.ExpandButtonVisible = true;
            this.CalibrationRoot.GroupBordersVisible = false;
            this.CalibrationRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGrid,
            this.layoutControlCalPlane,
            this.layoutControlGroove,
            this.layoutControlAddGroove});
            this.CalibrationRoot.Location = new System.Drawing.Point(0, 0);
            this.CalibrationRoot.Name = "CalibrationRoot";
            this.CalibrationRoot.Size = new System.Drawing.Size(173, 531);
            this.CalibrationRoot.Text = "CalibrationRoot";
            this.CalibrationRoot.TextVisible = false;
            // 
            // layoutControlGrid
            // 
            this.layoutControlGrid.Control = this.groupControlGrid;
            this.layoutControlGrid.CustomizationFormText = "layoutControlCalGrid";
            this.layoutControlGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGrid.Name = "layoutControlGrid";
            this.layoutControlGrid.Size = new System.Drawing.Size(173, 127);
            this.layoutControlGrid.Text = "layoutControlGrid";
            this.layoutControlGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGrid.TextToControlDistance = 0;
            this.layoutControlGrid.TextVisible = false;
            // 
            // layoutControlCalPlane
            // 
            this.layoutControlCalPlane.Control = this.groupControlCalPlane;
            this.layoutControlCalPlane.CustomizationFormText = "layoutControlCalPlane";
            this.layoutControlCalPlane.Location = new System.Drawing.Point(0, 127);
            this.layoutControlCalPlane.Name = "layoutControlCalPlane";
            this.layoutControlCalPlane.Size = new System.Drawing.Size(173, 137);
            this.layoutControlCalPlane.Text = "layoutControlCalPlane";
            this.layoutControlCalPlane.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlCalPlane.TextToControlDistance = 0;
            this.layoutControlCalPlane.TextVisible = false;
            // 
            // layoutControlGroove
            // 
            this.layoutControlGroove.Control = this.groupControlGroove;
            this.layoutControlGroove.CustomizationFormText = "layoutControlCalGroove";
            this.layoutControlGroove.Location = new System.Drawing.Point(0, 264);
            this.layoutControlGroove.Name = "layoutControlGroove";
            this.layoutControlGroove.Size = new System.Drawing.Size(173, 128);
            this.layoutControlGroove.Text = "layoutControlGroove";
            this.layoutControlGroove.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGroove.TextToControlDistance = 0;
            this.layoutControlGroove.TextVisible = false;
            // 
            // layoutControlAddGroove
            // 
            this.layoutControlAddGroove.Control = this.groupControlAddGroove;
            this.layoutControlAddGroove.CustomizationFormText = "layoutControlCalAddGroove";
            this.layoutControlAddGroove.Location = new System.Drawing.Point(0, 392);
            this.layoutControlAddGroove.Name = "layoutControlAddGroove";
            this.layoutControlAddGroove.Size = new System.Drawing.Size(173, 139);
            this.layoutControlAddGroove.Text = "layoutControlAddGroove";
            this.layoutControlAddGroove.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlAddGroove.TextToControlDistance = 0;
            this.layoutControlAddGroove.TextVisible = false;
            // 
            // groupControl2dView
            // 
            this.groupControl2dView.Controls.Add(this.cameraImageCtrl);
            this.groupControl2dView.Location = new System.Drawing.Point(184, 2);
            this.groupControl2dView.MinimumSize = new System.Drawing.Size(300, 300);
            this.groupControl2dView.Name = "groupControl2dView";
            this.groupControl2dView.Size = new System.Drawing.Size(731, 531);
            this.groupControl2dView.TabIndex = 7;
            this.groupControl2dView.Text = "Welcome";
            // 
            // cameraImageCtrl
            // 
            this.cameraImageCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cameraImageCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraImageCtrl.Location = new System.Drawing.Point(2, 21);
            this.cameraImageCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.cameraImageCtrl.Name = "cameraImageCtrl";
            this.cameraImageCtrl.OriginalImage = null;
            this.cameraImageCtrl.Overlayimage = null;
            this.cameraImageCtrl.OverlayRatio = 0.5F;
            this.cameraImageCtrl.RenderHighlights = false;
            this.cameraImageCtrl.ShowAxes = false;
            this.cameraImageCtrl.ShowCrossHair = false;
            this.cameraImageCtrl.ShowOverlay = false;
            this.cameraImageCtrl.Size = new System.Drawing.Size(727, 508);
            this.cameraImageCtrl.TabIndex = 0;
            this.cameraImageCtrl.DoubleClick += new System.EventHandler(this.pictureEditCalibration_DoubleClick);
            // 
            // groupControlZoom
            // 
            this.groupControlZoom.Controls.Add(this.zoomViewCtrl);
            this.groupControlZoom.Location = new System.Drawing.Point(924, 353);
            this.groupControlZoom.MinimumSize = new System.Drawing.Size(150, 150);
            this.groupControlZoom.Name = "groupControlZoom";
            this.groupControlZoom.Size = new System.Drawing.Size(251, 180);
            this.groupControlZoom.TabIndex = 0;
            this.groupControlZoom.Text = "Zoom";
            // 
            // zoomViewCtrl
            // 
            this.zoomViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomViewCtrl.Location = new System.Drawing.Point(2, 21);
            this.zoomViewCtrl.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.zoomViewCtrl.Name = "zoomViewCtrl";
            this.zoomViewCtrl.Size = new System.Drawing.Size(247, 157);
            this.zoomViewCtrl.TabIndex = 0;
            // 
            // groupControlIntensity
            // 
            this.groupControlIntensity.Controls.Add(this.lineViewCtrl);
            this.groupControlIntensity.Location = new System.Drawing.Point(924, 2);
            this.groupControlIntensity.MinimumSize = new System.Drawing.Size(150, 150);
            this.groupControlIntensity.Name = "groupControlIntensity";
            this.groupControlIntensity.Size = new System.Drawing.Size(251, 342);
            this.groupControlIntensity.TabIndex = 4;
            this.groupControlIntensity.Text = "Intensity Profile";
            // 
            // lineViewCtrl
            // 
            this.lineViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineViewCtrl.Location = new System.Drawing.Point(2, 21);
            this.lineViewCtrl.Margin = new System.Windows.Forms.Padding(6);
            this.lineViewCtrl.Name = "lineViewCtrl";
            this.lineViewCtrl.Size = new System.Drawing.Size(247, 319);
            this.lineViewCtrl.TabIndex = 0;
            // 
            // layoutControlGroupLive
            // 
            this.layoutControlGroupLive.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupLive.ExpandButtonVisible = true;
            this.layoutControlGroupLive.GroupBordersVisible = false;
            this.layoutControlGroupLive.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlIntensity,
            this.layoutControlZoom,
            this.layoutControlItemMain,
            this.splitterItemMainRight,
            this.splitterItemZoomProfile,
            this.layoutControlItemCalibration,
            this.splitterItemMainCalibration});
            this.layoutControlGroupLive.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupLive.Name = "Root";
            this.layoutControlGroupLive.Size = new System.Drawing.Size(1177, 535);
            this.layoutControlGroupLive.Text = "Root";
            this.layoutControlGroupLive.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // layoutControlIntensity
            // 
            this.layoutControlIntensity.Control = this.groupControlIntensity;
            this.layoutControlIntensity.CustomizationFormText = "layoutControlItem1";
            this.layoutControlIntensity.Location = new System.Drawing.Point(922, 0);
            this.layoutControlIntensity.Name = "layoutControlIntensity";
            this.layoutControlIntensity.Size = new System.Drawing.Size(255, 346);
            this.layoutControlIntensity.Text = "layoutControlIntensity";
            this.layoutControlIntensity.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlIntensity.TextToControlDistance = 0;
            this.layoutControlIntensity.TextVisible = false;
            // 
            // layoutControlZoom
            // 
            this.layoutControlZoom.Control = this.groupControlZoom;
            this.layoutControlZoom.CustomizationFormText = "layoutControlItem2";
            this.layoutControlZoom.Location = new System.Drawing.Point(922, 351);
            this.layoutControlZoom.Name = "layoutControlItem2";
            this.layoutControlZoom.Size = new System.Drawing.Size(255, 184);
            this.layoutControlZoom.Text = "layoutControlItem2";
            this.layoutControlZoom.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlZoom.TextToControlDistance = 0;
            this.layoutControlZoom.TextVisible = false;
            // 
            // layoutControlItemMain
            // 
            this.layoutControlItemMain.Control = this.groupControl2dView;
            this.layoutControlItemMain.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemMain.Location = new System.Drawing.Point(182, 0);
            this.layoutControlItemMain.Name = "layoutControlItemMain";
            this.layoutControlItemMain.Size = new System.Drawing.Size(735, 535);
            this.layoutControlItemMain.Text = "layoutControlItemMain";
            this.layoutControlItemMain.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMain.TextToControlDistance = 0;
            this.layoutControlItemMain.TextVisible = false;
            // 
            // splitterItemMainRight
            // 
            this.splitterItemMainRight.AllowHotTrack = true;
            this.splitterItemMainRight.CustomizationFormText = "splitterItemMainRight";
            this.splitterItemMainRight.Location = new System.Drawing.Point(917, 0);
            this.splitterItemMainRight.Name = "splitterItemMainRight";
            this.splitterItemMainRight.Size = new System.Drawing.Size(5, 535);
            // 
            // splitterItemZoomProfile
            // 
            this.splitterItemZoomProfile.AllowHotTrack = true;
            this.splitterItemZoomProfile.CustomizationFormText = "splitterItemZoomProfile";
            this.splitterItemZoomProfile.Location = new System.Drawing.Point(922, 346);
            this.splitterItemZoomProfile.Name = "splitterItemZoomProfile";
            this.splitterItemZoomProfile.Size = new System.Drawing.Size(255, 5);
            // 
            // layoutControlItemCalibration
            // 
            this.layoutControlItemCalibration.Control = this.layoutControlCalibration;
            this.layoutControlItemCalibration.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemCalibration.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemCalibration.Name = "layoutControlItemCalibration";
            this.layoutControlItemCalibration.Size = new System.Drawing.Size(177, 535);
            this.layoutControlItemCalibration.Text = "layoutControlItemCalibration";
            this.layoutControlItemCalibration.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCalibration.TextToControlDistance = 0;
            this.layoutControlItemCalibration.TextVisible = false;
            this.layoutControlItemCalibration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInCustomization;
            // 
            // splitterItemMainCalibration
            // 
            this.splitterItemMainCalibration.AllowHotTrack = true;
            this.splitterItemMainCalibration.CustomizationFormText = "splitterItemMainCalibration";
            this.splitterItemMainCalibration.Location = new System.Drawing.Point(177, 0);
            this.splitterItemMainCalibration.Name = "splitterItemMainCalibration";
            this.splitterItemMainCalibration.Size = new System.Drawing.Size(5, 535);
            this.splitterItemMainCalibration.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInCustomization;
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.layoutControl);
            this.panelControl.Controls.Add(this.heigtmapViewer);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(19, 117);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(1181, 539);
            this.panelControl.TabIndex = 0;
            // 
            // heigtmapViewer
            // 
            this.heigtmapViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.heigtmapViewer.Location = new System.Drawing.Point(2, 2);
            this.heigtmapViewer.Margin = new System.Windows.Forms.Padding(6);
            this.heigtmapViewer.Name = "heigtmapViewer";
            this.heigtmapViewer.Size = new System.Drawing.Size(1177, 535);
            this.heigtmapViewer.TabIndex = 27;
            // 
            // imageCollection_16x16
            // 
            this.imageCollection_16x16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_16x16.ImageStream")));
            this.imageCollection_16x16.Images.SetKeyName(0, "cross_16x16.png");
            this.imageCollection_16x16.Images.SetKeyName(1, "folder_16x16.png");
            this.imageCollection_16x16.Images.SetKeyName(2, "floppy_disk_16x16.png");
            this.imageCollection_16x16.Images.SetKeyName(3, "cut_16x16.png");
            this.imageCollection_16x16.Images.SetKeyName(4, "cut_rot180_16x16.png");
            this.imageCollection_16x16.Images.SetKeyName(5, "fit_to_size.png");
            this.imageCollection_16x16.Images.SetKeyName(6, "layout_center.png");
            this.imageCollection_16x16.Images.SetKeyName(7, "elements.png");
            this.imageCollection_16x16.Images.SetKeyName(8, "projector.png");
            this.imageCollection_16x16.Images.SetKeyName(9, "camera2.png");
            this.imageCollection_16x16.Images.SetKeyName(10, "lightbulb_on.png");
            this.imageCollection_16x16.Images.SetKeyName(11, "gear.png");
            this.imageCollection_16x16.Images.SetKeyName(12, "delete.png");
            this.imageCollection_16x16.Images.SetKeyName(13, "bullet_ball_green.png");
            this.imageCollection_16x16.Images.SetKeyName(14, "bullet_ball_red.png");
            this.imageCollection_16x16.Images.SetKeyName(15, "bullet_ball_yellow.png");
            this.imageCollection_16x16.Images.SetKeyName(16, "bullet_ball_blue.png");
            this.imageCollection_16x16.Images.SetKeyName(17, "lightbulb.png");
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.statusbar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager1;
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection_16x16;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItemScannerStatus,
            this.barStaticItemSerial,
            this.barStaticItemVersion,
            this.barStaticItemCoordinates,
            this.barStaticItemZValue,
            this.barStaticItemContrast,
            this.barStaticItemCalibrationMode,
            this.barStaticItemBrightness});
            this.barManager.MaxItemId = 17;
            this.barManager.StatusBar = this.statusbar;
            // 
            // statusbar
            // 
            this.statusbar.BarName = "Statusleiste";
            this.statusbar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusbar.DockCol = 0;
            this.statusbar.DockRow = 0;
            this.statusbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemScannerStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemSerial),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemVersion),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemContrast),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemBrightness),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemCoordinates),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemZValue),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemCalibrationMode)});
            this.statusbar.OptionsBar.AllowQuickCustomization = false;
            this.statusbar.OptionsBar.DisableClose = true;
            this.statusbar.OptionsBar.DisableCustomization = true;
            this.statusbar.OptionsBar.DrawDragBorder = false;
            this.statusbar.OptionsBar.UseWholeRow = true;
            this.statusbar.Text = "Statusleiste";
            // 
            // barStaticItemScannerStatus
            // 
            this.barStaticItemScannerStatus.Id = 0;
            this.barStaticItemScannerStatus.ImageIndex = 16;
            this.barStaticItemScannerStatus.Name = "barStaticItemScannerStatus";
            this.barStaticItemScannerStatus.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItemScannerStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItemSerial
            // 
            this.barStaticItemSerial.Caption = "Scanner: <none>";
            this.barStaticItemSerial.Id = 10;
            this.barStaticItemSerial.Name = "barStaticItemSerial";
            this.barStaticItemSerial.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItemVersion
            // 
            this.barStaticItemVersion.Caption = "Version information";
            this.barStaticItemVersion.Id = 11;
            this.barStaticItemVersion.Name = "barStaticItemVersion";
            this.barStaticItemVersion.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItemContrast
            // 
            this.barStaticItemContrast.Caption = "Contrast";
            this.barStaticItemContrast.Id = 14;
            this.barStaticItemContrast.Name = "barStaticItemContrast";
            this.barStaticItemContrast.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItemBrightness
            // 
            this.barStaticItemBrightness.Caption = "Brightness";
            this.barStaticItemBrightness.Id = 16;
            this.barStaticItemBrightness.Name = "barStaticItemBrightness";
            this.barStaticItemBrightness.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItemCoordinates
            // 
            this.barStaticItemCoordinates.Caption = "XY";
            this.barStaticItemCoordinates.Id = 12;
            this.barStaticItemCoordinates.Name = "barStaticItemCoordinates";
            this.barStaticItemCoordinates.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItemZValue
            // 
            this.barStaticItemZValue.Caption = "Z";
            this.barStaticItemZValue.Id = 13;
            this.barStaticItemZValue.Name = "barStaticItemZValue";
            this.barStaticItemZValue.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItemCalibrationMode
            // 
            this.barStaticItemCalibrationMode.Caption = "Calibration mode";
            this.barStaticItemCalibrationMode.Id = 15;
            this.barStaticItemCalibrationMode.Name = "barStaticItemCalibrationMode";
            this.barStaticItemCalibrationMode.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1200, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 656);
            this.barDockControlBottom.Size = new System.Drawing.Size(1200, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 656);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1200, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 656);
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
            this.hideContainerLeft});
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            this.dockManager1.EndDocking += new DevExpress.XtraBars.Docking.EndDockingEventHandler(this.dockManager1_EndDocking);
            // 
            // hideContainerLeft
            // 
            this.hideContainerLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.hideContainerLeft.Controls.Add(this.dockPanelLog);
            this.hideContainerLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.hideContainerLeft.Location = new System.Drawing.Point(0, 117);
            this.hideContainerLeft.Name = "hideContainerLeft";
            this.hideContainerLeft.Size = new System.Drawing.Size(19, 539);
            // 
            // dockPanelLog
            // 
            this.dockPanelLog.Controls.Add(this.dockPanel1_Container);
            this.dockPanelLog.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanelLog.ID = new System.Guid("e39f5083-3e31-405f-90b4-5ddcc8b66913");
            this.dockPanelLog.Location = new System.Drawing.Point(23, 115);
            this.dockPanelLog.Name = "dockPanelLog";
            this.dockPanelLog.Options.AllowFloating = false;
            this.dockPanelLog.Options.ShowCloseButton = false;
            this.dockPanelLog.OriginalSize = new System.Drawing.Size(200, 151);
            this.dockPanelLog.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanelLog.SavedIndex = 0;
            this.dockPanelLog.Size = new System.Drawing.Size(200, 539);
            this.dockPanelLog.Text = "Log messages";
            this.dockPanelLog.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 25);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(192, 510);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // IdleTimer
            // 
            this.IdleTimer.Enabled = true;
            this.IdleTimer.Interval = 1000;
            this.IdleTimer.Tick += new System.EventHandler(this.OnIdleTimer_Tick);
            // 
            // barButtonItemInfo
            // 
            this.barButtonItemInfo.Caption = "Info";
            this.barButtonItemInfo.Id = 3;
            this.barButtonItemInfo.ImageIndex = 5;
            this.barButtonItemInfo.Name = "barButtonItemInfo";
            this.barButtonItemInfo.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            // 
            // MouseTickTimer
            // 
            this.MouseTickTimer.Tick += new System.EventHandler(this.OnTimedEventMousePos_Tick);
            // 
            // AcquisitionCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.hideContainerLeft);
            this.Controls.Add(this.ribbonControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AcquisitionCtrl";
            this.Size = new System.Drawing.Size(1200, 683);
            this.Resize += new System.EventHandler(this.AcquisitionCtrl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCalibration)).EndInit();
            this.layoutControlCalibration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAddGroove)).EndInit();
            this.groupControlAddGroove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditAddGroove.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_48x48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBarRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAcqModes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGroove)).EndInit();
            this.groupControlGroove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditGroove.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGrid)).EndInit();
            this.groupControlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCalPlane)).EndInit();
            this.groupControlCalPlane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditPlane.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalibrationRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCalPlane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlAddGroove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2dView)).EndInit();
            this.groupControl2dView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlZoom)).EndInit();
            this.groupControlZoom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlIntensity)).EndInit();
            this.groupControlIntensity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupLive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlIntensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItemMainRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItemZoomProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItemMainCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_16x16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.hideContainerLeft.ResumeLayout(false);
            this.dockPanelLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
