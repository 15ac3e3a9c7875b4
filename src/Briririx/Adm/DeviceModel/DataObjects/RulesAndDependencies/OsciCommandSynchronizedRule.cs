/*
 * Mirrors the source-synchronized flag of one data object onto another, leaving the value
 * untouched.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
  using BrinoLin.Infrastructure.DesignByContract;

  using global::PrireLin.Frameworks.DataObjects;
  using global::PrireLin.Frameworks.DataObjects.Framework;
  using global::PrireLin.Frameworks.DataObjects.RulesAndDependencies;

  public class OsciCommandSynchronizedRule : ArgumentListeningDependencyBase
  {
    #region Implementation of ArgumentListeningDependencyBase

    public override void PerformDbCChecks()
    {
      // Only the argument count is checked. Both objects are cast to IDataObjectStateWritable in
      // Calculate, so a type without that interface fails there with an invalid cast.
      DbC.Require(this, Arguments.Length == 1, "Exactly one argument is required!");
    }

    /// <summary>
    /// Copies the source synchronized state of the argument to the destination data object
    /// </summary>
    /// <param name="sender"></param>
    public override void Calculate(object sender)
    {
      ((IDataObjectStateWritable)DataObject).IsSourceSynchronized =
        ((IDataObjectStateWritable)Arguments[0]).IsSourceSynchronized;
    }
    #endregion
  }
}
