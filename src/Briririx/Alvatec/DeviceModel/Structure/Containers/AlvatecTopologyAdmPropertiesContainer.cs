/*
 * Exposes an ADM's tag and address as two writable data objects and moves them to and from a TEAdm
 * topology element. Store copies each value, together with its session-modified flag, into the
 * element, and Restore reads both back. A Store followed by a Restore therefore returns the same
 * values and flags. The address is held as a 32-bit enumeration value but kept in the element as a
 * byte.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.Shared.DataObjects;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.Infrastructure.DesignByContract;


namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Container for ADM properties.
    /// </summary>
    public class AlvatecTopologyAdmPropertiesContainer : DataObjectContainerBase, IAlvatecTopologyProperties
    {
        /// <summary>
        /// TagConstraint validates the tag against the topology tree and the selected item. The
        /// dependency ties the field's applicability to the selected item.
        /// </summary>
        [ConstantErrorHelp("Alvatec.Strings", "Topology.AdmTag.ErrorHelp", "0c252333-0d00-4985-8b4e-576963c2673d", "The length of ADM tag is limited to 32 characters.  Valid characters are A-Z, a-z, 0-9, _, -, (, ), $. Further the ADM tag must be unique within this Port.", "ADM tag error help")]
        [ConstantLabel("Alvatec.Strings", "Topology.AdmTag.Label", "caf9f1c8-3108-4e6b-bc08-13d04661f6f8", "Tag", "Session Parameter")]
        [ConstantHelp("Alvatec.Strings", "Topology.AdmTag.Help", "d9350cbf-9624-4d3b-bff2-e4838f6da59e", "Tag", "Session Parameter")]
        [Constraint(typeof(TagConstraint), new string[] { "^.Topology.Tree", "^.Topology.SelectedItem" })]
        [DAWritable]
        [Dependency(typeof(ApplicableIfSelectedItemIsAdm), new string[] { "^.Topology.SelectedItem" })]
        public StringDataObject Tag;

        /// <summary>
        /// The address is picked from AdmAddressEnumList and starts at enumeration value 1. Its
        /// constraint and dependency read the same topology paths as Tag.
        /// </summary>
        [ConstantEnumerationListProvider(typeof(AdmAddressEnumList))]
        [ConstantLabel("Alvatec.Strings", "Topology.AdmAddress.Lable", "2fd40bc1-caee-4c71-980e-5fb6a7e68edb", "Address", "Session Parameter")]
        [ConstantHelp("Alvatec.Strings", "Topology.AdmAddress.Help", "a2121de7-16e8-4cc2-8077-0e25081eb103", "Address", "Session Parameter")]
        [ConstantEnumerationDefault(1)]
        [DAWritable]
        [Constraint(typeof(AdmAddressConstraint), new string[] { "^.Topology.Tree", "^.Topology.SelectedItem" })]
        [Dependency(typeof(ApplicableIfSelectedItemIsAdm), new string[] { "^.Topology.SelectedItem" })]
        [ConstantErrorHelp("Alvatec.Strings", "Topology.AdmAddress.ErrorHelp", "abc98547-94dc-4a2b-838d-4046de0ab862", "The ADM address must be unique. ", "Adm address error help")]
        public NonExtendableEnumerationDataObject Address;

		///<summary>
		///Save the properties.
		///</summary>
		///<param name="te">Save the properties in this element.</param>
        public void Store(Briririx.DataTypes.ALVATECTopology.TopologyElement te)
        {
            // Only a TEAdm passes this contract check, so any other element type fails before a
            // field is touched.
            DbC.Require(this, te is TEAdm, "Invalid TopologyElement type.");
            TEAdm adm = te as TEAdm;
            adm.Tag = Tag.Value;
            adm.TagFlags = adm.StoreSessionModifiedFlag(Tag.IsSessionModified);
            // Convert.ToByte throws OverflowException for values outside 0 to 255, such as 300. A
            // value of 5 is stored as byte 5.
            adm.Address = Convert.ToByte(((I32DataObject)Address).Value);
            adm.AddressFlags = te.StoreSessionModifiedFlag(Address.IsSessionModified);
        }

        public void Restore(Briririx.DataTypes.ALVATECTopology.TopologyElement te)
        {
            DbC.Require(this, te is TEAdm, "Invalid TopologyElement type.");
            TEAdm adm = te as TEAdm;
            Tag.Value = adm.Tag;
            // The element's own helper decodes the flag, mirroring the encoding done in Store.
            Tag.IsSessionModified = adm.RestoreSessionModifiedFlag(adm.TagFlags);
            ((I32DataObject)Address).Value = Convert.ToInt32(adm.Address);
            Address.IsSessionModified = adm.RestoreSessionModifiedFlag(adm.AddressFlags);
        }
    }
}
