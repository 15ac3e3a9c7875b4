using System;
using Briririx.Services.History.Reader;
using Briririx.Services.CommonLibrary;
using System.Text;

namespace Briririx.Services.History.Converter
{
	/// <summary>
	/// This element is used to convert time parameters in either time of counter or world time, using a specific conversion function.
	/// </summary>
	public class HCDate : HCComplexDataElement
	{
		/// <summary>
		/// Converter chosen by the caller, for example ConvertSyncTime2DateTime, so that sync
		/// markers become empty cells.
		/// </summary>
		private readonly DateConverterDelegate _dateConverter;
		private readonly int _timeZoneOffsetInSec;
		private readonly CommonFunctions.EAdmTime _mode;

		/// <summary>
		/// This constructor creates a HCDate element which requires a time conversion.
		/// The _name parameter is used as XML tag to scan for ACT, MIN and MAX values as specified by the given mask.
		/// </summary>
		/// <param name="_name">Name and XML tag to scan for values.</param>
		/// <param name="_mask">Value selection mask (ACT, MIN, MAX)</param>
		/// <param name="dateConverter">The function which is used to convert the time value in either UTI of world time.</param>
		/// <param name="timeZoneOffsetInSec">Time zone offset for world time in seconds.</param>
		/// <param name="mode">Time mode: Time of counter or world time.</param>
		public HCDate(string _name, Mask _mask, DateConverterDelegate dateConverter, int timeZoneOffsetInSec, CommonFunctions.EAdmTime mode)
			: base(_name, _mask)
		{
			_dateConverter = dateConverter;
			_timeZoneOffsetInSec = timeZoneOffsetInSec;
			_mode = mode;
		}

		/// <summary>
		/// A HCDate element whose converter gets no time zone offset (UTC).
		/// </summary>
		public HCDate(string _name, Mask _mask, DateConverterDelegate dateConverter)
			: this(_name, _mask, dateConverter, 0, CommonFunctions.EAdmTime.UTC)
		{
		}

		/// <summary>
		/// This constructor creates a HCDate element which requires a time conversion.
		/// The _name parameter is used as CSV column name 
		/// The _tag parameter is used as XML tag to scan for ACT, MIN and MAX values as specified by the given mask.
		/// </summary>
		/// <param name="_name">Column name for CSV output.</param>
		/// <param name="_tag">Name and XML tag to scan for values.</param>
		/// <param name="_mask">Value selection mask (ACT, MIN, MAX)</param>
		/// <param name="dateConverter">The function which is used to convert the time value in either UTI of world time.</param>
		/// <param name="timeZoneOffsetInSec">Time zone offset for world time in seconds.</param>
		/// <param name="mode">Time mode: Time of counter or world time.</param>
		public HCDate(string _name, string _tag, Mask _mask, DateConverterDelegate dateConverter, int timeZoneOffsetInSec, CommonFunctions.EAdmTime mode)
			: base(_name, _tag, _mask)
		{
			_dateConverter = dateConverter;
			_timeZoneOffsetInSec = timeZoneOffsetInSec;
			_mode = mode;
		}

		/// <summary>
		/// Returns the time of counter value as DateTime.
		/// </summary>
		/// <param name="element">HR element which is used to find the ACT element.</param>
		/// <returns>Device specific time of the counter.</returns>
		public DateTime GetValue(HRDataElement element)
		{
			// Expects a complex element; any other element type gives null here and throws.
			HRComplexDataElement actElement = element as HRComplexDataElement;
			return _dateConverter(
				Convert.ToUInt32(actElement.Act), _timeZoneOffsetInSec, _mode);
		}

		/// <summary>
		/// Writes a selection of the time/date values to a string stream.
		/// </summary>
		/// <param name="ctx">History XML context information.</param>
		/// <param name="seperator">CSV output seperation character.</param>
		/// <param name="element">History XML element which is used to find the ACT, MIN and MAX values.</param>
		/// <returns>A string containing a selection of time values created by the converter function which is used for time offset adjustments.</returns>
		public override string addValuesToStream(HCContext ctx, string seperator, HRDataElement element)
		{
			StringBuilder buffer = new StringBuilder();
			// The element must be complex and must carry every value selected by the mask.
			HRComplexDataElement actElement = element as HRComplexDataElement;

			// The order ACT, MIN, MAX, each followed by a separator, has to match the tag header
			// and getLength.
			if ((mask & Mask.ACT) != 0)
			{
				buffer.Append(HistoryConverter.ConvertDateTimeToOleString(
					_dateConverter(Convert.ToUInt32(actElement.Act), _timeZoneOffsetInSec, _mode)));
				buffer.Append(seperator);
			}
			if ((mask & Mask.MIN) != 0)
			{
				buffer.Append(HistoryConverter.ConvertDateTimeToOleString(
					_dateConverter(Convert.ToUInt32(actElement.Min), _timeZoneOffsetInSec, _mode)));
				buffer.Append(seperator);
			}
			if ((mask & Mask.MAX) != 0)
			{
				buffer.Append(HistoryConverter.ConvertDateTimeToOleString(
					_dateConverter(Convert.ToUInt32(actElement.Max), _timeZoneOffsetInSec, _mode)));
				buffer.Append(seperator);
			}
			return buffer.ToString();
		}

		/// <summary>
		/// The definition of the time conversion function.
		/// </summary>
		/// <param name="utcDate">ADM time stamp.</param>
		/// <param name="mode">Time mode: Time of counter or world time.</param>
		/// <returns>The converted date/time value.</returns>
		public delegate DateTime DateConverterDelegate(uint utcDate, int timeZoneOffsetInSec, CommonFunctions.EAdmTime mode);
	}
}
