/*
 * Session-only container that extends H1_I_OnlineContainer with two boolean alarm-enable flags,
 * each defaulting to false and unconstrained.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
	[SessionOnlyContainer]
	public class H1_I_OnlineSessionContainer : H1_I_OnlineContainer
	{
		[ConstantBooleanDefault(false)]
		[NoConstraints]
		public BooleanDataObject AlarmLowEnabled;

		[ConstantBooleanDefault(false)]
		[NoConstraints]
		public BooleanDataObject AlarmHighEnabled;

		public H1_I_OnlineSessionContainer()
		{}
	}
}
