/*
 * Switches the label and help text of a U16 data object between "Expected Field Device Count" and
 * "Maximum Field Device Count", depending on a boolean argument. PerformDbCChecks states the
 * argument and target types, and Calculate then casts to those types directly. Only the displayed
 * texts change, never the target's numeric value.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Adapts the Label of the FieldDeviceCount based on the Expected Flag.
	/// </summary>
	public class FieldDeviceCountLableRule : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// Performs the DbC checks (adding Db.Require, Db.Ensures)
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 1, "FieldDeviceCountLableRule requires exactly one argument");
			DbC.Require(this, this.Arguments[0] is BooleanDataObject, "Argument[0] shall be from type BooleanDataObject");
			DbC.Require(this, this.DataObject is U16DataObject, "Target shall be from type U16DataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writable");
		}

		/// <summary>
		/// Calculates and sets the new value of the target property
		/// </summary>
		public override void Calculate(object sender)
		{
			// get operands
			BooleanDataObject expectedFlag = (BooleanDataObject)Arguments[0];
			// These hard casts rely on the contract checks having passed; a wrong argument or
			// target type throws InvalidCastException here.
			U16DataObject target = (U16DataObject)this.DataObject;

			// True selects the expected-count wording, false the maximum-count wording.
			if(expectedFlag.Value)
			{
				// Each branch sets both Label and Help, so the two texts always describe the same
				// mode.
				target.Label = new LocalizedStringValue("Briririx.Adm.DeviceModel", "TopologyContainer.ExpectedFieldDeviceCount.Label", "f19a8d1d-a847-403b-a2ef-f87f4726207f", "Expected Field Device Count", "Online Label");
				target.Help = new LocalizedStringValue("Briririx.Adm.DeviceModel", "TopologyContainer.ExpectedFieldDeviceCount.Help", "281ce708-2724-47d9-b84c-e6d228d047f7", "Expected Field Device Count", "Online Helptext");
			}
			else
			{
				target.Label = new LocalizedStringValue("Briririx.Adm.DeviceModel", "TopologyContainer.MaximumFieldDeviceCount.Label", "d518c2aa-90d1-47fa-9643-37dfff123639", "Maximum Field Device Count", "Online Label");
				target.Help = new LocalizedStringValue("Briririx.Adm.DeviceModel", "TopologyContainer.MaximumFieldDeviceCount.Help", "90affdc8-4382-43c7-aa71-1823ddb80728", "Maximum Field Device Count", "Online Helptext");
			}	
		}
	}
}
