/*
 * Limits an oscilloscope trigger address data object to the highest address allowed by the
 * fieldbus type held in its single argument: 127 for PA and 255 for FF. On each calculation it
 * writes that limit into the destination's Max attribute. It also lowers the current value to the
 * limit when the value is above it and has not been modified in the session.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class OsciTriggerAddressMaxLimitRule : ArgumentListeningDependencyBase
    {
        private const ushort FF_MAX_TRIGGER_ADDRESS = 255;
        private const ushort PA_MAX_TRIGGER_ADDRESS = 127;

        /// <summary>
        /// Requires one fieldbus type enumeration argument and a writable destination, because
        /// Calculate casts the argument and writes to the destination.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "Exactly one argument expected!");
            DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>,
                              "Argument have to be a FieldbusTypeDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
        }

        public override void Calculate(object sender)
        {
            GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> busType =
                Arguments[0] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;

            ushort maxAddress;
            switch (busType.Value)
            {
                case FieldbusTypeEnum.PA:
                    maxAddress = PA_MAX_TRIGGER_ADDRESS;
                    break;
                case FieldbusTypeEnum.FF:
                    maxAddress = FF_MAX_TRIGGER_ADDRESS;
                    break;
                default:
                    // After the failed check, the limit falls back to 0.
                    DbC.Fail(this, "Unknown Fieldbus Type value");
                    maxAddress = 0;
                    break;
            }

            U16DataObject thisAddress = DataObject as U16DataObject;
            U16DataObject thisMaximumAddress = thisAddress.GetAttributeDataObject("Max") as U16DataObject;
            // Example: switching from FF to PA with a value of 200 sets the value to 127. A
            // session-modified 200 stays as it is, and only Max changes to 127.
            if (thisAddress.Value > maxAddress && !thisAddress.IsSessionModified)
                thisAddress.SetVariantValueAndFlags(new U16Value(maxAddress), EDataObjectFlags.None, EDataObjectFlags.NeedUpdate);
            thisMaximumAddress.Value = maxAddress;
        }
    }
}
