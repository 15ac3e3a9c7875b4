/*
 * Moves the editable properties of one selected topology port between this container's data
 * objects and a TEPort element. Store copies the tag, the port type and the one address matching
 * that type into the element, each paired with a flag made from its session-modified state.
 * Restore does the reverse after resetting the serial address and URL. Attributes bind each field
 * to the topology tree and selected item: Dependency attributes make a field applicable only for
 * matching port kinds, and Constraint attributes validate it.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;
using Briririx.Shared.DataObjects.RulesAndDependencies;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	/// <summary>
	/// Summary description for AlvatecTopologyPortPropertiesContainer.
	/// </summary>
	public class AlvatecTopologyPortPropertiesContainer : DataObjectContainerBase, IAlvatecTopologyProperties
	{
		#region Properties
		
		/// <summary>
		/// Port type as an enumeration value, default 0x2. It is applicable whenever the selected
		/// item is a port and is checked by PortTypeConstraint against the tree and the selection.
		/// The address fields depend on it, and Store and Restore both branch on it.
		/// </summary>
		[ConstantHelp("Alvatec.Strings", "Topology.PortAddressType.Help", "abfdbdfd-d693-467d-b59f-5ba65cc18d16", "Address Type", "Session Parameter")]
		[ConstantLabel("Alvatec.Strings", "Topology.PortAddressType.Label", "479fccbf-fc8c-4124-98c7-a21d0d0f70b9", "Address Type", "Session Parameter")]
		[ConstantEnumerationListProvider (typeof(Briririx.Shared.DataObjects.PortAddressTypeEnumeration))]
		[ConstantErrorHelp("Alvatec.Strings", "Topology.PortAddressType.ErrorHelp", "0665bd1e-0908-4b35-84da-13aa0c2818c1", "Port type is not allowed. Only 32 ADMs per Serial Port and 64 ADMs per Diagnostic Gateway Port allowed.", "Session Parameter")]
		[Dependency(typeof(ApplicableIfSelectedItemIsPort), "^.Topology.SelectedItem")]
		[DAWritable]
		[ConstantEnumerationDefault (0x2)]
		[Constraint(typeof(PortTypeConstraint), "^.Topology.Tree", "^.Topology.SelectedItem")]
		public NonExtendableEnumerationDataObject AddressType;
		

		/// <summary>
		/// Serial port number, default 0x1, applicable only when AddressType marks the selected
		/// port as serial. PortAddressSerialConstraint checks it against the tree; its error help
		/// asks for a unique address.
		/// </summary>
		[Dependency(typeof(ApplicableIfSelectedItemIsPortSerial), "^.Topology.SelectedItem", "AddressType")]
		[ConstantHelp("Alvatec.Strings", "Topology.PortAddress.Help", "b11b40ba-5916-4fdf-9e03-04714004faeb", "Address", "Session Parameter")]
		[ConstantLabel("Alvatec.Strings", "Topology.PortAddress.Label", "285f1eb5-fc99-495d-a80f-db1bc6e42406", "Address", "Session Parameter")]
		[ConstantEnumerationListProvider (typeof(Briririx.Shared.DataObjects.PortEnumList))]
		[ConstantEnumerationDefault (0x1)]
		[ConstantErrorHelp("Alvatec.Strings", "Topology.PortAddress.ErrorHelp", "6d0a476f-865f-4db2-83de-35fb23388810", "The Port address must be unique. ", "Port address error help")]
		[Constraint(typeof(PortAddressSerialConstraint), "^.Topology.Tree", "^.Topology.SelectedItem", "AddressType")]
		[DAWritable]
		public NonExtendableEnumerationDataObject ComPortAddress;


		/// <summary>
		/// Gateway IP address text, applicable only for the diagnostic gateway port type; its error
		/// help covers a wrongly formatted address.
		/// </summary>
		[ConstantLabel("Alvatec.Strings", "Topology.DiagnosticGatewayIPAddress.Label", "89cedff8-e332-4ab3-951f-7da81bc16d9a", "IP-Address", "Session Parameter")]
		[ConstantHelp("Alvatec.Strings", "Topology.DiagnosticGatewayIPAddress.Help", "674a1286-c4e0-4f62-91f3-4397c8b1e85d", "IP Address for the ADM Diagnostic Gateway", "Session Parameter")]
		[ConstantErrorHelp("Alvatec.Strings", "Topology.DiagnosticGatewayIPAddress.ErrorHelp", "73f1109a-65f4-4b28-86be-57ad81c0e50c", "The IP Address for the Diagnostic Gateway has the wrong format. Please enter an IP address in the format: 255.255.255.255", "Session Parameter")]
		[Dependency(typeof(ApplicableIfSelectedItemIsPortDiagnosticGateway), "^.Topology.SelectedItem", "AddressType")]
		[Constraint(typeof(PortAddressGatewayConstraint), "^.Topology.Tree", "^.Topology.SelectedItem", "AddressType")]
		[DAWritable]
		public StringDataObject DiagnosticGatewayIpAddress;
		

		/// <summary>
		/// Address text for the AlvatecComm port type, following the same dependency and constraint
		/// pattern as the other address fields.
		/// </summary>
		[Dependency(typeof(ApplicableIfSelectedItemIsPortUrl), "^.Topology.SelectedItem", "AddressType")]
		[Constraint(typeof(PortAddressUrlConstraint), "^.Topology.Tree", "^.Topology.SelectedItem", "AddressType")]
		[ConstantHelp("Alvatec.Strings", "Topology.PortUrl.Help", "8d3e8545-c514-441c-9558-d64983a8c3c5", "Url", "Session Parameter")]
		[ConstantLabel("Alvatec.Strings", "Topology.PortUrl.Label", "a17d5605-0020-4181-b011-823305ed2848", "Url", "Session Parameter")]
		[DAWritable]
		public StringDataObject AlvatecCommUrl;


		[ConstantLabel("Alvatec.Strings", "Topology.PortTag.Label", "ddace72c-5682-4bcf-9e58-d8425dc3f9a4", "Tag", "Session Parameter")]
		[ConstantHelp("Alvatec.Strings", "Topology.PortTag.Help", "437ecb72-750a-4d42-9515-21ddd5f8fa39", "Tag", "Session Parameter")]
		[ConstantErrorHelp("Alvatec.Strings", "Topology.PortTag.ErrorHelp", "6fe3b105-b501-4f2c-83c7-bc52f1f8daf2", "The length of Port tag is limited to 32 characters.  Valid characters are A-Z, a-z, 0-9, _, -, (, ), $. Further the Port tag must be unique.", "Port tag error help")]
		[Dependency(typeof(ApplicableIfSelectedItemIsPort), "^.Topology.SelectedItem")]
		[Constraint(typeof(TagConstraint), "^.Topology.Tree", "^.Topology.SelectedItem")]
		[DAWritable]
		public StringDataObject Tag;

		#endregion

		#region Public methods

		public void Store(TopologyElement te)
		{
			// Only TEPort elements are accepted; the cast below relies on this check.
			DbC.Require(this, te is TEPort, "Invalid TopologyElement type.");
			TEPort p = te as TEPort;

			p.Tag = Tag.Value;

			// Each value is stored with a flag derived from its IsSessionModified state, which
			// Restore turns back into the same property through RestoreSessionModifiedFlag.
			p.TagFlags = p.StoreSessionModifiedFlag(Tag.IsSessionModified);


			p.Address.PortType = (PortAddress.EnumPortType) AddressType.Value;
			p.PortTypeFlags = p.StoreSessionModifiedFlag(AddressType.IsSessionModified);


			// Only the address field that matches the port type is written. The Invalid case, and
			// any value outside the listed types, leave p.Address.Address as it was; the type
			// itself is already stored above.
			switch(AddressType.Value)
			{
				case  (int)PortAddress.EnumPortType.Invalid:
					break;

				case (int)PortAddress.EnumPortType.DiagnosticGateway:

					p.Address.Address = DiagnosticGatewayIpAddress.Value;
					p.AddressFlags = p.StoreSessionModifiedFlag(DiagnosticGatewayIpAddress.IsSessionModified);

					break;

				case (int)PortAddress.EnumPortType.SerialPort:

					// The serial number is stored as its decimal string, for example 3 becomes
					// "3", which Restore parses back with Convert.ToInt32.
					p.Address.Address = ComPortAddress.Value.ToString();
					p.AddressFlags = p.StoreSessionModifiedFlag(ComPortAddress.IsSessionModified);

					break;

				case (int)PortAddress.EnumPortType.AlvatecComm:

					p.Address.Address = AlvatecCommUrl.Value;
					p.AddressFlags = p.StoreSessionModifiedFlag(AlvatecCommUrl.IsSessionModified);

					break;
			}
		}
		
		public void Restore(TopologyElement te)
		{
			DbC.Require(this, te is TEPort, "Invalid TopologyElement type.");

			TEPort p = te as TEPort;

			// Restoring needs a valid port type, because the address fields below are filled
			// according to it.
			DbC.Require(this, p.Address.PortType != PortAddress.EnumPortType.Invalid, "PortType should not be EnumPortType.Invalid");

			Tag.Value = p.Tag;
			Tag.IsSessionModified = p.RestoreSessionModifiedFlag(p.TagFlags);
			
			// The serial address and URL are first reset to their defaults with default flags, so
			// a port of another type does not keep values from the previous port. The gateway IP
			// address is not reset here.
			ComPortAddress.Value = 1;
			ComPortAddress.IsSessionModified = p.RestoreSessionModifiedFlag(TopologyElement.PropertyFlags.Default);

			AlvatecCommUrl.Value = string.Empty;
			AlvatecCommUrl.IsSessionModified = p.RestoreSessionModifiedFlag(TopologyElement.PropertyFlags.Default);

			AddressType.Value = (int) p.Address.PortType;
			AddressType.IsSessionModified = p.RestoreSessionModifiedFlag(p.PortTypeFlags);
			
			switch(p.Address.PortType)
			{
				case PortAddress.EnumPortType.Invalid :
					break;
				case PortAddress.EnumPortType.DiagnosticGateway :
					DiagnosticGatewayIpAddress.Value = p.Address.Address;
					DiagnosticGatewayIpAddress.IsSessionModified = p.RestoreSessionModifiedFlag(p.AddressFlags);
					break;
				case PortAddress.EnumPortType.SerialPort :
					// Parses the text written by Store; Convert.ToInt32 throws FormatException if
					// the stored address is not a number.
					ComPortAddress.Value = Convert.ToInt32(p.Address.Address);
					ComPortAddress.IsSessionModified = p.RestoreSessionModifiedFlag(p.AddressFlags);
					break;
				case PortAddress.EnumPortType.AlvatecComm :
					AlvatecCommUrl.Value = p.Address.Address;
					AlvatecCommUrl.IsSessionModified = p.RestoreSessionModifiedFlag(p.AddressFlags);
					break;
				default:
					break;
			}
		}

		#endregion

	}
}
