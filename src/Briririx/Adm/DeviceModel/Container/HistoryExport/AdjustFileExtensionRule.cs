/*
 * Keeps an export file path's extension in step with the chosen history export type. A trailing
 * .his is swapped for .txt when the type is TXT, and a trailing .txt for .his when it is HIS. The
 * string object is the rule's target and the export type is its single argument, as
 * PerformDbCChecks requires.
 */
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
    public class AdjustFileExtensionRule : ArgumentListeningDependencyBase
    {
		public override void Calculate(object sender)
		{
			var dataobject = this.DataObject as StringDataObject;
			var exportType = this.Arguments[0] as GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>;

            // Nothing changes for NONE, or while the path still fails its own constraints.
            if (exportType.Value != HistoryExportTypeEnum.NONE && dataobject.AreConstraintsSatisfied)
            {
                // The match ignores case, but the new extension is written in lowercase, so
                // "Data.HIS" becomes "Data.txt".
                if (exportType.Value == HistoryExportTypeEnum.TXT && dataobject.Value.ToLower().EndsWith(".his"))
                {
                    dataobject.Value = dataobject.Value.Remove(dataobject.Value.Length - 4, 4) + ".txt";
                    return;
                }
                if (exportType.Value == HistoryExportTypeEnum.HIS && dataobject.Value.ToLower().EndsWith(".txt"))
                    dataobject.Value = dataobject.Value.Remove(dataobject.Value.Length - 4, 4) + ".his";
            }
		}
		
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.DataObject is StringDataObject, 
				"Parameter must be of type StringDataObject.");
			DbC.Require(this, this.Arguments.Length == 1,
				"ConsistencyRule requires one DataObject as parameter.");
			DbC.Require(this, this.Arguments[0] is GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>,
				"Parameter must be of type HistoryExportTypeDataObject.");
		}
	}
}
