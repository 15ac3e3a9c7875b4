using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Evaluates the status whether FieldDevice error alarms shall be processed or not
	/// </summary>
	public class TrueIfIgnoreTopologyOrFiBaTypeDiagnosticSupportRule : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// Performs the DbC checks (adding Db.Require, Db.Ensures)
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 2, "TrueIfIgnoreTopologyOrFiBaTypeDiagnosticSupportRule requires exactly two arguments");
			DbC.Require(this, this.Arguments[0] is BooleanDataObject, "Argument[0] shall be from type BooleanDataObject");
			DbC.Require(this, this.Arguments[1] is EnumerationDataObject, "Argument[1] shall be from type EnumerationDataObject");
			DbC.Require(this, this.DataObject is BooleanDataObject, "Target shall be from type BooleanDataObject");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writable");
		}

		/// <summary>
		/// tells if the calculation is possible, in case of false the target data object will be set to not applicable
		/// </summary>
		/// <returns></returns>
		public override bool Calculatable()
		{
			return true;
		}

		/// <summary>
		/// Calculates and sets the new value of the target property
		/// </summary>
		public override void Calculate(object sender)
		{
			// get operands
			BooleanDataObject ignoreTopologySetting = (BooleanDataObject)Arguments[0];
			// The DbC check asks for EnumerationDataObject, but only the base type is needed here
			// to read the field bus type value.
			EnumerationDataObjectBase segmentFiBaType = (EnumerationDataObjectBase)Arguments[1];
			BooleanDataObject target = (BooleanDataObject)this.DataObject;

			// set target
			bool newValue = ignoreTopologySetting.Value  || FiBaTypeEnumList.SupportsDiagnostics(segmentFiBaType.Value);

			// As in the surge protector rule, a false result also makes the target not applicable.
			// This hides field device error alarms where neither condition is met.
			target.IsApplicable = newValue;
			target.SetVariantValueAndFlags(new BooleanValue(newValue), EDataObjectFlags.None, EDataObjectFlags.Unapplicable);
		}

		/// <summary>
		/// Calculates whether coupler errors shall be shown or not
		/// </summary>
		/// <param name="ignoreTopologySettings">Configuration Setting (IgnoreTopologySettings)</param>
		/// <param name="couplerType">Coupler type device value (Typecast(U32))</param>
		/// <param name="couplerCount">Segment Coupler Count (Typecast(U8))</param>
		/// <returns>Result</returns>
		public static bool Calculate(bool ignoreTopologySettings, uint couplerType, byte couplerCount)
		{
			// without couplers the fieldbus type stays 0
			int fieldBusType = 0;
			// With no couplers on the segment the coupler type is never converted. The field bus
			// type stays 0, so a coupler type value read for an empty segment has no effect.
			if(couplerCount != 0)
				fieldBusType = Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser.SegmentTopologySettingsConverter.Instance().GetFiBaEnumValue(couplerType);

			// The ignore topology flag is passed on unchanged. TopologyRules decides how it
			// combines with the field bus type.
			return TopologyRules.CouplerAlarmsSupported(ignoreTopologySettings, fieldBusType);
		}
	}
}
