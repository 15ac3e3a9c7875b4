/*
 * Makes the owning data object writable only while an enumeration argument selects ExternalFile as
 * the snapshot location. Every other selection leaves it read-only.
 */
using System.ComponentModel;

using Briririx.Services.Application.SnapshotLocationService;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Alvatec.DeviceModel.Structure.Rules
{
	public class SnapshotLocationChangedRule: ArgumentListeningDependencyBase
	{

		public override void PerformDbCChecks()
		{
			DbC.Require (this, Arguments.Length == 1, "SnapshotLocationChangedRule requires exactly two arguments");
			DbC.Require (this, Arguments[0] is PrireLin.Frameworks.DataObjects.EnumerationDataObjectBase, "First Source objects shall be of type EnumerationDataObject");
		}

		public override void Calculate(object sender)
		{
			// Reads the selected index through VariantValue, which must hold an I32Value or the
			// cast throws.
			int selIndex = ((I32Value) Arguments[0].VariantValue).Value;

			// An index that matches no named member is handled by the default branch.
			switch((EnumSnapshotLocation)selIndex)
			{
				case EnumSnapshotLocation.ExternalFile:
				{
					DataObject.IsDAWritable = true;
					break;
				}
				case EnumSnapshotLocation.InternalDTM:
				{
					DataObject.IsDAWritable = false;
					break;
				}
				// Unknown values are treated like InternalDTM, so the object is writable only for
				// ExternalFile.
				default:
				{
					DataObject.IsDAWritable = false;
					break;
				}	
			}
		}	
	}
}
