/*
 * Derives commissioning state from one DateTimeDataObject argument that holds the commissioning
 * date. CommissioningStatusRule writes a Boolean that is true once the date differs from
 * DateTime.MinValue. CommissioningInfoRule writes a localized text that embeds the date, or an
 * empty text. Both rules share the static IsCommissioned test, so they agree on what counts as
 * commissioned, and each requires a writable destination of the matching type.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	using System;
	using Briririx.DataTypes;
	using CoDIA;
	using BrinoLin.BasicDataTypes;
	using PrireLin;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

	/// <summary>
	/// Calculate that a commissioning has been executed based on commissioning timestamp
	/// </summary>
	public class CommissioningStatusRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			// plug-in parameter
			// 0: Commissioning Date
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.Arguments.Length == 1, "CommissioningStatusRule requires one argument");
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[0] is DateTimeDataObject, "Source data objects shall be from type DateTimeDataObject");

			// Destination DataObject
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.DataObject is BooleanDataObject, "Destination data objects shall be from type BooleanDataObject");
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.DataObject.Writable, "Destination data object must be writable");
		}

		public override void Calculate(object sender)
		{
			DateTime comStatusDate = ((DateTimeDataObject)(this.Arguments[0])).Value;

			// The Boolean is rebuilt from the date on every calculation, so a date reset to
			// DateTime.MinValue turns it back to false.
			this.DataObject.VariantValue = new BooleanValue(IsCommissioned(comStatusDate));
		}

		/// <summary>
		/// DateTime.MinValue marks the uncommissioned state. Any other date counts as commissioned,
		/// even one far in the past.
		/// </summary>
		public static bool IsCommissioned(DateTime date)
		{
			return (date != DateTime.MinValue);
		}
	}

	public class CommissioningInfoRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			// plug-in parameter
			// 0: Commissioning Date
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.Arguments.Length == 1, "CommissioningInfoRule requires one argument");
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[0] is DateTimeDataObject, "Source data objects shall be from type DateTimeDataObject");

			// Destination DataObject
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.DataObject is LocalizedStringDataObject, "Destination data object must be a LocalizedStringDataObject");
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.DataObject.Writable, "Destination data object must be writable");
		}

		public override void Calculate(object sender)
		{
			DateTime comDate = ((DateTimeDataObject)(this.Arguments[0])).Value;
			if (CommissioningStatusRule.IsCommissioned(comDate))
			{
				// The {0} placeholder is filled with comDate, the same date that just passed
				// IsCommissioned, so this text only appears once a date is set.
				this.DataObject.VariantValue = new LocalizedStringValue("DataTypes.Strings", "DiagnosticMessages.Segment.BaselineModeActive.Text", "35329d26-eb30-435d-a7a3-418117ec1be6", "Diagnosis based on commissioning run from {0}", "Text shown as message inside diagnostic message areas when baselinemode is active. Used in several GUIs. The placeholder is filled with last commissioning date", comDate);
			}
			else
			{
				// Clears the text when no commissioning date is set, so text built from an earlier
				// date does not stay behind.
				this.DataObject.VariantValue = LocalizedStringValue.Empty;
			}
		}
	}
}
