/*
 * Declares the offline container for one monitored signal level that has only a low-side alarm: a
 * warning config record, an enable flag, a limit and a hysteresis. The attributes on each field
 * set its default, unit, label, persistence and device mapping. WarningLow and AlarmLowEnabled are
 * tagged for offline refresh and have named device parameters, while the two doubles carry only a
 * default and a unit.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
	///<summary>Offline data container <c>H1_SIGNAL_LEVEL_MIN_OfflineContainer</c> contains:</summary>
	public class H1_SIGNAL_LEVEL_MIN_OfflineContainer : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		/// <summary>
		/// Written through H1_SIGNAL_LEVEL_LO_MR during offline refresh; unlike AlarmLowEnabled it
		/// has no block-mode, default or persistence attribute.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_SIGNAL_LEVEL_LO_MR")]
		public H1_SIGNAL_LEVEL_MIN_WarningConfigRecord WarningLow;
		/// <summary>
		/// Only the low alarm exists for this quantity; it is written through its own
		/// out-of-service parameter and mapped from U8 to boolean.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode(PrireLin.Services.ProtocolSpecific.FF.EBlockMode.OOS)]
		[PrireLin.Frameworks.DataObjects.ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U8ToBoolean))]
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		[PrireLin.Frameworks.DataObjects.ConstantBooleanDefault(true)]
		[PrireLin.Frameworks.DataObjects.Persistent] 
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmLowEnabled", "7a3cac68-ca76-44ad-8ca7-a6c4b41b8ddf", "Alarm Low Enabled", "Alarm parameter")]
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_SIGNAL_LEVEL_LO_LO_OOS")]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject AlarmLowEnabled;
		/// <summary>
		/// Defaults in µV rms: low limit 200 with a 50 hysteresis.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.microvolt_rms)]
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(200.0)]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject AlarmLowLimit;
		/// <summary>
		/// Like the limit, this field carries no Persistent attribute; in this container only
		/// AlarmLowEnabled is marked persistent.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(50.0)]
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.microvolt_rms)]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject Hysteresis;
	}
}
