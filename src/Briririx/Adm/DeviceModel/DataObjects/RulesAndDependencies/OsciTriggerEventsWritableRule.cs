/*
 * Keeps the writability of oscilloscope trigger-event flags consistent, based on the fieldbus type
 * and on whether a recording is running. While a recording runs, the measurement alarm,
 * measurement warning and input level flags are cleared. After that, any set measurement flag
 * locks every other reason, and any set other reason of the active bus type locks the two
 * measurement flags. As a result, while one group has a flag set, the other group stays read-only.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class OsciTriggerEventsWritableRule : ExtendedListeningDependencyBase
    {
        #region ISubscriber-implementation
        /// <summary>
        /// Performs checks of preconditions for this method before each call
        /// this method is public for class-invariant access
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "Exactly two arguments expected!");
            DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>, "Argument have to be a FieldbusTypeDataObject");
            DbC.Require(this, Arguments[1] is BooleanDataObject, "Argument have to be a BooleanDataObject");
        }

        /// <summary>
        /// Requires a secure fieldbus type; the running flag must also be secure unless it is not
        /// applicable, in which case the rule calculates without it.
        /// </summary>
        public override bool Calculatable()
        {
            if (Arguments[0].IsInsecure)
                return false;

            if (((IDataObjectStateWritable)Arguments[1]).IsNotApplicable)
                return true;

            return !Arguments[1].IsInsecure;
        }

        /// <summary>
        /// The values are cast with as; the preconditions check the types of the two arguments but
        /// not the type of the destination.
        /// </summary>
        public override void Calculate(object sender)
        {
            GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> fieldbusType = Arguments[0] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;
            BooleanDataObject osciIsRunning = Arguments[1] as BooleanDataObject;
            OsciTriggerEventRecordDataObject triggerEvents = DataObject as OsciTriggerEventRecordDataObject;

            /* While an oscilloscope recording is running, the measurement and input level reasons
             * are reset and made read only.
             *  */
            if (osciIsRunning.IsApplicable && osciIsRunning.Value)
            {
                // Each reset writes false only when the flag is currently true.
                if (triggerEvents.MeasurementAlarm.Value) triggerEvents.MeasurementAlarm.Value = false;
                if (triggerEvents.MeasurementWarning.Value) triggerEvents.MeasurementWarning.Value = false;
                if (triggerEvents.InputLevel.Value) triggerEvents.InputLevel.Value = false;
            }

            // This is computed after the reset, so a recording that cleared both measurement flags
            // leaves the other reasons writable. The FF and PA fields below are locked or unlocked
            // together, regardless of which bus type is active.
            bool allMeasurementReasonsRO = triggerEvents.MeasurementAlarm.Value || triggerEvents.MeasurementWarning.Value;

            triggerEvents.CrcError.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FramingError.IsDAWritable = !allMeasurementReasonsRO;
            // InputLevel is also locked while a recording runs, matching its reset above.
            triggerEvents.InputLevel.IsDAWritable = !allMeasurementReasonsRO && (osciIsRunning.IsNotApplicable || !osciIsRunning.Value);

            triggerEvents.FFClaimLasFromAdress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FFMissingPassTokenResponseFromAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FFMissingProbeResponseFromAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FFPassTokenResponseFromAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FFPassTokenToAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FFProbeNodeToAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FFProbeResponseFromAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.FFTransferLasToAddress.IsDAWritable = !allMeasurementReasonsRO;

            triggerEvents.PAMissingPassTokenResponseFromAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.PAMissingResponseFromAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.PAPassTokenToAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.PARequestFromAddress.IsDAWritable = !allMeasurementReasonsRO;
            triggerEvents.PAResponseFromAddress.IsDAWritable = !allMeasurementReasonsRO;

            // Only the current bus type's address reasons count: for PA the five PA fields, and
            // for any other type the eight FF fields. For example, on FF with only
            // FFProbeNodeToAddress set, both measurement flags are locked, while a set PA field on
            // an FF bus does not lock them.
            bool allOtherReasonsRO = triggerEvents.CrcError.Value || triggerEvents.FramingError.Value || triggerEvents.InputLevel.Value;
            if (fieldbusType.Value == FieldbusTypeEnum.PA)
                allOtherReasonsRO |= triggerEvents.PAMissingPassTokenResponseFromAddress.Value || triggerEvents.PAMissingResponseFromAddress.Value || 
                    triggerEvents.PAPassTokenToAddress.Value || triggerEvents.PARequestFromAddress.Value || triggerEvents.PAResponseFromAddress.Value;
            else
                allOtherReasonsRO |= triggerEvents.FFClaimLasFromAdress.Value || triggerEvents.FFMissingPassTokenResponseFromAddress.Value || 
                    triggerEvents.FFMissingProbeResponseFromAddress.Value || triggerEvents.FFPassTokenResponseFromAddress.Value || triggerEvents.FFPassTokenToAddress.Value || 
                    triggerEvents.FFProbeNodeToAddress.Value || triggerEvents.FFProbeResponseFromAddress.Value || triggerEvents.FFTransferLasToAddress.Value;

            // The measurement flags are writable only when no other reason is set and no recording
            // runs; a running flag that is not applicable counts as not running.
            triggerEvents.MeasurementAlarm.IsDAWritable = !allOtherReasonsRO && (osciIsRunning.IsNotApplicable || !osciIsRunning.Value);
            triggerEvents.MeasurementWarning.IsDAWritable = !allOtherReasonsRO && (osciIsRunning.IsNotApplicable || !osciIsRunning.Value);
        }
        #endregion
    }
}
