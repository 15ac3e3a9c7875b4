/*
 * Exercises the rules of a container's fields after Decorate: the snapshot path defaults to a
 * machine-wide data folder, and the address defaults to localhost:25061. Write access cascades
 * from the location to the IP address and proxy type, then from the proxy type to the proxy
 * fields. The constraints refuse an address with a port and an external snapshot file in a folder
 * that does not exist.
 */
using System;
using System.IO;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Services.Communication.AlvatecCommunicationService;
using BrinoLin.BasicDataTypes;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The connection and snapshot settings of the ALVATEC device model (071's
    /// AlvatecDataObjectContainer) and the rules its fields carry: the location switches the remote
    /// address on and off, the proxy type the proxy fields, the snapshot location the file path.
    /// </summary>
    public class AlvatecDataObjectContainerTests
    {
        /// <summary>
        /// Each test gets a fresh container decorated the same way, so no field state carries over
        /// between tests.
        /// </summary>
        private static AlvatecDataObjectContainer Create()
        {
            AlvatecDataObjectContainer container = new AlvatecDataObjectContainer();
            container.Decorate(string.Empty, false, null, false);
            return container;
        }

        [Fact]
        public void DecoratingStartsTheSnapshotPathInTheMachinesDataFolderAndCreatesIt()
        {
            AlvatecDataObjectContainer container = Create();
            // The expected default is the "ObneRel" folder under the common application data
            // folder.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ObneRel");

            Assert.Equal(folder, container.SnapshotLocationFile.Value);
            // Decorate creates the folder as well as pointing the path at it.
            Assert.True(Directory.Exists(folder));
            container.SnapshotLocationFile.Value = "/elsewhere";
            // ResetToDefault restores the machine folder after the path was moved to "/elsewhere".
            container.SnapshotLocationFile.ResetToDefault();
            Assert.Equal(folder, container.SnapshotLocationFile.Value);
            Assert.Equal("localhost", container.IpAddress.Value);
            Assert.Equal(25061, container.IpPort.Value);
        }

        [Fact]
        public void TheLocationCascadesThroughTheProxyTypeToTheProxyFields()
        {
            AlvatecDataObjectContainer container = Create();
            // With the default Local location, neither the address nor the proxy type can be
            // written.
            Assert.False(container.IpAddress.IsDAWritable);
            Assert.False(container.ProxyType.IsDAWritable);

            // The location is set as an I32Value holding the enum's integer, just as any
            // data-access value would be set.
            container.AlvatecLocation.VariantValue = new I32Value((int)enumAlvatecLocation.Remote);
            Assert.True(container.IpAddress.IsDAWritable);
            Assert.True(container.ProxyType.IsDAWritable);
            // The proxy address stays read-only until the proxy type asks for a manual proxy.
            Assert.False(container.ProxyAddress.IsDAWritable);

            container.ProxyType.VariantValue = new I32Value((int)enumSoapProxy.ManualProxy);
            Assert.True(container.ProxyAddress.IsDAWritable);
            Assert.True(container.ProxyPort.IsDAWritable);

            // Going back to Local locks the whole chain, even though the proxy type still holds
            // ManualProxy.
            container.AlvatecLocation.VariantValue = new I32Value((int)enumAlvatecLocation.Local);
            Assert.False(container.ProxyType.IsDAWritable);
            Assert.False(container.ProxyAddress.IsDAWritable);
        }

        [Fact]
        public void AnAddressWithAPortIsRefusedAndGoingLocalPutsTheDefaultBack()
        {
            AlvatecDataObjectContainer container = Create();
            container.AlvatecLocation.VariantValue = new I32Value((int)enumAlvatecLocation.Remote);

            // A plain IPv4 address passes, but a host with ":80" fails, because the port belongs
            // in the separate IpPort field.
            container.IpAddress.Value = "203.0.113.10";
            Assert.True(container.IpAddress.AreConstraintsSatisfied);
            container.IpAddress.Value = "host.example:80";
            Assert.False(container.IpAddress.AreConstraintsSatisfied);

            // Going back to Local also puts "localhost" back, which satisfies the constraints
            // again.
            container.AlvatecLocation.VariantValue = new I32Value((int)enumAlvatecLocation.Local);
            Assert.Equal("localhost", container.IpAddress.Value);
            Assert.True(container.IpAddress.AreConstraintsSatisfied);
        }

        [Fact]
        public void AnExternalSnapshotFileNeedsAnExistingFolder()
        {
            AlvatecDataObjectContainer container = Create();
            // The file path is read-only until the snapshot location is set to an external file.
            Assert.False(container.SnapshotLocationFile.IsDAWritable);

            container.SnapshotLocation.VariantValue = new I32Value((int)EnumSnapshotLocation.ExternalFile);
            Assert.True(container.SnapshotLocationFile.IsDAWritable);
            // The default path passes because Decorate has already created that folder.
            Assert.True(container.SnapshotLocationFile.AreConstraintsSatisfied);

            // A random GUID name under the temp folder does not exist, so the path fails its
            // constraints.
            container.SnapshotLocationFile.Value = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Assert.False(container.SnapshotLocationFile.AreConstraintsSatisfied);
        }
    }
}
