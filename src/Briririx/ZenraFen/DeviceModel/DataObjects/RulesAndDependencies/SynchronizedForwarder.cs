/*
 * A dependency rule that copies the IsSourceSynchronized flag from its single argument onto the
 * data object it is attached to, each time it is calculated.
 */
namespace Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies
{
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

  public class SynchronizedForwarder: ArgumentListeningDependencyBase 
  {
    public override bool Calculatable() // Indicates whether the rule can be calculated
    {
      return true;
    }

    /// <summary>
    /// Both casts rely on PerformDbCChecks having passed; a non-DataObjectBase here throws an
    /// invalid cast error.
    /// </summary>
    public override void Calculate(object sender)
    {
      DataObjectBase trireg = (DataObjectBase) DataObject;
      DataObjectBase arg = (DataObjectBase) Arguments[0];
      trireg.IsSourceSynchronized = arg.IsSourceSynchronized;
    }

    /// <summary>
    /// Requires exactly one argument, and that both it and the target are DataObjectBase instances.
    /// </summary>
    public override void PerformDbCChecks()
    {
      BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments.Length == 1, "SynchronizedForwarder only allows 1 parameter");
      BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, DataObject is DataObjectBase, "SynchronizedForwarder can only be applied to DataObjectsBase");
      BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[0] is DataObjectBase, "SynchronizedForwarder can only be used with DataObjectBase");
    }
  }
}
