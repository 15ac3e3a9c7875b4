/*
 * Lists the selectable history recording periods as an enum nested in HistoryPeriodEnumList. Each
 * member has a numeric value and two attributes. One carries the label and the other the help
 * text. Each attribute gives an assembly name, a resource key, an identifier, default English text
 * and a category, so that each choice can show a label and help text. The summary comments repeat
 * the label text, and no logic runs here.
 */
using System;
using PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	/// <summary>
	/// Definition of the HistoryPeriodEnum enum list
	/// </summary>
	public class HistoryPeriodEnumList
	{
		/// <summary>
		/// Each value is the recording interval in minutes: 4 hours is 4 × 60 = 240, 24 hours is
		/// 1440, and 7 days is 7 × 1440 = 10080. The values are sparse. A cast from an integer such
		/// as 300 gives an unnamed value, and Enum.IsDefined returns false for it.
		/// default(HistoryPeriodEnum) is 0, which no member has. The labels pair each interval with
		/// a recording length that holds roughly one hundred entries: 17 days at 4 hours is 102
		/// entries, 50 days at 12 hours is 100, and 2 years at 7 days is about 104.
		/// </summary>
		public enum HistoryPeriodEnum
		{
			///<summary> Recording interval: 4 hours; Recording length: 17 days [Enum Value, &quot;625d3ffe-4199-472d-903c-34f0a2647e56&quot;]</summary>
			[EnumEntryLabel("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp4h.Label","f27faf80-d059-484d-acde-6a3c8f34bc0e", "Recording interval: 4 hours; Recording length: 17 days", "Enum Value")]
			[EnumEntryHelp("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp4h.Help","625d3ffe-4199-472d-903c-34f0a2647e56", "A History entry is created every 4 hours. After 17 days the first History entry is overwritten.", "Enum Value")]
			Hp4h = 240,

			///<summary> Recording interval: 8 hours; Recording length: 34 days [Enum Value, &quot;a1f7436b-9852-4efd-a490-5541d4da9f64&quot;]</summary>
			[EnumEntryLabel("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp8h.Label","3b124362-0d76-4981-9ece-522378838a08", "Recording interval: 8 hours; Recording length: 34 days", "Enum Value")]
			[EnumEntryHelp("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp8h.Help","a1f7436b-9852-4efd-a490-5541d4da9f64", "A History entry is created every 8 hours. After 34 days the first History entry is overwritten", "Enum Value")]
			Hp8h = 480,

			///<summary> Recording interval: 12 hours; Recording length: 50 days [Enum Value, &quot;e0647767-54cd-40cf-9224-850b9d16f3d4&quot;]</summary>
			[EnumEntryLabel("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp12h.Label","7e6263e7-6345-489d-84e4-f5808c5ac8b0", "Recording interval: 12 hours; Recording length: 50 days", "Enum Value")]
			[EnumEntryHelp("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp12h.Help","e0647767-54cd-40cf-9224-850b9d16f3d4", "A History entry is created every 12 hours. After 50 days the first History entry is overwritten", "Enum Value")]
			Hp12h = 720,

			///<summary> Recording interval: 24 hours; Recording length: 3 months [Enum Value, &quot;19f07008-15e6-453b-b944-09ba423bc072&quot;]</summary>
			[EnumEntryLabel("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp24h.Label","59180eca-81ad-483a-af91-1147b937ef5e", "Recording interval: 24 hours; Recording length: 3 months", "Enum Value")]
			[EnumEntryHelp("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp24h.Help","19f07008-15e6-453b-b944-09ba423bc072", "A History entry is created every 24 hours. After 3 months the first History entry is overwritten", "Enum Value")]
			Hp24h = 1440,

			///<summary> Recording interval: 2 days; Recording length: 6 months [Enum Value, &quot;4e390509-4519-4fdf-ba18-8f3664d69994&quot;]</summary>
			[EnumEntryLabel("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp2d.Label","7fc5d477-84bc-4273-a47a-e100e966ac9f", "Recording interval: 2 days; Recording length: 6 months", "Enum Value")]
			[EnumEntryHelp("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp2d.Help","4e390509-4519-4fdf-ba18-8f3664d69994", "A History entry is created every 2 days. After 6 months the first History entry is overwritten", "Enum Value")]
			Hp2d = 2880,

			///<summary> Recording interval: 4 days; Recording length: 1 year [Enum Value, &quot;6d31d903-d0d2-495b-8031-7bed3ccbc9c8&quot;]</summary>
			[EnumEntryLabel("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp4d.Label","5dce2ebe-fc56-40f0-afe7-fc2eb045aced", "Recording interval: 4 days; Recording length: 1 year", "Enum Value")]
			[EnumEntryHelp("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp4d.Help","6d31d903-d0d2-495b-8031-7bed3ccbc9c8", "A History entry is created every 4 days. After 1 year the first History entry is overwritten", "Enum Value")]
			Hp4d = 5760,

			///<summary> Recording interval: 7 days; Recording length: 2 years [Enum Value, &quot;60db4be0-8e63-482d-91e9-966bf690f532&quot;]</summary>
			[EnumEntryLabel("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp7d.Label","4d04c6f3-9050-4cf5-90e1-2c1bb5f30238", "Recording interval: 7 days; Recording length: 2 years", "Enum Value")]
			[EnumEntryHelp("Briririx.Adm.DeviceModel","HistoryPeriodEnum.Hp7d.Help","60db4be0-8e63-482d-91e9-966bf690f532", "A History entry is created every 7 days. After 2 years the first History entry is overwritten", "Enum Value")]
			Hp7d = 10080,

		}
	}
}
