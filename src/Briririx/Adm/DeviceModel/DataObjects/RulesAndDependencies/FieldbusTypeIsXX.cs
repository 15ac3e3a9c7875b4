/*
 * Rules that mark their destination data object not applicable unless a fieldbus-type enumeration
 * argument holds one particular value. The abstract base only checks the contract, while each
 * subclass's Calculate compares the value against one enum member and stores the negated result in
 * IsNotApplicable.
 */
using System.ComponentModel;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Summary description for ApplicableIfFieldbusTypeIsXXRule.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public abstract class ApplicableIfFieldbusTypeIsXXRule : ArgumentListeningDependencyBase
	{
		#region IRule Member
		public override void PerformDbCChecks()
		{
			DbC.Require( this, this.Arguments.Length == 1, "ApplicableIfFieldbusTypeIsXXRule requires exactly one argument - C_FIELDBUS_TYPE" );
			// Calculate casts Arguments[0] to this enumeration type without checking, so this
			// precondition is what keeps that cast valid.
			DbC.Require( this, this.Arguments[0] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>, "argument shall be from type FieldbusTypeDataObject" );
			DbC.Require( this, this.DataObject.Writable, "Destination data object must be writeable" );
		}
		#endregion
	}

	/// <summary>
	/// Applicable only if the fieldbus type is Foundation Fieldbus.
	/// </summary>
	public class ApplicableIfFieldbusTypeIsFFRule : ApplicableIfFieldbusTypeIsXXRule
	{
		#region IRule Member
		/// <summary>
		/// With the value FF, IsNotApplicable becomes false; with PA, it becomes true.
		/// </summary>
		public override void Calculate(object sender)
		{
			((IDataObjectStateWritable)this.DataObject).IsNotApplicable = !(((GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>)this.Arguments[0]).Value == FieldbusTypeEnum.FF);
		}
		#endregion
	}

	/// <summary>
	/// Applicable only if the fieldbus type is PROFIBUS.
	/// </summary>
	public class ApplicableIfFieldbusTypeIsPARule : ApplicableIfFieldbusTypeIsXXRule
	{
		#region IRule Member
		/// <summary>
		/// With the value PA, IsNotApplicable becomes false; with FF, it becomes true.
		/// </summary>
		public override void Calculate(object sender)
		{
			((IDataObjectStateWritable)this.DataObject).IsNotApplicable = !(((GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>)this.Arguments[0]).Value == FieldbusTypeEnum.PA);
		}
		#endregion
	}
}
