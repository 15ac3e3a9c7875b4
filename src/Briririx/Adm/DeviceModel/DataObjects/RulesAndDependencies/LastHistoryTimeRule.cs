using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Works out when the last history event happened. The first argument is the device time of
    /// that event and the second is the current device time, both in seconds.
    /// </summary>
    public class LastHistoryTimeRule : ArgumentListeningDependencyBase
    {
        #region Implementation of ADataObjectDependencyBase

        /// <summary>
        /// Checks that two U32 arguments and a date/time target object are given.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Assert(this, Arguments.Length == 2, "Two arguments needed");

            foreach (object argument in Arguments)
                DbC.Assert(this, argument is U32DataObject, "Need dataobjects derived from U32DataObject as arguments.");

            DbC.Assert(this, DataObject is DateTimeDataObject, "Need a dataobject derived from DateTimeDataObject as target object");
        }

        /// <summary>
        /// The calculatable indicator defines if the binding between the arguments 
        /// and the data object is in the state defined for it. 
        /// When 'false' is returned the data object is probably have an invalid state.
        /// </summary>
        public override bool Calculatable()
        {
            // Always true, because Calculate handles not-applicable arguments itself.
            return true;
        }

        public override void Calculate(object sender)
        {
            // If either argument is not applicable, the target is not applicable and keeps its old
            // value.
            if (((IDataObjectStateWritable)Arguments[0]).IsNotApplicable
                || ((IDataObjectStateWritable) Arguments[1]).IsNotApplicable)
            {
                ((IDataObjectStateWritable)DataObject).IsNotApplicable = true;
                return;
            }

            // uint.MaxValue marks "no event recorded".
            uint lastCounter = ((U32DataObject) Arguments[0]).Value;
            
            ((IDataObjectStateWritable) DataObject).IsSourceSynchronized = ((IDataObjectStateWritable) Arguments[0]).IsSourceSynchronized 
                && ((IDataObjectStateWritable) Arguments[1]).IsSourceSynchronized;

            ((IDataObjectStateWritable)DataObject).IsNotApplicable = (lastCounter == uint.MaxValue);

            if (lastCounter != uint.MaxValue)
            {
                // Unsigned subtraction: for example, 1000 - 400 gives an event 600 s before now. A
                // counter larger than the current device time wraps to a very large number of
                // seconds.
                var timeSinceTheEvent = System.TimeSpan.FromSeconds(((U32DataObject) Arguments[1]).Value -
                             lastCounter);
                ((DateTimeDataObject)DataObject).Value = System.DateTime.Now - timeSinceTheEvent;
            }
        }

        #endregion
    }
}
