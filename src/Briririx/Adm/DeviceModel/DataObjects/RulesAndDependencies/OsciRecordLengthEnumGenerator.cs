/*
 * Rebuilds the list of selectable oscilloscope record lengths whenever the user-capability
 * argument or the record-data-size argument changes. Each entry's label is a time, the record size
 * times the sample time times a cycle multiplier, and its value is that multiplier minus one.
 * GetRecordLengthTime turns such a value back into the same time.
 */
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	#region Using directives

	using System;
	using System.Collections.Generic;
	using PrireLin.Frameworks.BaseModules;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
	using BrinoLin.BasicDataTypes;
	using BrinoLin.Infrastructure.DesignByContract;
	using PrireLin.DataTypes;

	#endregion

	public class OsciRecordLengthEnumGenerator : ArgumentListeningDependencyBase
	{
		const int SamplingRate = 2 * 1000 * 1000;
		/// <summary>
		/// 1000 / 2,000,000 gives 0.0005 per sample, so 4000 samples give 2.0.
		/// </summary>
		const double SampleTimeMS = 1000.0 / SamplingRate;

		#region Overrides of ArgumentListeningDependencyBase

		public override void PerformDbCChecks()
		{
			DbC.Require(this, DataObject is EnumerationDataObject, "Target object must be of type 'NonExtendableEnumerationDataObject'!");
			DbC.Require(this, Arguments.Length == 2, "Exactly two argument are required!");
			DbC.Require(this, Arguments[0] is GenericEnumDataObject<EUserCapabilities>, "Argument must be of type 'GenericEnumDataObject<EUserCapabilities>'!");
			DbC.Require(this, Arguments[1] is NonExtendableEnumerationDataObject, "Argument must be of type 'NonExtendableEnumerationDataObject'!");
		}

		public override bool Calculatable()
		{
			// When the record size is not applicable, the only requirement for recalculating is a
			// secure capability value, and the base check is skipped.
			if (((IDataObjectStateWritable)Arguments[1]).IsNotApplicable)
			{
				return !((IDataObjectState)Arguments[0]).IsInsecure;
			}
			else
			{
				return base.Calculatable();
			}
		}

		public override void Calculate(object sender)
		{
			EnumerationDataObject targetObject = DataObject as EnumerationDataObject;
			bool allowServiceAccess = (Arguments[0] as GenericEnumDataObject<EUserCapabilities>).Value == EUserCapabilities.ServiceMode;
			// The enum value of the second argument is used directly as the sample count.
			int recordDataSize = (int)(Arguments[1] as NonExtendableEnumerationDataObject).Value;

			double TotalOsciTime = recordDataSize * SampleTimeMS;
			// Service mode offers multipliers up to 16 and other capabilities up to 4, so entry
			// values are 0, 1, 3, 7 and 15.
			var possibleExpandedCycleValues = allowServiceAccess ?
				new int[] { 1, 2, 4, 8, 16 } :
				new int[] { 1, 2, 4 };
			int osciCycle = targetObject.Value + 1;

			List<EnumerationListEntry> enumValues = new List<EnumerationListEntry>();

			foreach (int p in possibleExpandedCycleValues)
			{
				var val = TotalOsciTime * p;
                enumValues.Add(new EnumerationListEntry(new BrinoLin.BasicDataTypes.LocalizedStringValue(new BrinoLin.Infrastructure.Localization.UnlocalizedString("{0:0.000}", val)), p - 1));

				if (p == osciCycle) osciCycle = -1; // prevent adding twice
			}

			// For example, target value 7 outside service mode gives osciCycle 8, which no
			// multiplier matches, so it is appended as 8 times the base time with value 7 and the
			// current selection stays listed.
			if (osciCycle >= 0)
			{
				// add the expert value as well:
				var val = TotalOsciTime * osciCycle;
                enumValues.Add(new EnumerationListEntry(new BrinoLin.BasicDataTypes.LocalizedStringValue(new BrinoLin.Infrastructure.Localization.UnlocalizedString("{0:0.000}", val)), osciCycle - 1));
			}
			
			targetObject.EnumEntries = new EnumerationListValue(enumValues.ToArray());

			
		}
        #endregion

        /// <summary>
        /// Gets the OSCI record length in time format for a special enum value.
        /// </summary>
        /// <param name="recordLengthEnumValue">The Enum value</param>
        public static double GetRecordLengthTime(int recordLengthEnumValue, int recordDataSize)
        {
            double totalOsciTime = recordDataSize * SampleTimeMS;
            int expandedCycles = recordLengthEnumValue + 1;
            // For example, value 3 and size 4000 give 2.0 * 4 = 8.0, rounded to three decimals
            // like the labels.
            return Math.Round(totalOsciTime * expandedCycles, 3);
        }
    }
}
