/*
 * Points SilabsUsbSupport's shared data at a temporary folder and checks that it lists no devices,
 * with or without the two id strings.
 */
using System.IO;
using Briririx.Services.Implementation.Communication.USB;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class SilabsUsbSupportTests
    {
        [Fact]
        public void WithoutTheUsbDriverNoDeviceIsListed()
        {
            string sharedData = Path.Combine(Path.GetTempPath(), "no-usb-driver");

            SilabsUsbSupport usb = SilabsUsbSupport.Instance(sharedData);

            Assert.Empty(usb.GetDevices());
            Assert.Empty(usb.GetDevices("10c4", "ea61"));
        }
    }
}
