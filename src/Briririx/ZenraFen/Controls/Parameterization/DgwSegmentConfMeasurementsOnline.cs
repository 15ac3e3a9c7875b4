/*
 * Tells the online segment measurement grid which data path each column binds to. It uses the same
 * Limit and Enabled paths as the offline grid and adds a State part that binds read-back state
 * columns. The State paths are flat properties for the warnings as well, unlike their nested limit
 * and enable paths.
 */
using PrireLin.Frameworks.GUIBase;

namespace Briririx.ZenraFen.Controls.Parameterization
{
	public class DgwSegmentConfMeasurementsOnline : Briririx.Adm.Controls.Parameterization.Online.SegmentConfMeasurements
	{
        /// <summary>
        /// Picks the path in two steps: the part selects a block, then the type selects the path
        /// within it. For example, State with WarningHigh gives WarningHighState, while Limit with
        /// WarningHigh gives WarningHigh.Value.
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
            else if (part == Adm.Controls.Parameterization.SettingsPart.State)
            {
                // Each type maps to its own ...State property. There is no nesting under
                // WarningLow or WarningHigh here.
                switch (type)
                {
                    case Adm.Controls.Parameterization.SettingsType.AlarmLow:
                        return new DataPath("AlarmLowState");
                    case Adm.Controls.Parameterization.SettingsType.WarningLow:
                        return new DataPath("WarningLowState");
                    case Adm.Controls.Parameterization.SettingsType.WarningHigh:
                        return new DataPath("WarningHighState");
                    case Adm.Controls.Parameterization.SettingsType.AlarmHigh:
                        return new DataPath("AlarmHighState");
                }
            }

            // Reached for a part other than the three handled or a type outside the four alarm and
            // warning cases. If DbC.Fail returns, the caller gets null.
            BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "Unexpected params received!");
            return null;
        }
	}
}
