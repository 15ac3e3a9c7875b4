namespace Briririx.Adm.DeviceModel.Container.Commissioning {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Data;
    using PrireLin.Services;
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    
    
    /// <summary>
    ///A container with one instance and parameters to configure or parameterize a node in its Commissioning.
    ///
    ///<para>Derives from:</para>
    ///PrireLin.Frameworks.DataObjects.DataObjectContainerBase
    /// </summary>
    [SessionOnlyContainer()]
    public class CommissioningNodeBaseContainer : DataObjectContainerBase {
        
        /// <summary>
        ///A UInt8 dataobject for the node address. 
        /// Before reading or writing the dataobject from or to the device, you need to 
        /// use the tool for address commissioning to get a n<->ADM association.
        ///
        ///</summary>
        [IsNotApplicable()]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.NodeAddress.Help", "eeac7ae4-86c1-4daa-9349-8a950d337114", "Node Address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.NodeAddress.Label", "61ab59d2-89d4-4a32-a12c-ed27039a8596", "Address", "Device Model Parameter")]
        [NoConstraints()]
        public U8DataObject Address;
        
        /// <summary>
        ///A dataobject for adjusting and getting the node tag.
        ///
        ///</summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.NodeTag.Label", "adaab96d-22db-4b4d-b25a-e30752899ff2", "Tag", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.NodeTag.Help", "cd644756-c11b-4965-a9fb-b5551e65d016", "Node Tag", "Device Model Parameter")]
        [DAWritable()]
        [ Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.OnApply)]
        [ConstantStringValidationRegex(".*", 0, 32)]
        public StringDataObject DeviceTag;
        
        /// <summary>
        ///A dataobject for adjusting and getting the node device ID.
        ///
        ///</summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.NodeDeviceId.Label", "2621ca02-07ae-452b-9136-1fb85c6a73b0", "Device ID", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.NodeDeviceId.Help", "846ca011-41ce-4754-8041-9572617bcf84", "Node Device ID", "Device Model Parameter")]
        [DAWritable()]
        [FireEventOnEveryWriteAccess()]
        [NoConstraints()]
        public StringDataObject DeviceId;
        
        /// <summary>
        ///A string dataobject for diverse ADM related calculations.
        /// </summary>
        [NoConstraints()]
        public StringDataObject DeviceIdInternal;
        
        /// <summary>
        ///A dataobject for adjusting and getting the node device type.
        ///
        ///</summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.NodeDeviceType.Label", "531839b1-1a10-44e9-ae74-24ee6fec2a1a", "Device Type", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.NodeDeviceType.Help", "f6a371a0-e788-451b-ab8d-e06bf070beea", "Node Device Type", "Device Model Parameter")]
        [ Dependency(typeof(ExtendedNodeFieldDeviceTypeRule), @"DeviceId", @"$.Management.C_FIELDBUS_TYPE")]
        [NoConstraints()]
        public StringDataObject DeviceType;
        
        /// <summary>
        ///A bool dataobject that indicates whether or not the node is the Link Active Scheduler.
        /// Note that the GUI does not use a bool button, but a push button and an image instead.
        ///
        ///</summary>
        [NoConstraints()]
        [ConstantBooleanDefault(false)]
        [ConstantTrueImage("Briririx.Adm.DeviceStatus.Images", "DeviceStatus.IsLinkActiveScheduler", "45913f4a-fdca-49a6-9235-f3b47a9709b1")]
        public BooleanDataObject IsLAS;
        
        /// <summary>
        /// The constructor has no body. The parameters are declared only as attributed public
        /// fields. Address is marked not applicable, so it needs an address association before
        /// device access. DeviceTag is limited to 0 to 32 characters, and that is checked on apply.
        /// DeviceId fires an event on every write. DeviceType depends on DeviceId and the fieldbus
        /// type. IsLAS defaults to false.
        /// </summary>
        public CommissioningNodeBaseContainer() {
        }
    }
}
