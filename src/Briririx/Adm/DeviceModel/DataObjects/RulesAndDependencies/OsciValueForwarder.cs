using CoDIA;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Bugfix fuer PPI etc. Das Forwarder-Objekt gibt im DA Service Read den gelesenen Werte zurueck, obwohl er gar nicht gelesene werden darf. (Absoluter Werte)
	/// </summary>
	public class OsciValueForwarder : ArgumentListeningDependencyBase
	{

		public override void PerformDbCChecks()
		{
			// Exactly one argument, the source; Calculate reads only Arguments[0].
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments.Length == 1, "VariantValueForwarder requires exactly one argument - the source object");
			// The source value is handed over unchanged, so both sides must hold the same value
			// type.
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, DataObject.VariantValue.GetType() == Arguments[0].VariantValue.GetType(),
				"Source and destination data object must have same type");
			// Calculate writes the destination, which therefore has to be writable.
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
		}

		public override void Calculate(object sender)
		{
			// Flags are split into those to clear and those to set and applied in one call
			// together with the value.
			EDataObjectFlags unset = (EDataObjectFlags)0;
			EDataObjectFlags set = EDataObjectFlags.HasSource;
			if (this.Arguments[0].IsSourceSynchronized) set |= EDataObjectFlags.SourceSynchronized; else unset |= EDataObjectFlags.SourceSynchronized;
			// The Invalid flag is set when the source constraints are not calculatable and cleared
			// when they are.
			if (this.Arguments[0].ConstraintsNotCalculatable) set |= EDataObjectFlags.Invalid; else unset |= EDataObjectFlags.Invalid;
			if (this.Arguments[0].DependenciesNotCalculatable) set |= EDataObjectFlags.InvalidDependencyData; else unset |= EDataObjectFlags.InvalidDependencyData;

			(DataObject as IDataObjectBase).SetVariantValueAndFlags(Arguments[0].VariantValue, set, unset);
		}
	}
}
