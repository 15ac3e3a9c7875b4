/*
 * Rules that fill a writable string data object with one piece of device information, looked up
 * from a node's DEV_ID string. The abstract base stores which piece to read, as chosen by each
 * subclass constructor. On every calculation it passes that choice and the id to the
 * FFDeviceReader instance's getDevType. The three subclasses differ only in the piece requested:
 * Manfacturer, Function or Type.
 */
using BrinoLin.Infrastructure;
using PrireLin.Frameworks;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public abstract class NodeFieldDeviceTypeRuleBase : ArgumentListeningDependencyBase
    {
        #region private variables
        /// <summary>
        /// Fixed at construction; selects which field getDevType returns for the device id.
        /// </summary>
        private readonly Services.CommonLibrary.FFDeviceReader.enumFFDeviceInformation _deviceInformation;
        #endregion private variables

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
		protected NodeFieldDeviceTypeRuleBase(Services.CommonLibrary.FFDeviceReader.enumFFDeviceInformation deviceInformation)
		{
            _deviceInformation = deviceInformation;
		}
		#endregion constructors

        #region functions
		/// <summary>
		/// Requires exactly one argument, the device id string, and a writable string destination.
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "NodeFieldDeviceTypeRule requires exactly one argument - Node DEV_ID");
			DbC.Require(this, Arguments[0] is StringDataObject, "argument shall be from type StringDataObject");
			DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
			DbC.Require(this, DataObject is StringDataObject, "Destination data object must from type StringDataObject");
		}

		/// <summary>
		/// Needs to be overriden in order to calculate things in a dependency.
		/// </summary>
		/// <param name="sender">the data container of the event, which triggered the calculation</param>
		public override void Calculate(object sender)
		{
			StringDataObject deviceIdDataObject = Arguments[0] as StringDataObject; // node dev_id
			StringDataObject manufacturerNameDataObject = DataObject as StringDataObject; // NODE_FFDEVICE_DESIGN.MD.STRING_VALUE

			// The destination is overwritten on every calculation. The local variable's name
			// mentions the manufacturer, but the value returned depends on _deviceInformation.
			manufacturerNameDataObject.Value = Services.CommonLibrary.FFDeviceReader.GetInstance().getDevType(deviceIdDataObject.Value, _deviceInformation);
		}
        #endregion functions
    }

	public class NodeFieldDeviceManufacturerRule : NodeFieldDeviceTypeRuleBase
	{
		public NodeFieldDeviceManufacturerRule() : base(Services.CommonLibrary.FFDeviceReader.enumFFDeviceInformation.Manfacturer)
		{
		}
	}

	public class NodeFieldDeviceFunctionRule : NodeFieldDeviceTypeRuleBase
	{
		public NodeFieldDeviceFunctionRule() : base(Services.CommonLibrary.FFDeviceReader.enumFFDeviceInformation.Function)
	{
	}
	}

	public class NodeFieldDeviceTypeRule : NodeFieldDeviceTypeRuleBase
	{
		public NodeFieldDeviceTypeRule() : base(Services.CommonLibrary.FFDeviceReader.enumFFDeviceInformation.Type)
	{
	}
	}
}
