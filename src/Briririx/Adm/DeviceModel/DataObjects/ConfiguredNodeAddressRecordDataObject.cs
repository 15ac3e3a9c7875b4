/*
 * Packs a node's one-byte address and its configured flag into one 16-bit device register value,
 * and splits such a value back into the two data objects. The address fills the low byte and the
 * flag is bit 8 (0x0100); on read any other high-byte bits are ignored, and on write they are sent
 * as zero.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure;
using PrireLin.Infrastructure.Exceptions;
using PrireLin.Infrastructure.Helper;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	/// <summary>
	/// Node address configuration data object.
	/// </summary>
	public class ConfiguredNodeAddressRecordDataObject : SimpleRecordDataObjectBase
	{
		#region consts

		/// <summary>
		/// Bit indicating if node is configured (yes/no).
		/// </summary>
		private const ushort _configuredBitInCNodeAddressRegister = 0x0100;

		#endregion consts

		/// <summary>
		/// False whenever no node with this address is present in device.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "NodeConfigured.Label", "8817706a-e3de-41e9-9d4c-f5c1ced6ab01", "Node configured", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "NodeConfigured.Help", "afe87036-eab2-44f3-86e1-42a6b5dc0e16", "Node configured", "Device Model Parameter")]
		[Persistent]
		[NoConstraints]
		[DAWritable]
		public BooleanDataObject CONFIGURED;

		/// <summary>
		/// NodeAddressMaxCalcDependency computes the maximum from $.Management.C_FIELDBUS_TYPE, and
		/// duplicates are checked against ConfiguredNodeAddressListInternal three levels up. The
		/// min/max check runs only once the value has been modified.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "ConfiguredNodeAddress.Label", "7c2101f6-a701-4042-94a2-3ae8a5ce913b", "Node Address", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "ConfiguredNodeAddress.Help", "e8540207-07c3-4b91-a234-4dde5db4583d", "Node Address", "Device Model Parameter")]
		[NodeItemApplicable("^.^.IsListEntryValid")]
		[AttributeDependency("Max", typeof(NodeAddressMaxCalcDependency), "$.Management.C_FIELDBUS_TYPE")]
		[Constraint(typeof(NodeAddressDuplicateConstraint), "^.^.^.ConfiguredNodeAddressListInternal")]
		[Constraint(typeof(MinMaxConstraintIfModified), Usage = EConstraintDependencyUsage.WhenModified)]
		[Persistent]
		[DAWritable]
		public U8DataObject ADDRESS;

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				// Example: ADDRESS 0x11 (17) with CONFIGURED true gives 0x0111; with CONFIGURED
				// false it gives 0x0011.
				return new U16Value((ushort)(ADDRESS.Value | (CONFIGURED.Value ? _configuredBitInCNodeAddressRegister : 0)));
			}

			set
			{
				// The incoming value must be a U16Value; any other CoDIAValue type makes this cast
				// throw InvalidCastException.
				ushort u16Value = ((U16Value)value).Value;
				ADDRESS.DeviceValue = new U8Value(BitShifter.LoByte(u16Value));
				// Only bit 8 decides the flag, so 0x0111 gives address 0x11 and configured true,
				// while 0x0211 gives address 0x11 and configured false.
				CONFIGURED.DeviceValue = new BooleanValue((u16Value & _configuredBitInCNodeAddressRegister) != 0x00);
			}
		}
	}
}
