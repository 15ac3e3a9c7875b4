/*
 * Sets a target data object's source-synchronized flag to the AND of the flags of all its
 * arguments, leaving the target's value untouched.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies
{
    public class SynchronizedIfAllSynchronizedForwarder : ArgumentListeningDependencyBase
    {
        public override bool Calculatable()
        {
            return true;
        }
        
        public override void Calculate(object sender)
        {
            DataObjectBase thisData = DataObject as DataObjectBase;
            // Starts true so the AND over the arguments stays true only if every argument is
            // synchronized; one unsynchronized argument makes it false.
            bool isSynchronized = true;
            
            foreach (IAttribute argument in Arguments)
            {
                DataObjectBase c = (DataObjectBase)argument;
                isSynchronized &= c.IsSourceSynchronized;
            }
            
            thisData.IsSourceSynchronized = isSynchronized;
        }
        
        public override void PerformDbCChecks()
        {
            // Calculate casts the target and each argument to DataObjectBase, which these checks
            // require; the count check accepts two or more arguments.
            DbC.Require(this, Arguments.Length > 1, 
                "SynchronizedForwarder requires at least 1 parameter");
            DbC.Require(this, DataObject is DataObjectBase, 
                "SynchronizedForwarder can only be applied to DataObjectsBase");
                
            foreach (object o in Arguments)
                DbC.Require(this, o is DataObjectBase, 
                    "SynchronizedForwarder can only be used with DataObjectBase");
        }
    }
}
