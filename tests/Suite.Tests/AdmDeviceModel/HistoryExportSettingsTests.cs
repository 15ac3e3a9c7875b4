/*
 * Exercises three rules on a file name that depend on an export type: one gates whether the name
 * is writable, one validates the path, and one rewrites its extension when the type changes. Each
 * test builds its own decorated container through NewSettings, so values set in one test never
 * reach the other. Paths are built under the system temp folder, which exists, or under a
 * GUID-named subfolder of it, which does not.
 */
using System.IO;
using Briririx.Adm.DeviceModel.Container.HistoryExport;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The history export settings of the ADM device model (010's HistoryExportContainer rules): the
    /// file name is writable only with an export type, must name a file in an existing folder, and
    /// its extension follows the chosen type (.his for the history file, .txt for text).
    /// </summary>
    public class HistoryExportSettingsTests
    {
        public class Settings : DataObjectContainerBase
        {
            /// <summary>
            /// The default attribute makes CSV the starting type, so the first test's .his name is
            /// validated under CSV.
            /// </summary>
            [ConstantEnumerationDefault((int)HistoryExportTypeEnum.CSV)]
            [DynamicEnumerationEnum(typeof(HistoryExportTypeEnum))]
            [DAWritable, NoConstraints]
            public GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum> ExportType;

            /// <summary>
            /// All three rules on Filename name ExportType, and the tests show that setting
            /// ExportType changes both the name and whether it is writable.
            /// </summary>
            [Dependency(typeof(FileSelectableRule), new[] { "ExportType" })]
            [DAWritable]
            [Constraint(typeof(FileValidConstraint), new[] { "ExportType" })]
            [Dependency(typeof(AdjustFileExtensionRule), new[] { "ExportType" })]
            public StringDataObject Filename;
        }

        private static Settings NewSettings()
        {
            Settings settings = new Settings();
            settings.Decorate(null, false, null, true);
            return settings;
        }

        [Fact]
        public void FileNameFollowsTheExportType()
        {
            Settings settings = NewSettings();
            string file = Path.Combine(Path.GetTempPath(), "history.his");

            settings.Filename.Value = file;
            Assert.True(settings.Filename.AreConstraintsSatisfied);

            // Only the extension is rewritten: "<temp>/history.his" becomes "<temp>/history.txt".
            settings.ExportType.Value = HistoryExportTypeEnum.TXT;
            Assert.Equal(Path.Combine(Path.GetTempPath(), "history.txt"), settings.Filename.Value);

            settings.ExportType.Value = HistoryExportTypeEnum.HIS;
            // Going back to HIS restores the original path exactly, so the rule swaps the
            // extension instead of appending one.
            Assert.Equal(file, settings.Filename.Value);
            Assert.True(settings.Filename.IsDAWritable);
        }

        [Fact]
        public void WithoutExportTypeTheFileIsNeitherWritableNorChecked()
        {
            Settings settings = NewSettings();

            // The GUID gives a folder name that cannot exist, so the path fails the constraint
            // under the default type.
            settings.Filename.Value = Path.Combine(Path.GetTempPath(), "no-such-folder-" + System.Guid.NewGuid(), "a.his");
            Assert.False(settings.Filename.AreConstraintsSatisfied);

            // With NONE the name becomes read-only and the same missing folder passes, so the path
            // is not checked without an export type.
            settings.ExportType.Value = HistoryExportTypeEnum.NONE;
            Assert.False(settings.Filename.IsDAWritable);
            Assert.True(settings.Filename.AreConstraintsSatisfied);
        }
    }
}
