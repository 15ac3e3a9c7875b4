using PrireLin.DataTypes;

namespace Briririx.ZenraFen.Controls.Online
{
	/// <summary>
	/// The maintenance states a segment diagnosis's overall status (an int) is compared with:
	/// Inaccessible, no ADM reachable, is the NAMUR status NOT_CONNECTED.
	/// </summary>
	public static class DevMaintenanceStatus
	{
		public const int Inaccessible = (int)ENamurStatus.NOT_CONNECTED;
	}
}
