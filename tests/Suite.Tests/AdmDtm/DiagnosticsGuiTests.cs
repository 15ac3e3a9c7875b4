using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// The ADM's diagnostics GUI (021) in the frame's topology (ALVATEC / port / ADM, the ADM
    /// stand-in on the port): it opens on the device model's Diagnostics port, whose session takes
    /// the device model online; the licensing server holds no licence, so the expert system stays
    /// unlicensed; closing the GUI and releasing the DTMs ends.
    /// </summary>
    [Collection("Alvatec")]
    public class DiagnosticsGuiTests
    {
        [Fact]
        public void TheDiagnosticsGuiOpensOnTheAdmGoesOnlineAndCloses()
        {
            OnlineGuiTests.WithAdmGui("Diagnostics", (gui, port) =>
            {
                Assert.IsType<global::Briririx.Adm.Gui.Diagnostics.DiagnosticsGui>(gui);
                OnlineGuiTests.ReadIdentification(port);
            });
        }

        /// <summary>
        /// Online, the GUI's UI mode request is carried out and its alarm history list shows the
        /// entries the ADM holds.
        /// </summary>
        [Fact]
        public void TheDiagnosticsGuiShowsTheAdmsAlarmHistory()
        {
            string file = Path.Combine(Path.GetTempPath(), "AdmDevice.alarmhistory");
            uint now = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            File.WriteAllLines(file, new[] { "fdsh://:1 5 0 1 " + (now - 60), "fdsh://:1 9 17 2 " + (now - 30) });
            try
            {
                OnlineGuiTests.WithAdmGui("Diagnostics", (gui, port) =>
                {
                    global::Briririx.Adm.Controls.AlarmLists.AlarmHistory history = (global::Briririx.Adm.Controls.AlarmLists.AlarmHistory)typeof(global::Briririx.Adm.Gui.Diagnostics.DiagnosticsGui)
                        .GetField("alarmHistory1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gui);
                    Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl)typeof(global::Briririx.Adm.Controls.AlarmLists.AlarmHistory)
                        .GetField("gridHistoryList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(history);
                    port.MainPort.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain));
                    Assert.True(AlvatecTestSetup.WaitFor(() => grid.DataRows.Count == 2, 60000), "the alarm history shows " + grid.DataRows.Count + " entries");
                });
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Closed and opened again on the same segment, the GUI's current alarm list still lists
        /// an alarm the ADM reports (a low primary supply voltage).
        /// </summary>
        [Fact]
        public void TheCurrentAlarmListFollowsTheAlarmsOnceTheGuiIsOpenedAgain()
        {
            OnlineGuiTests.WithAdm((frame, adm) =>
            {
                for (int open = 0; open < 2; open++)
                    using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                    {
                        Assert.True(gui.Init(adm, "<FDT><FunctionCall functionId=\"Diagnostics\" /></FDT>"));
                        DataAccessServerOnlinePortBase port = (DataAccessServerOnlinePortBase)((DeviceApplication)typeof(DTMTransparentProxyBase)
                            .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adm)).GetModule("DeviceModel").GetPort("Diagnostics");
                        global::Briririx.Adm.DeviceModel.DiagnosticsSession session = (global::Briririx.Adm.DeviceModel.DiagnosticsSession)port.SessionDataObjectContainer;
                        Assert.True(AlvatecTestSetup.WaitFor(() => session.UIMode.Enabled.Value && !session.UIMode.Enabled.IsInsecure, 60000), "the UI mode is never enabled");
                        if (open == 1)
                        {
                            // the alarm as the ADM's answer brings it into the session
                            session.SupplyVoltage.U_PWR_PRI.AlarmLow.ALARM_STATE.SetVariantValueAndFlags(new BooleanValue(true), 0, 0);
                            Assert.Single(session.CurrentAlarmList.Value);
                        }
                        Assert.True(gui.PrepareToRelease());
                    }
            });
        }
    }
}
