using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	/// <summary>
	/// Turns a U8 device address argument into a boolean target. Address 0 writes false together
	/// with the Invalid flag argument and Valid as the second flag argument. Any other address
	/// writes true with None and the combined Invalid and Valid mask.
	/// </summary>
	public class DeviceAddressIsNotZero : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			// Calculate reads only Arguments[0], so exactly one argument is accepted.
			DbC.Require(this, this.Arguments.Length == 1, "DeviceAddressIsNotZero requires one arguments: DEVICE_ADDRESS");
			DbC.Require(this, this.DataObject is BooleanDataObject, "Destination must be from type BooleanDataObject");
			DbC.Require(this, this.Arguments[0] is U8DataObject, "Argument[0] must be from type U8DataObject");
		}

		public override void Calculate(object sender)
		{
			U8DataObject deviceAddress = this.Arguments[0] as U8DataObject;
			// Example: address 0 gives false, while addresses 1 to 255 all give true.
			if(deviceAddress.Value == 0)
				(this.DataObject as BooleanDataObject).SetVariantValueAndFlags(new BooleanValue(false), EDataObjectFlags.Invalid, EDataObjectFlags.Valid);
			else
                (this.DataObject as BooleanDataObject).SetVariantValueAndFlags(new BooleanValue(true), EDataObjectFlags.None, EDataObjectFlags.Invalid | EDataObjectFlags.Valid);
		}
	}
}
