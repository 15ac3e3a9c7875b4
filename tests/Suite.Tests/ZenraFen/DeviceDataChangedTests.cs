using System.Collections.Generic;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using Xunit;
using ZenraFenMainPort = Briririx.ZenraFen.DeviceModel.StaticMainPort;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// Whether the device's data changed since the last up- or download (the ZenraFen main port's
    /// comparison, which the AlvatecPort main port uses too): the ST_REVs read from the device against
    /// those stored at the last transfer.
    /// </summary>
    public class DeviceDataChangedTests
    {
        public class Block : DataObjectContainerBase
        {
            [NoConstraints]
            public U16DataObject ST_REV;

            [NoConstraints]
            public U16DataObject Last_UpDownload_ST_REV;
        }

        public class Blocks : DataObjectContainerBase
        {
            public Block Resource;
            public Block IO;
        }

        [Fact]
        public void NoRevisionReadMeansNoDataAMismatchMeansChangedAndEqualMeansUnchanged()
        {
            Blocks blocks = new Blocks();
            blocks.Decorate(null, false, null, false);
            Dictionary<U16DataObject, U16DataObject> table = new Dictionary<U16DataObject, U16DataObject>
            {
                { blocks.Resource.ST_REV, blocks.Resource.Last_UpDownload_ST_REV },
                { blocks.IO.ST_REV, blocks.IO.Last_UpDownload_ST_REV }
            };
            blocks.Resource.Last_UpDownload_ST_REV.Value = 7;
            Assert.Equal(DeviceModelStaticMainPortBase.EDeviceDataState.OfflineNoDeviceDataAvailable, ZenraFenMainPort.IsDeviceDataChangedInternal(table));

            blocks.Resource.ST_REV.Value = 7;
            Assert.Equal(DeviceModelStaticMainPortBase.EDeviceDataState.ReadWriteSuccessful, ZenraFenMainPort.IsDeviceDataChangedInternal(table));

            blocks.IO.ST_REV.Value = 3;
            Assert.Equal(DeviceModelStaticMainPortBase.EDeviceDataState.OnlineDifferentFromDevice, ZenraFenMainPort.IsDeviceDataChangedInternal(table));
        }
    }
}
