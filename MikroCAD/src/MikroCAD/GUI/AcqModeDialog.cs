using System;
using EVDARIA.MikroCADTools;
using EVDARIA.MikroCADSDK;
using System.Windows.Forms;
using EVDARIA.Common.Password;

namespace MikroCAD.GUI
{
    /// <summary>
    /// Dialog for displaying acquisition modes
    /// </summary>
    public partial class AcqModeDialog : DevExpress.XtraEditors.XtraForm
    {
        private CMeasProgCtrl mctrl;

        public AcqModeDialog(string SensorID, CMikroCAD sdk)
        {
            InitializeComponent();
            // The control is hosted in panelControl and fixed to LanguageID.German and
            // PasswordLevel.MT.
            mctrl = CMeasProgCtrl.Create(panelControl, sdk.TypeID, SensorID, sdk,
                LanguageID.German, null, PasswordLevel.MT, false, false);
            mctrl.AllowDeletionOfStandardMode = false;
        }

        private void AcqModeDialog_Shown(object sender, EventArgs e)
        {
            // show acq mode after form has been loaded
            // once this is called the first time the method does not 
            // need to be used anymore, acq mode will be updated on its own
            Timer timer = new Timer();
            // A one-shot 20 ms timer runs SHOW after Shown has returned. Stopping it first in the
            // tick keeps it from firing again.
            timer.Interval = 20;
            timer.Tick += (System.Object o, System.EventArgs args) => 
                {
                    timer.Stop();
                    using (new GHourGlass())
                    {
                        mctrl.Execute(MeasProgramAction.SHOW, "");
                    }
                };
            timer.Start();
        }

        private void simpleButtonOkay_Click(object sender, EventArgs e)
        {
            using (new GHourGlass())
            {
                // OK is sent to mctrl before closing. Cancel closes without sending anything.
                mctrl.Execute(MeasProgramAction.OK, "");
            }
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
