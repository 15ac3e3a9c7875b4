using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
  /// <summary>
  /// Sets the list of offered oscilloscope trigger results to match the fieldbus type: the FF list
  /// for FF, the PA list for PA.
  /// </summary>
  public class OsciTriggerResultEnumRule : ArgumentListeningDependencyBase
  {
    #region Implementation of ArgumentListeningDependencyBase
    public override void PerformDbCChecks()
    {
      // The only argument is the fieldbus type, and the destination holds an enumeration list
      // rather than a single value.
      DbC.Require(this, Arguments.Length == 1, "Exactly one argument expected!");
      DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>,
                  "Argument have to be a FieldbusTypeDataObject");
      DbC.Require(this, DataObject is EnumerationListAttributeDataObject,
                  "Destination data object has to be a EnumerationListAttributeDataObject");
      DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
    }

    /// <summary>
    /// Overwrite this method in order to disable calculation of the object
    /// in certain situations. Default behavior: The object will be taken into
    /// consideration if there are no FreeInputDLDatabaseDependency,
    /// FreeOutputDLDatabaseDependency, or FreeOutputDependency rules attached to it.
    /// </summary>
    /// <returns></returns>
    public override bool Calculatable()
    {
      // Always calculatable, so the list is rebuilt whenever the fieldbus type changes.
      return true;
    }

    /// <summary>
    /// Calculates the enumeration list attribute depending on the FieldbusTypeEnum
    /// </summary>
    /// <param name="sender"></param>
    public override void Calculate(object sender)
    {
      var fieldBusType = ((GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>)Arguments[0]);
      switch (fieldBusType.Value)
      {
        case FieldbusTypeEnum.FF:

          ((EnumerationListAttributeDataObject)DataObject).Value =
                 EnumListGenerator.CreateEnumerationList(typeof(OsciTriggerResultFF));
          break;

        case FieldbusTypeEnum.PA:
          ((EnumerationListAttributeDataObject)DataObject).Value =
                 EnumListGenerator.CreateEnumerationList(typeof(OsciTriggerResultPA));
          break;

        // Any fieldbus type other than FF or PA is a contract failure; no list is assigned in that
        // case.
        default:
          DbC.Fail(this, "Encountered unknown value of FieldbusTypeEnum.");
          break;
      }

    }

    #endregion
  }
}
