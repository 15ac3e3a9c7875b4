/*
 * Tells the offline segment measurement grid which data path each column binds to, chosen by
 * settings part and alarm or warning type. Alarm limits and their enable flags are flat
 * properties. The two warnings are objects with Value and WarningEnabled members.
 */
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;

using Xceed.Grid;

using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.Controls.Parameterization
{
	public class DgwSegmentConfMeasurementsOffline : Adm.Controls.Parameterization.Offline.SegmentConfMeasurements
	{
        /// <summary>
        /// Only the Limit and Enabled parts are handled. For example, Limit with AlarmHigh gives
        /// AlarmHighLimit, and Enabled with WarningLow gives WarningLow.WarningEnabled.
        /// </summary>
        protected override DataPath GetColumnDataPath(Adm.Controls.Parameterization.SettingsPart part, Adm.Controls.Parameterization.SettingsType type)
        {
            if (part == Adm.Controls.Parameterization.SettingsPart.Limit)
            {
                switch (type)
                {
                    case Adm.Controls.Parameterization.SettingsType.AlarmLow:
                        return new DataPath("AlarmLowLimit");
                    case Adm.Controls.Parameterization.SettingsType.WarningLow:
                        return new DataPath("WarningLow.Value");
                    case Adm.Controls.Parameterization.SettingsType.WarningHigh:
                        return new DataPath("WarningHigh.Value");
                    case Adm.Controls.Parameterization.SettingsType.AlarmHigh:
                        return new DataPath("AlarmHighLimit");
                }
            }
            else if (part == Adm.Controls.Parameterization.SettingsPart.Enabled)
            {
                switch (type)
                {
                    case Adm.Controls.Parameterization.SettingsType.AlarmLow:
                        return new DataPath("AlarmLowEnabled");
                    case Adm.Controls.Parameterization.SettingsType.WarningLow:
                        return new DataPath("WarningLow.WarningEnabled");
                    case Adm.Controls.Parameterization.SettingsType.WarningHigh:
                        return new DataPath("WarningHigh.WarningEnabled");
                    case Adm.Controls.Parameterization.SettingsType.AlarmHigh:
                        return new DataPath("AlarmHighEnabled");
                }
            }

            // Reached for any other part, such as State, or for a type outside the four handled
            // cases. The contract failure reports it, and null is returned if DbC.Fail returns.
            DbC.Fail(this, "Unexpected params received!");
            return null;
        }
	}
}
