/*
 * Copies the Boolean value of the rule's own data object into that object's IsApplicable flag, so
 * true makes it applicable and false makes it not applicable. The rule takes no arguments and may
 * only be attached to objects named IsListEntryValid or CONFIGURED.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	using System;
	using CoDIA;
	using BrinoLin.BasicDataTypes;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

	/// <summary>
	/// Uebernimmt den Boolean-Wert als Applicable-Zustand.
	/// </summary>
	internal class BooleanInvertedApplicableForwarderRule : ExtendedListeningDependencyBase
	{
		/// <summary>
		/// These are the names of the only two data objects PerformDbCChecks accepts as the target
		/// of this rule.
		/// </summary>
		private const string NameIsListEntryValid = "IsListEntryValid";
		private const string NameConfigured = "CONFIGURED";

		#region IDataObjectDependency Members

		public override void PerformDbCChecks()
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, Arguments.Length == 0, "No arguments needed!");
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, (DataObject.Name == BooleanInvertedApplicableForwarderRule.NameIsListEntryValid) ||
				(DataObject.Name == BooleanInvertedApplicableForwarderRule.NameConfigured), "Only CONFIGURED and IsListEntryValid may be processed here.");
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, DataObject is BooleanDataObject, "Without Arguments, DataObject must be BooleanDataObject");
		}

		public override void Calculate(object sender)
		{
			// The value and the applicability flag belong to the same object, so writing false
			// into it also makes that object report itself not applicable.
			if ((DataObject as BooleanDataObject).Value)
				this.DataObject.IsApplicable = true;
			else
				this.DataObject.IsApplicable = false;
		}

		#endregion
	}
}
