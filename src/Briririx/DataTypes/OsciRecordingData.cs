using System;
using System.Globalization;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;

namespace Briririx.DataTypes
{
	/// <summary>
	/// What an oscilloscope recording is: its size and amplitude, the trigger it met, the fieldbus
	/// it was taken on, the device and software that recorded it, and the internal master's
	/// state at that time. The device model's recording container fills it in as the recording
	/// goes on.
	/// </summary>
	[Serializable]
	public class OsciRecordingData : ICloneable
	{
		public int DataSize;
		public bool IsRawData;
		public FieldbusTypeEnum FieldbusType;
		public LocalizedString TriggerEvent;
		public double TriggerPosition;
		public double TriggerLevel;
		public double RecordingAmplitude;
		public double RecordingLength;
		public DateTime RecordingDate;
		public string RecordingDevice;
		public string RecordingDeviceFwRevision;
		public LocalizedString RecordingSoftware;
		public string RecordingSoftwareVersion;
		public LocalizedString Description;
		public bool InternalMasterEnabled;
		public bool InternalMasterPrimaryModeEnabled;
		public double InternalMasterAdcCorrectionFactor;

		/// <summary>
		/// The oscilloscope data the recording fills (its samples still to come): its size, time,
		/// amplitude (the range is half of it), trigger and description in the GUI's language; the
		/// recording device and software, the trigger level and the internal master's state go with
		/// it as its further values.
		/// </summary>
		public OscilloscopeData CreateOscilloscopeData(IResourceManager resourceManager)
		{
			OscilloscopeData data = new OscilloscopeData(DataSize,
				IsRawData ? DataFilterState.Unfiltered : DataFilterState.Filtered,
				FieldbusType == FieldbusTypeEnum.PA ? PrireLin.Components.GUI.NativeControls.Oscilloscope.FieldbusType.ProfibusDP : PrireLin.Components.GUI.NativeControls.Oscilloscope.FieldbusType.FF_H1,
				RecordingLength, RecordingAmplitude / 2, Text(resourceManager, TriggerEvent), double.NaN, TriggerPosition, RecordingDate,
				Text(resourceManager, Description));
			data.MiscData["RecordingDevice"] = RecordingDevice ?? string.Empty;
			data.MiscData["RecordingDeviceFwRevision"] = RecordingDeviceFwRevision ?? string.Empty;
			data.MiscData["RecordingSoftware"] = Text(resourceManager, RecordingSoftware);
			data.MiscData["RecordingSoftwareVersion"] = RecordingSoftwareVersion ?? string.Empty;
			data.MiscData["TriggerLevel"] = TriggerLevel.ToString("R", CultureInfo.InvariantCulture);
			data.MiscData["InternalMasterEnabled"] = InternalMasterEnabled.ToString();
			data.MiscData["InternalMasterPrimaryModeEnabled"] = InternalMasterPrimaryModeEnabled.ToString();
			data.MiscData["InternalMasterAdcCorrectionFactor"] = InternalMasterAdcCorrectionFactor.ToString("R", CultureInfo.InvariantCulture);
			return data;
		}

		private static string Text(IResourceManager resourceManager, LocalizedString text)
		{
			return text == null ? string.Empty : resourceManager.GetString(text);
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
