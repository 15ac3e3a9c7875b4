/*
 * Derives a diagnostic state enumeration from four U32 counters. PerformDbCChecks checks the
 * argument count, the argument types and the kind of the destination, and Calculate writes the
 * most severe category whose count is nonzero.
 */
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes.ZenraFen;
using Briririx.DataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
   public class FDDiagnosticStateDependency : ArgumentListeningDependencyBase
   {
      #region ParameterDependencyBase Members

      public override void PerformDbCChecks()
      {
         DbC.Require(this, Arguments.Length == 4, "FDDiagnosticStateDependency requires exactly four argument");
         foreach (PrireLin.Frameworks.DataObjects.Framework.IAttribute attr in Arguments)
         {
            DbC.Require(this, attr is U32DataObject, "argument shall be from type U32DataObject");
         }

         DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
         DbC.Require(this, DataObject is EnumerationDataObjectBase, "Destination data object must from type EnumerationDataObjectBase");
      }

      public override void Calculate(object sender)
      {
         // Arguments are read by position, so their order in the dependency's argument list
         // decides what each count means.
         U32DataObject failed = Arguments[0] as U32DataObject;
         U32DataObject maintenance = Arguments[1] as U32DataObject;
         U32DataObject advisory = Arguments[2] as U32DataObject;
         U32DataObject available = Arguments[3] as U32DataObject;


         // Priority runs failed, maintenance, advisory, available. With all four counts at 0 the
         // state stays NOT_SUPPORTED. Example: counts 0, 3, 5, 0 give MAINTENANCE.
         FDDiagnosticStateEnum state = FDDiagnosticStateEnum.NOT_SUPPORTED;
         if (failed.Value > 0)
            state = FDDiagnosticStateEnum.FAILED;
         else if (maintenance.Value > 0)
            state = FDDiagnosticStateEnum.MAINTENANCE;
         else if (advisory.Value > 0)
            state = FDDiagnosticStateEnum.ADVISORY;
         else if (available.Value > 0)
            state = FDDiagnosticStateEnum.AVAILABLE;

         (DataObject as GenericNonExtendableEnumerationDataObject<FDDiagnosticStateEnum>).Value = state;

      }
      #endregion
   }
}
