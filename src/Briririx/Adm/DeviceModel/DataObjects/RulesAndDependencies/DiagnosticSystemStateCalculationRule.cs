using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Provides the calculation for the System state indication on the DiagnosticPageTabPane.
    /// Evaluates the three boolean arguments in the following order:
    /// Arguments[2] - IsLastWriteSuccessfull - return value 6
    /// Arguments[0] - IsWriteOngoing - return value 5
    /// Arguments[1] - IsReadOngoing - return value 4
    /// if none of them is true return 3
	/// </summary>
	public class DiagnosticSystemStateCalculationRule : ArgumentListeningDependencyBase
	{
        /// <remarks>Documented by Dev06, 2007-10-25</remarks>
		public override void PerformDbCChecks()
		{
            // The target must be a writable enumeration because Calculate writes an I32
            // enumeration value of 3 to 6 into DeviceValue.
            DbC.Require(this, DataObject is NonExtendableEnumerationDataObject,
                            "Destination data objects shall be from type NonExtendableEnumerationDataObject");
    		DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
            // Exactly three BooleanDataObject arguments are required because Calculate casts each
            // VariantValue to BooleanValue.
            DbC.Require(this, Arguments.Length == 3, "DiagnosticSystemStateCalculationRule requires three parameters");
            for (int i = 0; i < Arguments.Length; i++)
                DbC.Require(this, Arguments[i] is BooleanDataObject, "All arguments have to be BooleanDataObjects");

		}

        public override void Calculate(object sender)
        {
            // Argument order is fixed: 0 write ongoing, 1 read ongoing, 2 last write successful;
            // reordering the arguments changes the state shown.
            bool isWriteOngoing = ((BooleanValue) (Arguments[0].VariantValue)).Value;
            bool isReadOngoing = ((BooleanValue) (Arguments[1].VariantValue)).Value;
            bool isLastWriteSuccessfull = ((BooleanValue) (Arguments[2].VariantValue)).Value;

            // Priority order: a successful last write wins over an ongoing write, which wins over
            // an ongoing read; otherwise state 3.
            if (isLastWriteSuccessfull)
            {
                (DataObject as IDataObjectBase).DeviceValue = new I32Value(6);
            }
            else if(isWriteOngoing)
            {
                (DataObject as IDataObjectBase).DeviceValue = new I32Value(5);
            }
            else if (isReadOngoing)
            {
                (DataObject as IDataObjectBase).DeviceValue = new I32Value(4);
            }
            else
            {
                (DataObject as IDataObjectBase).DeviceValue = new I32Value(3);
            }
        }

	}
}
