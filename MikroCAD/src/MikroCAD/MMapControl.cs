/*
 * Wraps the embedded Mountains ActiveX viewer in a user control and turns a Heightmap into a
 * Mountains surface for display. AddSurface and AddSurfaceWithTexture both build an in-memory
 * matrix cell by cell, save it to a temporary .sur file, load that file into the viewer, then
 * delete it. Events flow outward: viewer title changes are raised through the static TitleChanged
 * event, and modification events update UnsavedDocument, which the host reads before shutting
 * down. While the control lives, each application idle cycle gives the viewer a DoIdle call;
 * Dispose unhooks that handler.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using AxmountainsLib;

using DevExpress.XtraEditors;

using mountainsLib;

using Microsoft.Win32;

namespace MikroCAD
{
    /// <summary>
    /// A user control containing an embedded Mountains Techologies control, 
    /// to display a 3D view of a captured scan.
    /// </summary>
    public partial class MMapControl : XtraUserControl
    {
        /// <summary>
        /// Carries the new document title to TitleChanged subscribers; the constructor and setter
        /// are internal, so only this assembly creates or changes instances.
        /// </summary>
        public class StrEventArgs : EventArgs
        {
            internal StrEventArgs(string title)
            {
                Title = title;
            }

            public string Title { get; internal set; }
        }

        #region Private members

        #endregion // Private members


        #region Constructor

        public MMapControl()
        {
            // Must run first: it creates MountainsControl, whose preferences are read in the
            // following lines, and wires the title and modification handlers.
            InitializeComponent();

            // Switch the Mountains Control to English
            IPreferences myPref = MountainsControl.Preferences;
            IPreferencesLanguage myLanguage = myPref.Language;
            myLanguage.CurrentLanguage = Language.mLanguageEnglish;

            // Add idle event handler for background task
            Application.Idle += OnIdle;
        }

        /// <summary>
        /// Release all used resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Application.Idle is static and holds a reference to this control, so the handler is
            // removed here or OnIdle would keep firing after disposal and the control could not be
            // collected.
            Application.Idle -= OnIdle;
            base.Dispose(disposing);
        }

        #endregion // Constructor


        #region Public interface

        /// <summary>
        /// "True" if the open document contains unsaved modifications
        /// </summary>
        public bool UnsavedDocument { get; private set; }

        /// <summary>
        /// Called whenever the title of the active document changes
        /// </summary>
        public static event EventHandler<StrEventArgs> TitleChanged;

        /// <summary>
        /// True if the MMap is installed on the system
        /// </summary>
        public static bool IsMMapInstalled
        {
            get
            {
                // Only checks that a class key with this CLSID exists under HKEY_CLASSES_ROOT; it
                // does not create or load the control.
                using (RegistryKey rkClassesRoot = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Default))
                using (RegistryKey rkCLSID = rkClassesRoot.OpenSubKey("CLSID"))
                using (RegistryKey rkMountains = rkCLSID.OpenSubKey("{B55C9B36-8A0F-463A-B367-9926963F08F7}"))
                {
                    return (null != rkMountains);
                }
            }
        } 

        /// <summary>
        /// Creates Mountain imatrix and display it with the MMap control
        /// </summary>
        /// <param name="map">The map to display</param>
        /// <returns>The success of the operation</returns>
        public bool AddSurface(Heightmap map)
        {
            // The flat Valid and Data arrays are read row-major with stride Width, so cell x=1,
            // y=2 on a map 4 wide is index 2*4+1 = 9.
            int Width = (int)map.Width;
            int Height = (int)map.Height;

            var imgfact = new CoStudiableFactoryClass();
            IMatrixStudiable surf = imgfact.CreateSurface(Width, Height);
            IMatrixMask mask = surf.CreateMask();

            // Lock
            surf.Lock();
            // Surface and mask stay locked for the whole fill loop, and every GetLine call happens
            // inside the locked region; both are unlocked only after the last row is written.
            mask.Lock();

            for (int y = 0; y < surf.YSize; y++)
            {
                IMatrixLine line = surf.GetLine(y);
                IMatrixMaskLine mline = mask.GetLine(y);

                for (int x = 0; x < surf.XSize; x++)
                {
                    // Cells whose Valid entry is nonzero copy their height, truncated to int, and
                    // get mask value 9; all others get height 0 and mask value 22, the same pair
                    // the textured path uses.
                    if (map.Valid[y * Width + x] != 0)
                    {
                        line.Set(x, (int)map.Data[y * Width + x]);
                        mline.Set(x, 9);
                    }
                    else
                    {
                        line.Set(x, 0);
                        mline.Set(x, 22);
                    }
                }
            }

            // Unlock
            surf.Unlock();
            mask.Unlock();

            // Set the axis spacing
            surf.AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_X] = map.Fx;
            surf.AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_Y] = map.Fy;
            surf.AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_Z] = map.Fz;

            // Save it temporarily
            string tempFile = Path.GetTempFileName();
            // Path.GetTempFileName creates an empty file with a unique name; save writes the
            // surface, including the axis spacing set above, into it and LoadStudiable reads it
            // back in add-all mode, so the file is only needed between these two calls.
            try
            {
                surf.save(tempFile, FileFormat.mFileFormatSur);

                // Show it
                MountainsControl.LoadStudiable(tempFile, FileFormat.mFileFormatSur, MultiLayerOpeningMode.mMultiLayerModeAddAll);
            }
            finally
            {
                // Delete remporary file after, also when saving or loading failed
                File.Delete(tempFile);
            }

            // Reached only when saving and loading did not throw; errors from either call
            // propagate to the caller rather than producing false.
            return true;
        }

        /// <summary>
        /// Displays a point cloud with a texture
        /// </summary>
        /// <param name="map">Heightmap with 24 bits texture</param>
        /// <returns>The success of the operation</returns>
        public bool AddSurfaceWithTexture(Heightmap map)
        {
            // Create the imatrix with color layers
            IMatrixStudiable surf = CreateImatrixFromHeightmapWithTexture(map);
            
            // Save the image temporarily
            string tempFile = Path.GetTempFileName();
            // Same save-then-load route as AddSurface, but the saved object is the multi-layer
            // container, so the viewer receives height and colour layers together.
            try
            {
                surf.save(tempFile, FileFormat.mFileFormatSur);

                // Show it
                MountainsControl.LoadStudiable(tempFile, FileFormat.mFileFormatSur, MultiLayerOpeningMode.mMultiLayerModeAddAll);
            }
            finally
            {
                // Delete remporary file after, also when saving or loading failed
                try
                {
                    // Deletion errors are swallowed here, so a file that cannot be removed neither
                    // hides an exception from save or load nor turns a successful load into an
                    // exception.
                    File.Delete(tempFile);
                }
                catch
                {
                }
            }

            return true;
        }

        /// <summary>
        /// Close the open document, if any
        /// </summary>
        public void NewDocument(bool ShowDlgIfModified)
        {
            // The flag is passed straight to NewDocumentEx; MainForm passes false when the window
            // closes with unsaved changes.
            MountainsControl.NewDocumentEx(ShowDlgIfModified);
        }

        /// <summary>
        /// Ask for the document to be saved
        /// </summary>
        /// <returns><c>True</c> meaning that it's safe to go on with the application</returns>
        public bool SaveModifiedDocument()
        {
            // The result comes directly from the viewer's SaveModifiedDocument; this wrapper adds
            // no checks of its own.
            return MountainsControl.SaveModifiedDocument();
        }

        #endregion // Public interface


        #region Private features

        /// <summary>
        /// Create an IMatrixStudiable from an Heightmap that contains intensity info.
        /// </summary>
        /// <param name="map">The source map</param>
        /// <returns>The resulting imatrix</returns>
        private IMatrixStudiable CreateImatrixFromHeightmapWithTexture(Heightmap map)
        {
            int Width = (int)map.Width;
            int Height = (int)map.Height;

            // Creation of the studiable containing information
            var imgfact = new CoStudiableFactoryClass();
            // The container is a surface-type matrix of Width by Height; the four layers attached
            // below are created with the same dimensions.
            var mat = (IMatrixStudiable)imgfact.CreateMatrixStudiable(DSStudiableType.mSurface, Width, Height, 1, 1);

            // The container is locked before its layers are created and attached and unlocked
            // last, after every layer; the layers themselves are locked only for the fill.
            mat.Lock();

            var surf = (IMatrixStudiable)imgfact.CreateMatrixStudiable(DSStudiableType.mInt32BitsImage, Width, Height, 1, 1);
            IMatrixMask mask = surf.CreateMask();
            var red = (IMatrixStudiable)imgfact.CreateMatrixStudiable(DSStudiableType.mUInt16BitsImage, Width, Height, 1, 1);
            var green = (IMatrixStudiable)imgfact.CreateMatrixStudiable(DSStudiableType.mUInt16BitsImage, Width, Height, 1, 1);
            var blue = (IMatrixStudiable)imgfact.CreateMatrixStudiable(DSStudiableType.mUInt16BitsImage, Width, Height, 1, 1);

            // Layer order is height first, then red, green and blue; the fill loop writes these
            // same objects through their own line handles.
            mat.set_Layer(0, surf);
            mat.set_Layer(1, red);
            mat.set_Layer(2, green);
            mat.set_Layer(3, blue);

            surf.Lock();
            mask.Lock();
            red.Lock();
            green.Lock();
            blue.Lock();

            // Fill data in to studiable
            for (int y = 0; y < mat.YSize; y++)
            {
                // Loop bounds come from the container's YSize and XSize, while each row is fetched
                // from every layer separately.
                IMatrixLine line = surf.GetLine(y);
                IMatrixMaskLine mline = mask.GetLine(y);
                IMatrixLine rline = red.GetLine(y);
                IMatrixLine gline = green.GetLine(y);
                IMatrixLine blline = blue.GetLine(y);

                for (int x = 0; x < mat.XSize; x++)
                {
                    if (map.Valid[y*Width + x] != 0)
                    {
                        line.Set(x, (int)map.Data[y*Width + x]);
                        mline.Set(x, 9); // supposedly for valid pixels
                        // Texture24 holds three entries per pixel, row-major, feeding red, green
                        // and blue in that order; for Width 10 at x=2, y=1 the base is 3*1*10 +
                        // 3*2 = 36, so the channels come from indices 36, 37 and 38.
                        rline.Set(x, map.Texture24[3*y*Width + 3*x]);
                        gline.Set(x, map.Texture24[3*y*Width + 3*x + 1]);
                        blline.Set(x, map.Texture24[3*y*Width + 3*x + 2]);
                    }
                    else
                    {
                        // Invalid cells get zero height and zero in every colour channel, plus
                        // mask value 22.
                        line.Set(x, 0);
                        mline.Set(x, 22); // supposedly for invalid pixels
                        rline.Set(x, 0);
                        gline.Set(x, 0);
                        blline.Set(x, 0);
                    }
                }
            }

            // Unlocking mirrors the locks except that the mask follows the colour layers; the
            // container is released last.
            surf.Unlock();
            red.Unlock();
            green.Unlock();
            blue.Unlock();
            mask.Unlock();
            mat.Unlock();

            // Spacing goes on the container rather than the height layer, set after unlocking as
            // AddSurface does on its single surface.
            mat.AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_X] = map.Fx;
            mat.AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_Y] = map.Fy;
            mat.AxisSpacingInBaseUnit[AxisType.COORDINATE_AXIS_Z] = map.Fz;

            return mat;
        }

        /// <summary>
        /// Relays the viewer's title change through the static event with this control as sender;
        /// nothing is raised when no handler is attached.
        /// </summary>
        void MountainsControl_OnDocumentTitleChanged(object sender, IMountainsEvents_OnDocumentTitleChangedEvent e)
        {
            if (null != TitleChanged)
            {
                TitleChanged(this, new StrEventArgs(e.title));
            }
        }

        /// <summary>
        /// Runs on every Application.Idle; DoIdle is called only when GetOcx returns an object, so
        /// idle cycles before the ActiveX control is live do nothing.
        /// </summary>
        void OnIdle(object sender, EventArgs arguments)
        {
            if (MountainsControl.GetOcx() != null)
                MountainsControl.DoIdle(-1);
        }

        /// <summary>
        /// Mirrors the viewer's modified flag; MainForm reads it on closing to decide whether to
        /// ask the user and whether to close the document first.
        /// </summary>
        void MountainsControl_OnDocumentModified(object sender, IMountainsEvents_OnDocumentModifiedEvent e)
        {
            UnsavedDocument = e.modified;
        }
        
        /// <summary>
        /// Designer layout: the ActiveX viewer fills a docked panel, its saved state comes from the
        /// OcxState resource, and the two viewer events are hooked to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MMapControl));
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.MountainsControl = new AxmountainsLib.AxMountainX();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            this.panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MountainsControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.MountainsControl);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(812, 467);
            this.panelControl.TabIndex = 0;
            // 
            // MountainsControl
            // 
            this.MountainsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MountainsControl.Enabled = true;
            this.MountainsControl.Location = new System.Drawing.Point(2, 2);
            this.MountainsControl.Name = "MountainsControl";
            this.MountainsControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("MountainsControl.OcxState")));
            this.MountainsControl.Size = new System.Drawing.Size(808, 463);
            this.MountainsControl.TabIndex = 1;
            this.MountainsControl.OnDocumentTitleChanged += new AxmountainsLib.IMountainsEvents_OnDocumentTitleChangedEventHandler(this.MountainsControl_OnDocumentTitleChanged);
            this.MountainsControl.OnDocumentModified += new AxmountainsLib.IMountainsEvents_OnDocumentModifiedEventHandler(this.MountainsControl_OnDocumentModified);
            // 
            // MMapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl);
            this.Name = "MMapControl";
            this.Size = new System.Drawing.Size(812, 467);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            this.panelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MountainsControl)).EndInit();
            this.ResumeLayout(false);

        }

        // Required designer variable
        private System.ComponentModel.IContainer components;
           
        private DevExpress.XtraEditors.PanelControl panelControl;
        /// <summary>
        /// The embedded ActiveX viewer created in InitializeComponent; loading, closing and saving
        /// documents all go through it.
        /// </summary>
        private AxMountainX MountainsControl;

        #endregion // Private features
    }
}
