using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// This container stores the offline configuration of a field device.
    /// </summary>
    public class FieldDeviceOfflineContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Container for the alarm settings of the Errors event.
        /// </summary>
        public FieldDeviceCouplerErrorContainer CouplerError;

        /// <summary>
        /// Container for the signal level values.
        /// </summary>
        public FieldDeviceSignalLevelContainer SignalLevel;

        /// <summary>
        /// Configured or not.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject Configured;

        /// <summary>
        /// The device address.
        /// </summary>
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldDevice.SetAddress", "197166e9-b197-40cd-aef4-e47045fd016d", "Device Address", "Label Nodes Device Set Address")]
        [IsNotApplicable]
        [Constraint(typeof(MinMaxConstraintIfModified), Usage = EConstraintDependencyUsage.Combobox)]
        [ApplicableIfArgumentsAndParametersEqual("Configured", true)]
        [DAWritable]
        [DynamicU8Max((byte)255)]
        public U8DataObject DeviceSetAddress;

        /// <summary>
        /// The device tag.
        /// </summary>
        [ConstantStringValidationRegex(".*", 0, 32)]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldDevice.Tag", "93c0938b-ac06-4b3a-92c4-62191ca87d2b", "Device Tag", "Label Nodes Device Tag")]
        [Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.Combobox)]
        [DAWritable]
        public StringDataObject DeviceTag;

        /// <summary>
        /// The device id.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldDevice.DeviceId", "a4233202-ab3d-4a78-9d05-86e6ebed5ac8", "Device Id", "Label Nodes Device Id (string)")]
        [Dependency(typeof(ExtendedNodeFieldDeviceIdRule), "DeviceIdInternal", "$.Management.C_FIELDBUS_TYPE")]
        [IsNotApplicable]
        public StringDataObject DeviceId;

        /// <summary>
        /// The device type.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldDevice.DeviceType", "28b60d6b-c596-4523-a28b-eed198d90eba", "Device Type", "Label Nodes Device Type (string)")]
        [IsNotApplicable]
        [Dependency(typeof(ExtendedNodeFieldDeviceTypeRule), "DeviceIdInternal", "$.Management.C_FIELDBUS_TYPE")]
        public StringDataObject DeviceType;

        /// <summary>
        /// Gets or sets the device id internal.
        /// </summary>
        /// <value>The device id internal.</value>
        [NoConstraints]
        public StringDataObject DeviceIdInternal;

        /// <summary>
        /// Indicates whether a field device was downloaded twice.
        /// </summary>
        [NoConstraints]
        [Constraint(typeof(ContraintSatisfiedIfFalse))]
        [SessionOnlyDataObject]
        public BooleanDataObject Duplicated;

        /// <summary>
        /// Applies the writability of certain parameters.
        /// </summary>
        /// <param name="commissioningType">The commissioning type.</param>
        /// <param name="fieldbusType">field bus type.</param>
        public void SetDAWritable(CommissioningTypeEnum commissioningType, FieldbusTypeEnum fieldbusType)
        {
            // Gather parameters that are writable if we are in a specific mode
            bool writableInModeCni = (commissioningType == CommissioningTypeEnum.CNI);
            // FDH1FIXTURE and CNI are mutually exclusive values of one enum, so at most one of the
            // two mode flags is true.
            bool writableInModeFdh1Fixture = (commissioningType == CommissioningTypeEnum.FDH1FIXTURE);
            bool writableInFF = (fieldbusType == FieldbusTypeEnum.FF);

            // Set address to be writeable unless commissioning was done in FDH1FIXTURE mode,
            // encoded FDH1FIXTURE adresses need to remain intact.
            DeviceSetAddress.IsDAWritable = !writableInModeFdh1Fixture;
            // DeviceId is applicable only for FDH1FIXTURE commissioning on an FF bus; every other
            // combination hides it.
            DeviceId.IsApplicable = writableInModeFdh1Fixture ? writableInFF : false;

            // Set device type to be applicable when commissioning was done in fdh1fixture mode
            DeviceType.IsApplicable = writableInModeFdh1Fixture;
            // Set CouplerError to writable
            CouplerError.MaintenanceRequired.IsDAWritable = writableInModeCni;
            // Coupler alarm flags are editable only in CNI mode; in any other mode they stay as
            // loaded.
            CouplerError.OutOfSpecification.IsDAWritable = writableInModeCni;

            // Set SignalLevel to writable
            SignalLevel.WarningHighEnabled.IsDAWritable = writableInModeCni;
            SignalLevel.WarningHighLimit.IsDAWritable = writableInModeCni;
            SignalLevel.WarningLowEnabled.IsDAWritable = writableInModeCni;
            // Warning limits and their enable flags share the CNI-only rule, so a limit is never
            // editable while its enable flag is locked, or the reverse.
            SignalLevel.WarningLowLimit.IsDAWritable = writableInModeCni;

            // Set alarm values of signal level to writeable
            SignalLevel.AlarmHighEnabled.IsDAWritable = writableInModeCni;
            // Only the alarm enable flags are switched here; AlarmLowLimit and AlarmHighLimit keep
            // whatever writability their own types give them.
            SignalLevel.AlarmLowEnabled.IsDAWritable = writableInModeCni;
        }

        /// <summary>
        /// Sets the limits from the C-Tree.
        /// </summary>
        /// <param name="fd">The fieldevice.</param>
        public void SetLimits(CTCommissionedLimitsFielddevice fd)
        {
            // Throws through the design-by-contract helper when fd is null, before any field is
            // touched, so a failed call leaves the container unchanged.
            DbC.RequireParameterNotNull(this, fd);

            // Take over parameters
            this.Configured.Value = true;
            // Loading limits always marks the device as configured, which makes DeviceSetAddress
            // applicable through its ApplicableIfArgumentsAndParametersEqual attribute.
            this.DeviceSetAddress.Value = fd.Address;
            // A null tag is normalised to an empty string so the tag data object never holds null.
            this.DeviceTag.Value = (!string.IsNullOrEmpty(fd.Tag) ? fd.Tag : string.Empty);
            // Same null-to-empty rule for the internal device id, which DeviceId and DeviceType
            // derive from through their dependency rules.
            this.DeviceIdInternal.Value = (!string.IsNullOrEmpty(fd.DeviceId) ? fd.DeviceId : string.Empty);

            // Signal level
            this.SignalLevel.AlarmLowEnabled.Value = fd.C_NODE_SIGNAL_LEVEL.OutOfSpecLoEnabled;
            // The out-of-spec limits themselves are not copied; only their enable flags come from
            // the C-tree.
            this.SignalLevel.AlarmHighEnabled.Value = fd.C_NODE_SIGNAL_LEVEL.OutOfSpecHiEnabled;

            this.SignalLevel.WarningLowLimit.Value = fd.C_NODE_SIGNAL_LEVEL.MaintenanceLo;
            this.SignalLevel.WarningLowEnabled.Value = fd.C_NODE_SIGNAL_LEVEL.MaintenanceLoEnabled;

            this.SignalLevel.WarningHighLimit.Value = fd.C_NODE_SIGNAL_LEVEL.MaintenanceHi;
            this.SignalLevel.WarningHighEnabled.Value = fd.C_NODE_SIGNAL_LEVEL.MaintenanceHiEnabled;

            // Coupler Error
            this.CouplerError.MaintenanceRequired.Value = fd.CouplerMREnabled;
            this.CouplerError.OutOfSpecification.Value = fd.CouplerOOSEnabled;
        }

        /// <summary>
        /// Resets the node to factory default.
        /// </summary>
        public void Reset()
        {
            // mark the constraints of the address field as satisfied
            this.DeviceSetAddress.AreConstraintsSatisfied = true;

            // Reset marks the address constraints satisfied first, then restores defaults across
            // the whole subtree, including CouplerError and SignalLevel.
            SetDefaultVisitor dataTreeVisitor = new SetDefaultVisitor();
            this.Treenode.VisitHierarchy(dataTreeVisitor);
        }
    }
}
