/*
 * Declares the offline container for a voltage quantity that has both a low and a high alarm: two
 * warning config records, two enable flags, two limits and one hysteresis. The warning records and
 * enable flags are tagged for offline refresh and each maps to its own named device parameter.
 * Both flags default to true, are persistent, and can be written only while the block is out of
 * service. The limits and the hysteresis are in volts and display one decimal place.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
	///<summary>Offline data container <c>H1_U_OfflineContainer</c> contains:</summary>
	public class H1_U_OfflineContainer 
                : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		/// <summary>
		/// The warning records are written through their named device parameters during offline
		/// refresh.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_U_LO_MR")]
		public H1_U_MIN_WarningConfigRecord WarningLow;
		/// <summary>
		/// Mirrors WarningLow but targets H1_U_HI_MR, and it uses the separate MAX record type
		/// rather than the MIN one.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_U_HI_MR")]
		public H1_U_MAX_WarningConfigRecord WarningHigh;

		/// <summary>
		/// The device stores the flag as U8, and the filter maps it to a boolean; it can only be
		/// written while the block is out of service.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_U_LO_LO_OOS")]
		[PrireLin.Frameworks.DataObjects.ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmLowEnabled", "6bca3ea1-5bb0-419c-baf7-068faa4a1064", "Alarm Low Enabled", "Alarm parameter")]
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		[PrireLin.Frameworks.DataObjects.ConstantBooleanDefault(true)]
		[PrireLin.Frameworks.DataObjects.Persistent] 
		[PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode(PrireLin.Services.ProtocolSpecific.FF.EBlockMode.OOS)]
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U8ToBoolean))]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject AlarmLowEnabled;
        
		/// <summary>
		/// Pairs with AlarmLowEnabled and has the same U8-to-boolean filter, true default and
		/// out-of-service rule, but it is written through H1_U_HI_HI_OOS. Because both flags
		/// default to true, both alarms start enabled.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_U_HI_HI_OOS")]
		[PrireLin.Frameworks.DataObjects.Persistent] 
		[PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF.DAWritableInBlockMode(PrireLin.Services.ProtocolSpecific.FF.EBlockMode.OOS)]
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantBooleanDefault(true)]
		[PrireLin.Frameworks.DataObjects.ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmHighEnabled", "7204df10-67ec-443d-9586-b043cc2b39fd", "Alarm High Enabled", "Alarm parameter")]
		[PrireLin.Frameworks.DataObjects.ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U8ToBoolean))]
		public PrireLin.Frameworks.DataObjects.BooleanDataObject AlarmHighEnabled;
        
		/// <summary>
		/// The limits and hysteresis carry no device parameter attribute, so they are not written
		/// through a named parameter here. Defaults in volts: low 9.0, high 32.0, hysteresis 0.8,
		/// shown to one decimal.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(9.0)]
		[PrireLin.Frameworks.DataObjects.ConstantFormatString("{0:0.0}")]
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.V)]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject AlarmLowLimit;
        
		/// <summary>
		/// The one-decimal format affects only how the value is displayed, not the stored double;
		/// for example, 31.96 is displayed as "32.0".
		/// </summary>
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(32.0)]
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.V)]
		[PrireLin.Frameworks.DataObjects.ConstantFormatString("{0:0.0}")]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject AlarmHighLimit;
        
		/// <summary>
		/// There is a single hysteresis field here, with no separate low and high values, and its
		/// default is 0.8 V.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.V)]
		[PrireLin.Frameworks.DataObjects.ConstantFormatString("{0:0.0}")]
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(0.8)]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject Hysteresis;
	}
}
