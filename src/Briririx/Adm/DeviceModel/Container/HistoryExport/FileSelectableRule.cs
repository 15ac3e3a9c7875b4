/*
 * Makes the target data object writable only while a history export type other than NONE is
 * selected, reading that type from its single argument.
 */
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.BaseModules;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
	public class FileSelectableRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 1,
				"ConsistencyRule requires one DataObject as parameter.");
			DbC.Require(this, this.Arguments[0] is GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>,
				"Parameter must be of type HistoryExportTypeDataObject.");
		}

		public override void Calculate(object sender)
        {
            // The target may be any data object; PerformDbCChecks checks only the argument, not
            // the target's type.
            var dataobject = this.DataObject as IDataObjectBase;
			var exportType = this.Arguments[0] as GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>;

            dataobject.IsDAWritable = exportType.Value != HistoryExportTypeEnum.NONE;
		}
	}
}
