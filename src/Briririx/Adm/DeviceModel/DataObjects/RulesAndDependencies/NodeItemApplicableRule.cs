/*
 * Decides whether the rule's data object is not applicable, and for real device parameters whether
 * device access is denied. It works from a capability bitmask argument, an addressing-supported
 * Boolean and optional further arguments. Calculate unpacks two to four arguments by position and
 * type. A missing-capability test alone sets both outcomes; otherwise it ORs the fieldbus type,
 * addressing, second Boolean and extra condition tests. The result goes to RecordIsNotApplicable
 * for records and to IsNotApplicable for other objects.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	using CoDIA;
	using BrinoLin.BasicDataTypes;
	using Briririx.DataTypes;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

	/// <summary>
	/// Loeschen aehnlich der NPG, CapabilitiesGuiItemOptionalApplicableRule.
	/// Bezieht sich auf die HistoryGroupBox 
	/// </summary>
	internal class NodeItemApplicableRule : ArgumentListeningDependencyBase
	{
		private const string NameConfigured = "CONFIGURED";
		/// <summary>
		/// This is the fieldbus type the item belongs to; it is compared only when a fieldbus type
		/// argument is present.
		/// </summary>
		public FieldbusTypeEnum FieldbusType { get; set; }
		/// <summary>
		/// These are the required capability bits; a value of zero turns off the capability test in
		/// Calculate.
		/// </summary>
		public AdmCapabilities AdmCapabilities { get; set; }

		#region IDataObjectDependency Members

		public override void PerformDbCChecks()
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, this.Arguments.Length != 0, "No arguments given!");
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, (this.DataObject.Name != NodeItemApplicableRule.NameConfigured), "CONFIGURED bit may not be processed here.");
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, this.Arguments[0] is CapabilitiesDataObject, "Arguments[0] must be CapabilitiesDataObject");
			BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, this.Arguments[1] is BooleanDataObject, "Arguments[1] must be BooleanDataObject");
			// The allowed layouts are two arguments; three, with the third a Boolean or a fieldbus
			// type; or four, with the third a Boolean and the fourth a Boolean or a fieldbus type.
			if (this.Arguments.Length > 2)
			{
				if (this.Arguments.Length > 3)
				{
					BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, this.Arguments.Length == 4, "This dependency does not support more than 4 arguments");
					BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, this.Arguments[2] is BooleanDataObject, "if Arguments.Length == 4, Arguments[2] must be BooleanDataObject");
					BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, this.Arguments[3] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> || this.Arguments[3] is BooleanDataObject, "if Arguments.Length == 4, Arguments[3] must be FieldbusTypeDataObject or BooleanDataObject");
				}
				else
				{
					BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, this.Arguments[2] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> || this.Arguments[2] is BooleanDataObject, "if Arguments.Length == 3, Arguments[2] must be FieldbusTypeDataObject or BooleanDataObject");
				}
			}
		}

		public override void Calculate(object sender)
		{
			IDataObjectBase oparent;
			oparent = this.DataObject as IDataObjectBase;

			CapabilitiesDataObject capObj;
			capObj = this.Arguments[0] as CapabilitiesDataObject;
			GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> fieldbusTypeObj = null;
			BooleanDataObject pabSupportedObj = null;
			BooleanDataObject additionalConditionObj = null;
			BooleanDataObject addressingSupported;

			addressingSupported = this.Arguments[1] as BooleanDataObject;

			// A third argument is told apart by its type: a Boolean fills pabSupportedObj, and
			// anything else is taken as the fieldbus type.
			if (this.Arguments.Length == 3)
			{
				if (this.Arguments[2] is BooleanDataObject)
					pabSupportedObj = this.Arguments[2] as BooleanDataObject;
				else
					fieldbusTypeObj = this.Arguments[2] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;
			}
			else if (this.Arguments.Length == 4)
			{
				pabSupportedObj = this.Arguments[2] as BooleanDataObject;
				if (this.Arguments[3] is BooleanDataObject)
					additionalConditionObj = this.Arguments[3] as BooleanDataObject;
				else
					fieldbusTypeObj = this.Arguments[3] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;

			}
			bool updateApplicableValue, updateDeviceAccessDeniedValue;

			// Check if all needed capabilities are present (and if so, set original default Value)
			if (AdmCapabilities != (AdmCapabilities)0 && (capObj.Value & (ulong)AdmCapabilities) == 0)
			{
				updateApplicableValue = true;
				updateDeviceAccessDeniedValue = true;
			}
			else
			{
				updateDeviceAccessDeniedValue = false;
				// This is different from NPG - we also take the boolean value as second argument, not just FieldbusTypeEnum
				if (fieldbusTypeObj != null)
				{
					// A differing fieldbus type on its own makes the item not applicable. A
					// matching or absent type falls back to the addressing-supported flag.
					if (fieldbusTypeObj.Value != this.FieldbusType)
						updateApplicableValue = true;
					else
						updateApplicableValue = !addressingSupported.Value;
				}
				else
					updateApplicableValue = !addressingSupported.Value;

				if (pabSupportedObj != null)
				{
					// This is ORed in, so a false second Boolean makes the item not applicable;
					// with arguments [caps, true, false] the result is true.
					updateApplicableValue |= !pabSupportedObj.Value;
				}

				if (additionalConditionObj != null) // are there any further conditions for the item?
				{
					if (!additionalConditionObj.Value)
						updateApplicableValue = true;
				}
			}

			// Calculate now
			if (oparent.IsRecord)
				(oparent as IRecordDataObjectBase).RecordIsNotApplicable = updateApplicableValue;
			else
				oparent.IsNotApplicable = updateApplicableValue;

			// Access denial is only written to device parameters that are not virtual, and other
			// objects keep their current flag.
			if (oparent.IsDeviceParameter && !oparent.IsVirtualDeviceParameter)
				oparent.IsDeviceAccessDenied = updateDeviceAccessDeniedValue;
		}

		#endregion
	}
}
