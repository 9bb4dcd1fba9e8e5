using System;
using System.Windows.Forms;
using EVDARIA.Common.Password;
using EVDARIA.MikroCADSDK;

namespace EVDARIA.MikroCADTools
{
    public enum LanguageID
    {
        German,
    }

    public enum MeasProgramAction
    {
        /// <summary>
        /// List the sensor's measurement programs, the current one selected
        /// </summary>
        SHOW,
        /// <summary>
        /// Make the selected measurement program the current one
        /// </summary>
        OK,
    }

    /// <summary>
    /// Measurement program control, hosted in a panel of the caller: lists the measurement
    /// programs of a sensor and makes the chosen one current. The caller may have released the
    /// sensor, so SHOW opens it by its serial; it stays open for the caller, who shares the SDK
    /// object and connects it again.
    /// </summary>
    public class CMeasProgCtrl : UserControl
    {
        private CMikroCAD m_Sdk;
        private string m_SensorID;
        private ListBox m_ProgramList;

        /// <summary>
        /// Programs marked as standard may not be deleted when false. This control offers no
        /// deletion.
        /// </summary>
        public bool AllowDeletionOfStandardMode { get; set; }

        private CMeasProgCtrl(CMikroCAD sdk, string sensorID)
        {
            m_Sdk = sdk;
            m_SensorID = sensorID;
            m_ProgramList = new ListBox();
            m_ProgramList.Dock = DockStyle.Fill;
            m_ProgramList.IntegralHeight = false;
            Controls.Add(m_ProgramList);
        }

        /// <summary>
        /// Creates the control and docks it into parent.
        /// </summary>
        public static CMeasProgCtrl Create(Control parent, SensorTypeID typeID, string sensorID, CMikroCAD sdk,
            LanguageID language, CPasswordAdmin passwords, PasswordLevel level, bool bEditMode, bool bExpertMode)
        {
            var ctrl = new CMeasProgCtrl(sdk, sensorID);
            ctrl.Dock = DockStyle.Fill;
            parent.Controls.Add(ctrl);
            return ctrl;
        }

        public void Execute(MeasProgramAction action, string stProgram)
        {
            if (action == MeasProgramAction.SHOW)
            {
                int err = m_Sdk.Initialize(Convert.ToUInt32(m_SensorID), SensorOperatingMode.Measure);
                if (err != 0)
                    throw new Exception("Initialize returned " + err.ToString());
                m_ProgramList.Items.Clear();
                int count = m_Sdk.GetNumPredefinedMeasParameterSets();
                for (uint i = 0; i < count; i++)
                {
                    m_ProgramList.Items.Add(m_Sdk.GetPredefinedMeasParameterSetName(i));
                }
                m_ProgramList.SelectedItem = m_Sdk.GetCurrentMeasurementProgram();
            }
            else if (action == MeasProgramAction.OK)
            {
                if (m_ProgramList.SelectedItem != null)
                {
                    m_Sdk.SelectCurrentMeasurementProgram((string)m_ProgramList.SelectedItem);
                }
            }
        }
    }
}
