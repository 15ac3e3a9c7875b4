/*
 * Validates a history export file path against the chosen export type. With type NONE any path
 * passes. Otherwise the path must be non-empty, must not name an existing directory, and must have
 * a non-empty file name inside a directory that already exists. Exceptions raised by the path
 * checks are logged as warnings, and the path then counts as invalid.
 */
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.Logging;
using System.IO;
using System;

namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
	public class FileValidConstraint : ConstraintBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 1,
				"FilePathRule requires a HistoryExportTypeDataObject as parameter.");
			DbC.Require(this, this.Arguments[0] is GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>,
				"Parameter must be of type HistoryExportTypeDataObject.");
		}

		public override bool Calculate()
		{
			var filePath = this.DataObject as StringDataObject;
			var exportType = this.Arguments[0] as GenericNonExtendableEnumerationDataObject<HistoryExportTypeEnum>;

			if (exportType.Value == HistoryExportTypeEnum.NONE)
				return true;

			if (!string.IsNullOrEmpty(filePath.Value))
			{
				try
				{
					if (!Directory.Exists(filePath.Value) )
					{
						string dir = Path.GetDirectoryName(filePath.Value);
                        // For example, "C:\logs\out.his" passes when C:\logs exists, while
                        // "C:\logs\" fails because its file name is empty.
                        string fname = Path.GetFileName(filePath.Value);
					
                        if (dir != null && Directory.Exists(dir) && !string.IsNullOrEmpty(fname))
						    return true;
					}
				}
				catch (Exception ex)
				{
					Log.Warn(this,"Error in FileValidConstraint",ex);
				}
			}
			return false;
		}
    }
}
