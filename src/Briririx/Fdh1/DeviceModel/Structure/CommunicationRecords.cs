/*
 * Packs the Profibus PA and Foundation Fieldbus master settings into a single 16-bit record value
 * and unpacks them again, with each record exposing editable fields through the RecordDeviceValue
 * property. The PA record keeps the master address in bits 0-6 and the retry count in bits 7-9.
 * The FF record keeps two flags in bits 0 and 1 and the auto address start in bits 8-15. On each
 * record the getter builds a U16Value from the fields, and the setter splits an incoming U16Value
 * back into them by masking and shifting.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// A data object that represents the record parameter.
    /// </summary>
    public class PACommunicationConfigRecordDataObject : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// Bit 0-6.
        /// </summary>
        protected const ushort MASTER_ADDRESS_START = 0;

        /// <summary>
        /// Bit 0-6 mask: 0x007F = 0x0000000001111111.
        /// </summary>
        protected const ushort MASTER_ADDRESS_MASK = 0x007F;

        /// <summary>
        /// Bit 7-9.
        /// </summary>
        protected const ushort RETRIES_START = 7;

        /// <summary>
        /// Bit 7-9 mask: 0x0380 = 0x0000001110000000.
        /// </summary>
        protected const ushort RETRIES_MASK = 0x0380;



        /// <summary>
        /// Initializes a new instance of the <see cref="PACommunicationConfigRecordDataObject"/> class.
        /// </summary>
        public PACommunicationConfigRecordDataObject()
        {
        }

        /// <summary>
        /// Occupies bits 0-6 of the record word; the 0-125 range fits within the 7-bit field that
        /// MASTER_ADDRESS_MASK extracts.
        /// </summary>
        [ConstantU8Min(0)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.Combobox)]
        [DAWritable]
        [ConstantU8Max(125)]
        [ApplicableIfArgumentsAndParametersEqual("$.Information.C_FIELDBUS_TYPE", (int)DataTypes.FieldbusTypeEnum.PA, Usage = EConstraintDependencyUsage.Combobox)]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "PACommunicationConfig.MasterAddress.Help", "5fdbdd5b-93cc-43df-88d9-f6e82fb9cacf", "Master address", "Device Model Parameter")]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "PACommunicationConfig.MasterAddress.Label", "18071911-1df5-4758-96d5-e966382c41e9", "Master address", "Device Model Parameter")]
        public U8DataObject MasterAddress;

        /// <summary>
        /// Gets or sets the retries.
        /// </summary>
        /// <value>The retries.</value>
        [ConstantU8Min(0)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.Combobox)]
        [ConstantU8Max(7)]
        [ApplicableIfArgumentsAndParametersEqual("$.Information.C_FIELDBUS_TYPE", (int)DataTypes.FieldbusTypeEnum.PA, Usage = EConstraintDependencyUsage.Combobox)]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "PACommunicationConfig.Retries.Help", "1a2b4e77-fe6c-4477-8193-4847df12e48f", "Retries", "Device Model Parameter")]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "PA.Retries.Label", "4a45b0b7-398b-44c7-8ad1-16a50bcea60a", "Retries", "Device Model Parameter")]
        [DAWritable]
        public U8DataObject Retries;

        /// <summary>
        /// Gets or sets the record parameter default value.
        /// </summary>
        /// <value>Record parameter configuration.</value>
        public override CoDIAValue RecordDeviceValue
        {
            // Produces the device word from the current field values; bits 10-15 are always zero.
            get 
            {
                // The address goes in unshifted as bits 0-6; at most 125, it stays below bit 7.
                ushort value = this.MasterAddress.Value;
                // Example: address 2 and retries 3 give 2 | (3 << 7) = 2 | 384 = 386 (0x0182).
                // With retries capped at 7, the shifted value stays within bits 7-9 and cannot
                // overlap the address.
                value |= (ushort)(this.Retries.Value << RETRIES_START);
                return new U16Value(value);
            }

            // Reverses the getter, and only bits 0-9 of the incoming word are read.
            set 
            {
                // Any CoDIAValue that is not a U16Value makes this cast throw
                // InvalidCastException.
                ushort val = ((U16Value)value).Value;
                // Example: 0x0182 & 0x007F = 2.
                this.MasterAddress.Value = (byte)(val & MASTER_ADDRESS_MASK);
                // Example: (0x0182 & 0x0380) = 0x0180, shifted right by 7 gives 3.
                this.Retries.Value = (byte)((val & RETRIES_MASK) >> RETRIES_START);
            }
        }
    }

    /// <summary>
    /// A data object that represents the record parameter.
    /// </summary>
    public class FFCommunicationConfigRecordDataObject : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// Bit 0.
        /// </summary>
        protected const ushort CHANGE_DEFAULT_ADDRESS = 0x0001;

        /// <summary>
        /// Bit 1.
        /// </summary>
        protected const ushort RESET_CHANGED_AUTO_ADDRESS_ON_DISABLE = 0x0002;

        /// <summary>
        /// Bit 8-15.
        /// </summary>
        protected const ushort AUTO_ADDRESS_START = 0x0008;

        /// <summary>
        /// Bit 8-15 mask: 0xFF00 = 0x1111111100000000.
        /// </summary>
        protected const ushort AUTO_ADDRESS_START_MASK = 0xFF00;

        /// <summary>
        /// anybus only
        /// </summary>
        [ConstantU8Default(32)]
        [ConstantU8Min(16)]
        [ApplicableIfArgumentsAndParametersEqual("$.Information.C_FIELDBUS_TYPE", (int)DataTypes.FieldbusTypeEnum.FF, Usage = EConstraintDependencyUsage.Combobox)]
        [DAWritable]
        [ConstantU8Max(247)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.Combobox)]
        [ConstantHelp("Briririx.Fdh1.DeviceModel.Strings", "FFCommunicationConfig.AutoAddressStart.Help", "db9c0f76-83b9-46e4-961b-0f8e62bacf8b", "Auto address start", "Device Model Parameter")]
        [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FFCommunicationConfig.AutoAddressStart.Label", "4729cafa-1c89-481e-9277-230e0a218fb3", "Auto address start", "Device Model Parameter")]
        public U8DataObject AutoAddressStart;

        /// <summary>
        /// Initializes a new instance of the <see cref="FFCommunicationConfigRecordDataObject"/> class.
        /// </summary>
        public FFCommunicationConfigRecordDataObject()
        {
        }

        /// <summary>
        /// anybus only
        /// </summary>
        [DAWritableIfArgumentsAndParametersEqual("$.Information.InternalMasterEnabled", true, Usage = EConstraintDependencyUsage.Combobox)]
        [DAWritable]
        [ApplicableIfArgumentsAndParametersEqual("$.Information.C_FIELDBUS_TYPE", (int)DataTypes.FieldbusTypeEnum.FF, Usage = EConstraintDependencyUsage.Combobox)]
        [NoConstraints]
        public BooleanDataObject ChangeDefaultAddresses;

        /// <summary>
        /// anybus only
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [ApplicableIfArgumentsAndParametersEqual("$.Information.C_FIELDBUS_TYPE", (int)DataTypes.FieldbusTypeEnum.FF, Usage = EConstraintDependencyUsage.Combobox)]
        public BooleanDataObject ResetChangedAutoAddressOnDisable;

        /// <summary>
        /// Gets or sets the record parameter default value.
        /// </summary>
        /// <value>Record parameter configuration.</value>
        public override CoDIAValue RecordDeviceValue
        {
            // Produces the device word with the flags in bits 0-1, the auto address start in bits
            // 8-15, and bits 2-7 zero.
            get
            {
                // Each flag contributes its single bit only when it is true.
                ushort value = ChangeDefaultAddresses.Value ? CHANGE_DEFAULT_ADDRESS : (ushort)0;
                value |= ResetChangedAutoAddressOnDisable.Value ? RESET_CHANGED_AUTO_ADDRESS_ON_DISABLE : (ushort)0;
                // AUTO_ADDRESS_START holds 8, so it serves as the shift count here, not as a bit
                // mask. Example: ChangeDefaultAddresses true, ResetChangedAutoAddressOnDisable
                // false and AutoAddressStart 32 give 0x0001 | (32 << 8) = 0x2001.
                value |= (ushort)(((ushort)this.AutoAddressStart.Value) << AUTO_ADDRESS_START);
                return new U16Value(value);
            }

            // Splits a device word back into the flags and the address; any bits set in 2-7 are
            // ignored.
            set
            {
                // Accepts only a U16Value; any other value type throws on this cast.
                ushort val = ((U16Value)value).Value;
                // A flag is true whenever its bit is set; example: 0x2001 & 0x0001 = 1, so
                // ChangeDefaultAddresses becomes true.
                ChangeDefaultAddresses.Value = (val & CHANGE_DEFAULT_ADDRESS) > 0;
                // Example: 0x2001 & 0x0002 = 0, so the flag becomes false.
                ResetChangedAutoAddressOnDisable.Value = (val & RESET_CHANGED_AUTO_ADDRESS_ON_DISABLE) > 0;
                // Example: (0x2001 & 0xFF00) = 0x2000, and 0x2000 >> 8 gives 32. The mask keeps
                // the full high byte, so any value from 0 to 255 is returned here, even outside
                // the 16-247 attribute range.
                this.AutoAddressStart.Value = (byte)((val & AUTO_ADDRESS_START_MASK) >> AUTO_ADDRESS_START);
            }
        }
    }
}
