/*
 * Binds the online configured-node type to its device-model general container by returning General
 * as the base class's PropGeneral.
 */
namespace Briririx.Adm.DeviceModel
{
    public class DmaNodeOnlineDeviceModelConfigured : DmaNodeOnlineConfigured
    {
        public ConfiguredNodeGeneralOnlineDeviceModelContainer General;

        #region DmaNodeConfigured overrides

        protected override ConfiguredNodeGeneralOnlineContainer PropGeneral => General;

        #endregion
    }
}
