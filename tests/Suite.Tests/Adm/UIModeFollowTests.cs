using Briririx.Adm.DeviceModel;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// The ADM's diagnostics session (010) shows the online device model's UI mode (enabled,
    /// segment) and follows it: the alarm history reads the device only while it is enabled.
    /// </summary>
    public class UIModeFollowTests
    {
        [Fact]
        public void TheDiagnosticsSessionsUIModeFollowsTheOnlineDeviceModels()
        {
            SystemOnlineDeviceModel device = new SystemOnlineDeviceModel();
            device.Decorate(string.Empty, false, null, false);
            DiagnosticsSession session = new DiagnosticsSession();
            session.Decorate(string.Empty, false, null, true);
            session.SetMasterTree(device);
            device.UIMode.SegmentId.Value = 2;
            device.UIMode.Enabled.Value = true;
            Assert.True(session.UIMode.Enabled.Value);
            Assert.Equal(2, session.UIMode.SegmentId.Value);
        }
    }
}
