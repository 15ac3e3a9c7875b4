/*
 * Groups a segment's offline settings for the H1_I value. Two warning records are each writable to
 * the device under their own parameter name and are tagged with the Offline refresh type. Three
 * further values, all in mA, hold hysteresis and alarm limits.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
	public class H1_I_OfflineContainer 
                : PrireLin.Frameworks.DataObjects.DataObjectContainerBase
	{
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_I_LO_MR")]
		public H1_I_MIN_WarningConfigRecord WarningLow;
		[PrireLin.Frameworks.DataObjects.DeviceParameterWritable("H1_I_HI_MR")]
		[PrireLin.Frameworks.DataObjects.ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Offline)]
		public H1_I_MAX_WarningConfigRecord WarningHigh;
		/// <summary>
		/// Unlike the two records above, these three doubles have no DeviceParameterWritable
		/// attribute and no RefreshType context entry. No range attribute limits them.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.mA)]
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(20.0)]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject Hysteresis;
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(0.0)]
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.mA)]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject AlarmLowLimit;
		[PrireLin.Frameworks.DataObjects.NoConstraints]
		[PrireLin.Frameworks.DataObjects.ConstantDoubleDefault(6500.0)]
		[PrireLin.Frameworks.DataObjects.ConstantUnit(PrireLin.Services.Units.UnitEnum.mA)]
		public PrireLin.Frameworks.DataObjects.DoubleDataObject AlarmHighLimit;
	}
}
