using BrinoLin.Infrastructure;
using PrireLin.Frameworks;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Services.Snapshot;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Base for rules that look up device data from a device id and a fieldbus type; subclasses
	/// supply Calculate.
	/// </summary>
	public abstract class ExtendedNodeFieldDeviceTypeRuleBase : ArgumentListeningDependencyBase
	{
		protected ExtendedNodeFieldDeviceTypeRuleBase()
		{
		}
		#region functions
		public override void PerformDbCChecks()
		{
			// Argument order is fixed: index 0 is the string key and index 1 the fieldbus type, as
			// both Calculate overrides cast them by position.
			DbC.Require(this, Arguments.Length == 2, "NodeFieldDeviceTypeRule requires exactly two arguments - DeviceId and FieldbusType");
			DbC.Require(this, Arguments[0] is StringDataObject, "argument shall be from type StringDataObject");

			DbC.Require(this, Arguments[1] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>, "argument shall be from type FieldbusTypeDataObject");
			
			DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
			DbC.Require(this, DataObject is StringDataObject, "Destination data object must from type StringDataObject");
		}
		#endregion functions
	}

	/// <summary>
	/// Use this rule to provide the device ID given its device revision
	/// </summary>
	public class ExtendedNodeFieldDeviceIdRule : ExtendedNodeFieldDeviceTypeRuleBase
	{	
		/// <summary>
		/// Needs to be overriden in order to calculate things in a dependency.
		/// </summary>
		/// <param name="sender">the data container of the event, which triggered the calculation</param>
		public override void Calculate(object sender)
		{
			StringDataObject deviceFormerRevisionDataObject = Arguments[0] as StringDataObject; // node device revision
			GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> bustypeDataObject = Arguments[1] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;
			StringDataObject outputDataObject = DataObject as StringDataObject; // MD.STRING_VALUE
			
			// Maps the device revision string and bus type to a device id through DeviceDbHelper.
			outputDataObject.Value = DeviceDbHelper.GetDeviceId(deviceFormerRevisionDataObject.Value, bustypeDataObject.Value);
		}
	}

    public class ExtendedNodeFieldDeviceTypeRule : ExtendedNodeFieldDeviceTypeRuleBase
	{
		/// <summary>
		/// Needs to be overriden in order to calculate things in a dependency.
		/// </summary>
		/// <param name="sender">the data container of the event, which triggered the calculation</param>
		public override void Calculate(object sender)
		{
			StringDataObject deviceIdDataObject = Arguments[0] as StringDataObject; // node dev_id
			GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> bustypeDataObject = Arguments[1] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;
			StringDataObject nodeNameDataObject = DataObject as StringDataObject; // NODE_FFDEVICE_DESIGN.MD.STRING_VALUE
			
			// Same lookup as the id rule but returns the device type name for the given id and bus
			// type.
			nodeNameDataObject.Value = DeviceDbHelper.GetType(deviceIdDataObject.Value, bustypeDataObject.Value);
		}
	}
}
