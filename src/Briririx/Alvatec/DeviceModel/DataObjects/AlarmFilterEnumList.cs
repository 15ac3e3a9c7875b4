/*
 * Supplies the fixed set of alarm-filter choices as enumeration list entries through the
 * IEnumerationListProvider GetList method. Each entry pairs a localized name with a localized help
 * text and carries the integer value of one EAlarmFilter member, so a selection can be mapped back
 * to that enum. Eight choices are returned: showing everything, showing only alarm or warning
 * entries, and the same restricted to the last hour, 6 hours, day, week, month or year.
 */
using System.Collections.Generic;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.DataTypes;

namespace Briririx.Alvatec.DeviceModel.DataObjects
{
	/// <summary>
	/// Holds no list state of its own; every call to GetList builds the entries afresh from
	/// literals.
	/// </summary>
	public class AlarmFilterEnumList : IEnumerationListProvider
	{
		/// <summary>
		/// GetList builds its entries without reading this field, so the returned list is the same
		/// whatever value it holds.
		/// </summary>
		public EAlarmFilter Enumeration;

		/// <summary>
		/// Returns a new array on each call, so a caller that changes the returned list does not
		/// affect later calls; the array order, from show all through last year, is the order
		/// callers receive.
		/// </summary>
		public IList<PrireLin.DataTypes.EnumerationListEntry> GetList()
		{
			// Each entry takes a display name, a help text and a value. Both texts are
			// LocalizedStringValue objects built from the Alvatec.Strings set, a key following the
			// pattern AlarmFilterEnum.<member> and <member>Help, an identifier string, English
			// text, a short description and an empty argument array. The value is the enum member
			// cast to int, so entries follow the enum's numbering rather than their position: for
			// example the third entry carries (int)EAlarmFilter.ShowOnlyErrorsLastHour, whatever
			// number that is.
			return new [] {
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowAll", "f5ee6687-c7c8-4e27-ae64-eb923755ec56", "Show all", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowAllHelp", "69700687-b809-4c00-892b-baa9240881ae", "Show all entries, whether good or alarm/warning", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowAll),
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrors", "7b73e517-7036-421a-b82a-470279c166fb", "Show only error entries", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsHelp", "83c61424-99d1-4088-af39-7d2d0b4f5282", "Show only alarm/warning entries", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowOnlyErrors),
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastHour", "a20569b9-6dd1-468e-b6de-ad56fbac61e6", "Show only error entries (last hour)", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastHourHelp", "99f2deb6-e5fe-4a0c-9ce1-318c543d73d9", "Show only entries that had an alarm or a warning within the last hour", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowOnlyErrorsLastHour),
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLast6Hours", "8384b6ff-f948-4171-b84c-35ec788606a5", "Show only error entries (last 6 hours)", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLast6HoursHelp", "18dc7938-45d4-4846-9aa5-87f3a407baef", "Show only entries that had an alarm or a warning within the last 6 hours", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowOnlyErrorsLast6Hours),
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastDay", "cb19238b-33b4-4af6-8717-80e7d962ff1b", "Show only error entries (last day)", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastDayHelp", "e9f8aef2-0ab2-4b2b-860f-fc7c27dd7be1", "Show only entries that had an alarm or a warning within the last day", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowOnlyErrorsLastDay),
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastWeek", "98938f19-f399-4817-94e6-4d5276f3c32a", "Show only error entries (last week)", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastWeekHelp", "710833b5-f8db-4bd5-99ea-2506cb22188b", "Show only entries that had an alarm or a warning within the last wekk", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowOnlyErrorsLastWeek),
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastMonth", "fb930fde-e961-4812-937a-5e9b199c5a4b", "Show only error entries (last month)", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastMonthHelp", "c7ecec53-929e-497b-86e1-14a9157c3c2a", "Show only entries that had an alarm or a warning within the last month", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowOnlyErrorsLastMonth),
				new EnumerationListEntry(new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastYear", "64b44753-5adc-403b-bd93-1ed67d6f1f65", "Show only error entries (last year)", "AlarmFilter Enumeration element", new object[0]), new LocalizedStringValue("Alvatec.Strings", "AlarmFilterEnum.ShowOnlyErrorsLastYearHelp", "c7331a40-c448-4105-8acf-83be8fcf0356", "Show only entries that had an alarm or a warning within the last year", "AlarmFilter Enumeration element help", new object[0]), (int)EAlarmFilter.ShowOnlyErrorsLastYear)
			};
		}
	}

}
