using System;
using BrinoLin.Infrastructure.Localization;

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

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
