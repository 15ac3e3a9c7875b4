using Briririx.DataTypes;
using Briririx.ZenraFenComm.DeviceModel.Structure;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    /// <summary>
    /// The offline session of the ZenraFenComm device model (044) as the data object framework
    /// decorates it: the gateways the scan lists become the entries of the IP address choice, and a
    /// selected gateway's address is handed on to the settings.
    /// </summary>
    public class GatewayScanDataObjectsTests
    {
        [Fact]
        public void ScannedGatewaysAreOfferedAndTheSelectedAddressGoesToTheSettings()
        {
            SystemOfflineSession session = new SystemOfflineSession();
            session.Decorate(string.Empty, false, null, true);
            session.Settings.IpAddress.Value = "10.0.0.7";

            DgwData[] gateways =
            {
                new DgwData(1, "10.0.0.0", "10.0.0.7", "255.255.255.0", "10.0.0.1", "S1", "DGW-A", ""),
                new DgwData(2, "10.0.0.0", "10.0.0.8", "255.255.255.0", "10.0.0.1", "S2", "DGW-B", "")
            };
            session.DgwScan.DgwList.SetVariantValueAndFlags(new GenericListValue<DgwData>(gateways), EDataObjectFlags.None, EDataObjectFlags.None);
            // Until the scan has completed the list is insecure and the choice is not rebuilt.
            Assert.Single(session.DgwScan.DgwIpList.EnumEntries.Value);

            session.DgwScan.DgwList.IsSourceSynchronized = true;
            Assert.Equal(3, session.DgwScan.DgwIpList.EnumEntries.Value.Length);
            Assert.Equal(1, session.DgwScan.DgwIpList.Value);

            session.DgwScan.SelectDevice.VariantValue = new CommandValue(ECommandState.Start, "2");
            Assert.Equal(ECommandState.Success, session.DgwScan.SelectDevice.Value.State);
            Assert.Equal("10.0.0.8", session.Settings.IpAddress.Value);
        }
    }
}
