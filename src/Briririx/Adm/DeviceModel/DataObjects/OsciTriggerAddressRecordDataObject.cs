/*
 * Folds two parameters, an all-addresses flag and a single trigger address, into one 16-bit device
 * value and splits such a value back into the pair. The RecordDeviceValue getter sends 0xFFFF
 * while the flag is set and the address otherwise, and its setter decodes an incoming value by the
 * same rule. Both fields carry Dependency attributes that pass the listed trigger-event parameters
 * to rule classes, and the address also passes the fieldbus type to a limit rule, so edits to
 * those parameters reach these two.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Represents a record of parameters for adjusting the trigger address(es) 
    /// of the oscilloscope. 
    /// </summary>
    /// <remarks>The only device value (main component) are the parameters of this class.</remarks>
    public class OsciTriggerAddressRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
    {
        #region Constants

        /// <summary>
        /// Represents the value that signalizes that all addresses are the trigger addresses.
        /// </summary>
        protected const ushort ALL_ADRESSES_VALUE = 0xFFFF;

        #endregion Constants


        #region Parameter declarations

        /// <summary>
        /// Defaults to true, so a fresh record encodes as 0xFFFF until the flag is cleared. Its
        /// dependency list is the fifteen trigger-event paths tagged 0 to 14; TriggerAddress
        /// repeats the same paths after an extra leading AllAdresses entry, so the two lists should
        /// be kept in step.
        /// </summary>
        [NoConstraints]

        [DAWritable]

        [ConstantBooleanDefault(true)]

        [ConstantLabel(
            Resources.ModelResourcesNamespace,
            Resources.OsciTriggerAllAdressesLabel_ResName,
            Resources.OsciTriggerAllAdressesLabel_ResID,
            Resources.OsciTriggerAllAdressesLabel_Caption)]

        [ConstantHelp(
            Resources.ModelResourcesNamespace,
            Resources.OsciTriggerAllAdressesHelp_ResName,
            Resources.OsciTriggerAllAdressesHelp_ResID,
            Resources.OsciTriggerAllAdressesHelp_Caption)]

        [Dependency(
            typeof(RulesAndDependencies.OsciParameterWritableRule),
            new string[] {
                "^.C_OSZI_TRIGGER_EVENT.FFPassTokenToAddress",             // 0
                "^.C_OSZI_TRIGGER_EVENT.FFProbeNodeToAddress",             // 1
                "^.C_OSZI_TRIGGER_EVENT.FFPassTokenResponseFromAddress",   // 2
                "^.C_OSZI_TRIGGER_EVENT.FFMissingPassTokenResponseFromAddress", // 3
                "^.C_OSZI_TRIGGER_EVENT.FFProbeResponseFromAddress",       // 4
                "^.C_OSZI_TRIGGER_EVENT.FFMissingProbeResponseFromAddress", // 5

                "^.C_OSZI_TRIGGER_EVENT.FFClaimLasFromAdress",             // 6
                "^.C_OSZI_TRIGGER_EVENT.FFTransferLasToAddress",           // 7

                "^.C_OSZI_TRIGGER_EVENT.PARequestFromAddress",             // 8
                "^.C_OSZI_TRIGGER_EVENT.PAResponseFromAddress",            // 9
                "^.C_OSZI_TRIGGER_EVENT.PAMissingResponseFromAddress",     // 10
                "^.C_OSZI_TRIGGER_EVENT.PAPassTokenToAddress",             // 11
                "^.C_OSZI_TRIGGER_EVENT.PAMissingPassTokenResponseFromAddress", // 12

                "^.C_OSZI_TRIGGER_EVENT.MeasurementWarning",               // 13
                "^.C_OSZI_TRIGGER_EVENT.MeasurementAlarm",                 // 14
            })]
        
       public BooleanDataObject AllAdresses;




        /// <summary>
        /// The upper limit is declared as 0xFFFF, and OsciTriggerAddressMaxLimitRule receives the
        /// fieldbus type path. MinMaxConstraint checks only the target value. The writable rule
        /// receives AllAdresses first, which shifts every trigger-event path one place relative to
        /// the flag's list.
        /// </summary>
        [DependencyAttribute(
            typeof(RulesAndDependencies.OsciTriggerAddressMaxLimitRule),
            new string[] {
                "$.Management.C_FIELDBUS_TYPE"
        })]
        [DynamicU16Max(ALL_ADRESSES_VALUE)]

        [Dependency(
            typeof(RulesAndDependencies.OsciRecordParameterWritableRule),
            new string[] {
                "AllAdresses",
                "^.C_OSZI_TRIGGER_EVENT.FFPassTokenToAddress",             // 0
                "^.C_OSZI_TRIGGER_EVENT.FFProbeNodeToAddress",             // 1
                "^.C_OSZI_TRIGGER_EVENT.FFPassTokenResponseFromAddress",   // 2
                "^.C_OSZI_TRIGGER_EVENT.FFMissingPassTokenResponseFromAddress", // 3
                "^.C_OSZI_TRIGGER_EVENT.FFProbeResponseFromAddress",       // 4
                "^.C_OSZI_TRIGGER_EVENT.FFMissingProbeResponseFromAddress", // 5
                
                "^.C_OSZI_TRIGGER_EVENT.FFClaimLasFromAdress",             // 6
                "^.C_OSZI_TRIGGER_EVENT.FFTransferLasToAddress",           // 7

                "^.C_OSZI_TRIGGER_EVENT.PARequestFromAddress",             // 8
                "^.C_OSZI_TRIGGER_EVENT.PAResponseFromAddress",            // 9
                "^.C_OSZI_TRIGGER_EVENT.PAMissingResponseFromAddress",     // 10
                "^.C_OSZI_TRIGGER_EVENT.PAPassTokenToAddress",             // 11
                "^.C_OSZI_TRIGGER_EVENT.PAMissingPassTokenResponseFromAddress", // 12
                           
                "^.C_OSZI_TRIGGER_EVENT.MeasurementWarning",               // 13          
                "^.C_OSZI_TRIGGER_EVENT.MeasurementAlarm",                 // 14          
       })]
        [ConstantHelp(Resources.ModelResourcesNamespace, Resources.OsciTriggerSpecialAddressHelp_ResName, Resources.OsciTriggerSpecialAddressHelp_ResID, Resources.OsciTriggerSpecialAddressHelp_Caption)]

        [Constraint(typeof(MinMaxConstraint),
            Usage = EConstraintDependencyUsage.TargetValueOnly)]
        [ConstantLabel(Resources.ModelResourcesNamespace, Resources.OsciTriggerSpecialAddressLabel_ResName, Resources.OsciTriggerSpecialAddressLabel_ResID, Resources.OsciTriggerSpecialAddressLabel_Caption)]
        [DAWritable]
        public U16DataObject TriggerAddress;


        #endregion Parameter declarations


        #region Record device value

        /// <summary>
        /// Gets or sets the device value of this complex DataObject.
        /// </summary>
        /// <remarks>
        /// The DA mechanism will not be used since we implement our own mechanism!
        /// The getter and setter are overriden to simulate a device
        /// value of CoDIA complex type (Select or Record) with our simplified record.
        /// </remarks>
        public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
        {
            // The flag takes precedence over the address, so a stored TriggerAddress is ignored
            // while AllAdresses is true.
            get
            {
                if (this.AllAdresses.Value)
                {
                    // For example, AllAdresses true with TriggerAddress 12 still yields 0xFFFF.
                    return new U16Value(ALL_ADRESSES_VALUE);
                }

                // Reached only when the flag is false; the address passes through unchanged, so 12
                // is sent as 12.
                return new U16Value(this.TriggerAddress.Value);
            }

            set
            {
                // The value is expected to be a U16Value; it is unwrapped to the raw number that
                // is compared against the 0xFFFF marker.
                ushort newValue = ((U16Value)value).Value;

                if (newValue == ALL_ADRESSES_VALUE)
                {
                    // Only the flag is written, so TriggerAddress keeps its previous device value;
                    // decoding 0xFFFF leaves the last concrete address in place.
                    this.AllAdresses.DeviceValue = new BooleanValue(true);
                }
                else
                {
                    // Any other number, such as 12, is taken as a concrete address and stored
                    // before the flag is cleared.
                    this.TriggerAddress.DeviceValue = new U16Value(newValue);
                    // With the flag cleared, the getter returns TriggerAddress again, so setting
                    // 12 and then reading back yields 12.
                    this.AllAdresses.DeviceValue = new BooleanValue(false);
                }
            }
        }

        #endregion Record device value

    }
}
