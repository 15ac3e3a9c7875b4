/*
 * Groups the data objects that describe a measured value's limits: the actual minimum and maximum,
 * the low and high alarm and warning limits each with a BooleanDataObject beside it, plus a
 * hysteresis and a warning limit offset, all exposed read-only.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
	/// <summary>
	/// This IConfigurationLimits is an interface for the container that holds all Configuration Limits. 
	/// </summary>
	public interface IConfigurationLimits
	{
		DoubleDataObject ActualMinimum { get; }
		DoubleDataObject ActualMaximum { get; }
        DoubleDataObject AlarmLowLimit { get; }
		BooleanDataObject AlarmLowConfig { get; }
        DoubleDataObject AlarmHighLimit { get; }
		BooleanDataObject AlarmHighConfig { get; }
        DoubleDataObject WarningLowLimit { get; }
		BooleanDataObject WarningLowConfig { get; }
        DoubleDataObject WarningHighLimit { get; }
		BooleanDataObject WarningHighConfig { get; }
        DoubleDataObject Hysteresis { get; }
        DoubleDataObject WarningLimitOffset { get; }
	}
}
