/*
 * Keeps a boolean data object equal to the AND of its own value and one source of the same type.
 * It updates only while the source is source-synchronized, so once false it stays false until
 * written otherwise.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
  public class BooleanOnlineMinCalcRule : ArgumentListeningDependencyBase
  {
    #region Implementation of ArgumentListeningDependencyBase

    public override void PerformDbCChecks()
    {
      DbC.Require(this, Arguments.Length == 1, "BooleanOnlineMinCalcRule requires one argument");
      // Requires exact runtime type equality, not mere assignability.
      DbC.Require(this, DataObject.GetType() == Arguments[0].GetType(), "Source and destination data objects must have same type");
      DbC.Require(this, Arguments[0] is BooleanDataObject,
                  "Source data objects shall be from type BooleanDataObject");
      DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
    }

    public override void Calculate(object sender)
    {
      var source = Arguments[0] as BooleanDataObject;
      // When the source is not synchronized, the destination keeps its current value.
      if (source.IsSourceSynchronized)
      {
        // Example: destination true and source false gives false; after that, a true source still
        // yields false.
        var newValue = source.Value & (DataObject as BooleanDataObject).Value;
        DataObject.VariantValue = new BrinoLin.BasicDataTypes.BooleanValue(newValue);
      }
    }
    #endregion
  }
}
