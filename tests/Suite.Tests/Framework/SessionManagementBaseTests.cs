using Briririx.AlvatecPort.DeviceModel;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.Framework
{
    /// <summary>
    /// A session's data object that names its session management base (SessionManagementBaseTarget)
    /// shows that data object's value in the session's master tree: the AlvatecPort online session
    /// (085, whose GUI 091 shows the write lock and ALVATEC mode banners) carries the online device
    /// model's write lock and ADM mode, and the header commands' writability follows it.
    /// </summary>
    public class SessionManagementBaseTests
    {
        [Fact]
        public void TheOnlineSessionShowsTheDeviceModelsWriteLockAndAdmMode()
        {
            AlvatecPortOnlineDeviceModel device = new AlvatecPortOnlineDeviceModel();
            device.Decorate(string.Empty, false, null, false);
            device.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = EResourceWriteLock.Locked;
            AlvatecPortOnlineSession session = new AlvatecPortOnlineSession();
            session.Decorate(string.Empty, false, null, true);
            session.SetMasterTree(device);
            Assert.Equal(EResourceWriteLock.Locked, session.ResourceBlock.WRITE_LOCK_DM.Value);
            Assert.True(session.RemoveWriteLock.IsDAWritable);
            Assert.False(session.SwitchToAlvatecMode.IsDAWritable);

            // the device model reads the device again (after Remove Writelock, Set ALVATEC mode)
            device.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = EResourceWriteLock.Unlocked;
            device.ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value = AdmModeEnum.AlvatecMode;
            Assert.Equal(EResourceWriteLock.Unlocked, session.ResourceBlock.WRITE_LOCK_DM.Value);
            Assert.Equal(AdmModeEnum.AlvatecMode, session.ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM.Value);
            Assert.False(session.RemoveWriteLock.IsDAWritable);
            Assert.True(session.SwitchToAlvatecMode.IsDAWritable);
        }
    }
}
