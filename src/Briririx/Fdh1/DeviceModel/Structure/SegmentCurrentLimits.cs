/*
 * Groups the alarm and warning settings for segment current. The static import brings in the H1_I
 * template types that each field uses.
 */
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Fdh1.DeviceModel.Structure
{
		public class SegmentCurrentLimits : DataObjectContainerBase
		{
				[ProcessClassAttributes]
				public AlarmHighConfigOnline AlarmHighConfig;

				[ProcessClassAttributes]
				public AlarmLowConfigOnline AlarmLowConfig;

				/// <summary>
				/// Unlike the two alarm configs, the warning limits and the hysteresis are marked
				/// IsNotApplicable.
				/// </summary>
				[ProcessClassAttributes][IsNotApplicable]
				public WarningHighLimit WarningHighLimit;

				[ProcessClassAttributes][IsNotApplicable]
				public WarningLowLimit WarningLowLimit;

				[ProcessClassAttributes][IsNotApplicable]
				public Hysteresis Hysteresis;
		}
}
