using System.Linq;
using System.Windows.Forms;
using Briririx.Adm.Controls;
using Briririx.Adm.Gui.Offline;
using Xunit;

namespace Suite.Tests.AdmGui
{
    public class OfflineGuiTests
    {
        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        /// <summary>
        /// The designer code sets each alarm editor's data path before its alarm config path and
        /// root: the editor binds its check box once its initialization ends.
        /// </summary>
        [Fact]
        public void TheOfflineGuiOpensWithItsAlarmEditorsOnTheirAlarmConfig()
        {
            using (OfflineGui gui = new OfflineGui())
            {
                AlarmEditorControl trunkAlarm = (AlarmEditorControl)Find(gui, "alarmSegmentTrunkAlarm");
                Assert.EndsWith("Alarms.A_H1_TRUNKALARM.AlarmConfig.ALARM_ON_OFF", trunkAlarm.CheckboxConfig.DataPath.ToString());
                Assert.Equal(trunkAlarm.FullDataPath.Append(trunkAlarm.DataPathAlarmConfig).ToString(), trunkAlarm.CheckboxConfig.DataPath.ToString());
            }
        }
    }
}
