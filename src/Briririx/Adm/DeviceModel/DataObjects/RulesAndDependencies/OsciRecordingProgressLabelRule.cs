/*
 * Keeps a localized text field showing the label of the current oscilloscope recording state. Each
 * calculation looks up the state argument's enum entry by its current I32Value and copies that
 * entry's Label into the destination.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class OsciRecordingProgressLabelRule : ArgumentListeningDependencyBase
    {
        #region ISubscriber-implementation
        /// <summary>
        /// Performs checks of preconditions for this method before each call
        /// this method is public for class-invariant access
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "Exactly one argument expected!");
            DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<OsciRecordingState>, "Argument have to be a OsciRecordingStateDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
        }

        /// <summary>
        /// The destination is cast with as, but its type is not part of the preconditions; a
        /// destination that is not a LocalizedStringDataObject makes the assignment throw a
        /// NullReferenceException.
        /// </summary>
        public override void Calculate(object sender)
        {
            GenericNonExtendableEnumerationDataObject<OsciRecordingState> state 
                = Arguments[0] as GenericNonExtendableEnumerationDataObject<OsciRecordingState>;

            (DataObject as LocalizedStringDataObject).Value = 
                state.EnumEntries[state.VariantValue as I32Value].Label;
        }
        #endregion
    }
}
