/*
 * Sets whether the target data object is writable, using the file path and export type passed as
 * its two arguments.
 */
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.DataTypes;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.BaseModules;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
	public class SettingsConsistentRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 2,
				"ConsistencyRule requires a StringDataObject as parameter.");
			DbC.Require(this, this.Arguments[0] is StringDataObject,
				"Parameter must be of type StringDataObject.");
			DbC.Require(this, this.Arguments[1] is GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>,
				"Parameter must be of type HistoryExportTypeDataObject.");
		}
		public override void Calculate(object sender)
		{
            var dataobject = this.DataObject as IDataObjectBase;
			var filePath = this.Arguments[0] as StringDataObject;
			var exportType = this.Arguments[1] as GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>;

			// With type NONE, writability follows whether the first entry of the type's
			// enumeration is selectable.
			if (exportType.Value == HistoryExportTypeEnum.NONE)
			{
                dataobject.IsDAWritable = exportType.EnumEntries.Value[0].Selectable;
				return;
			}
            // Otherwise the target is writable only while the path satisfies its constraints, so
            // an invalid path keeps it read-only.
            dataobject.IsDAWritable = filePath.AreConstraintsSatisfied;
		}
    }
}
