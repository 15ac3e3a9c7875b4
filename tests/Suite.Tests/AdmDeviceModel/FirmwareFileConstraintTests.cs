using Briririx.Adm.DeviceModel.DmaStructure.FirmwareUpdate;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The firmware file of an ADM update (010's FileExistsConstraint): the path is invalid while the
    /// file is reported missing, and the message of the missing file becomes the path's error help.
    /// </summary>
    public class FirmwareFileConstraintTests
    {
        public class FirmwareFile : DataObjectContainerBase
        {
            public BooleanDataObject FileExists;

            public LocalizedStringDataObject MissingMessage;

            [Constraint(typeof(FileExistsConstraint), "FileExists", "MissingMessage")]
            public StringDataObject FilePath;
        }

        [Fact]
        public void MissingFileMakesThePathInvalidWithTheMessageAsErrorHelp()
        {
            FirmwareFile file = new FirmwareFile();
            file.Decorate(null, false, null, true);
            file.MissingMessage.Value = new LocalizedStringValue("ns", "id", "uuid", "The firmware file does not exist.", string.Empty);

            file.FileExists.Value = false;
            file.FilePath.Value = "/tmp/none.bin";
            Assert.False(file.FilePath.AreConstraintsSatisfied);
            Assert.Equal("The firmware file does not exist.", file.FilePath.ErrorHelp.DefaultText);

            file.FileExists.Value = true;
            Assert.True(file.FilePath.AreConstraintsSatisfied);
        }
    }
}
