/*
 * Adds to the commissioning form four static read-only data paths, each built once from a string
 * naming an alarm or warning on/off entry.
 */
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Adm.Gui.Commissioning
{
    #region class CommissioningGui

    /// <summary>
    /// CommissioningGui.
    /// </summary>
    public partial class CommissioningGui : BaseForm
    {
        #region fields

        /// <summary>
        /// Alarm and warning paths share a config group and differ only in entry name.
        /// </summary>
        private static readonly DataPath _dataPathAlarmLow = new DataPath("AlarmLowConfig.ALARM_ON_OFF");
        private static readonly DataPath _dataPathAlarmHigh = new DataPath("AlarmHighConfig.ALARM_ON_OFF");
        private static readonly DataPath _dataPathWarningLow = new DataPath("AlarmLowConfig.WARNING_ON_OFF");
        private static readonly DataPath _dataPathWarningHigh = new DataPath("AlarmHighConfig.WARNING_ON_OFF");

        #endregion
    }

    #endregion
}
