using AlvatecOpcRegistrator;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests.DcomWizard
{
    /// <summary>
    /// The registrator the wizard program hands in: it unpacks the ALVATEC server embedded in the
    /// library (here the stand-in) and runs it to (un)register the OPC servers.
    /// </summary>
    public class OpcRegTests
    {
        private const string AppIdKeyAlvatecOpcDA = @"AppID\{7B414A20-EF6E-44F7-8F0E-ECC9D7DD4A95}";

        [Fact]
        public void RegisterAndUnregisterRunTheEmbeddedServerWhichAddsAndRemovesTheOpcServerRegistration()
        {
            OpcReg registrator = new OpcReg();

            Assert.True(registrator.Register());
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(AppIdKeyAlvatecOpcDA))
            {
                Assert.Equal("ALVATECService", key.GetValue("LocalService"));
            }

            Assert.True(registrator.Unregister());
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(AppIdKeyAlvatecOpcDA))
            {
                Assert.Null(key);
            }
        }
    }
}
