/*
 * Derives an ExtendedNamurStatus for a writable enumeration object from two or four boolean
 * inputs. The inputs are prevented alarms, suppressed alarms and, optionally,
 * configuration-modified and unsynchronized-commissioning flags. With only two inputs, both
 * optional flags count as true, so Good can only result from four inputs.
 */
using System.Linq;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
  public class CouplerAlarmsDetectionStateCalculationRule : ArgumentListeningDependencyBase
  {
    #region Implementation of ArgumentListeningDependencyBase
    public override void PerformDbCChecks()
    {
      DbC.Require(this, DataObject is NonExtendableEnumerationDataObject, "Destination data objects shall be from type NonExtendableEnumerationDataObject");
      DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
      DbC.Require(this, Arguments.Length == 2 || Arguments.Length == 4, "DiagnosticSegmentStateCalculationRule requires two or four parameters");

      for (int i = 0; i < Arguments.Length; i++)
      {
        DbC.Require(this, Arguments[i] is BooleanDataObject, "All arguments have to be BooleanDataObjects");
      }
    }

    public override void Calculate(object sender)
    {
      // Arguments are read by position, so they must be attached in the order prevented,
      // suppressed, modified, unsynchronized.
      bool preventedAlarms = ((BooleanValue)Arguments[0].VariantValue).Value;
      bool suppressedAlarms = ((BooleanValue)Arguments[1].VariantValue).Value;

      bool configurationModified = true;
      bool unsynchronizedCommissioning = true;

      if (Arguments.Length == 4)
      {
        configurationModified = ((BooleanValue)Arguments[2].VariantValue).Value;
        unsynchronizedCommissioning = ((BooleanValue)Arguments[3].VariantValue).Value;
      }

      // Stays OutOfSpecification in two cases: modified without prevented alarms and without
      // unsynchronized changes, or unsynchronized changes without suppressed alarms.
      ExtendedNamurStatus diagnosticSegmentState = ExtendedNamurStatus.OutOfSpecification;

      // if we have alarms at least configuration is modified
      if (configurationModified || unsynchronizedCommissioning)
      {
        if (configurationModified && preventedAlarms != false)
        {
          // A modified configuration with prevented alarms takes precedence over all other states.
          diagnosticSegmentState = ExtendedNamurStatus.Failure;
        }
        else if (unsynchronizedCommissioning)
        {
          // we have no configuration but unsynchronized commissioning changes or sync errors
          if (suppressedAlarms)
          {
            // Example: prevented false, suppressed true, modified true, unsynchronized true skips
            // Failure and ends here.
            diagnosticSegmentState = ExtendedNamurStatus.SuppressedErrorAlarms;
          }
        }
      }
      else
      {
        // all fine good
        diagnosticSegmentState = ExtendedNamurStatus.Good;
      }

      (DataObject as IDataObjectBase).DeviceValue = new I32Value((int)diagnosticSegmentState);
    }
    #endregion
  }
}
