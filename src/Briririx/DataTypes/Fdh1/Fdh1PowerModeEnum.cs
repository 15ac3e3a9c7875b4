using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// How the FDH-1 is powered, as its snapshot system block carries it (a byte). Only the number of
	/// the fieldbus-powered mode is known from the callers (the management GUI refuses downloads in it).
	/// </summary>
	public enum Fdh1PowerModeEnum : byte
	{
		[EnumEntryLabel("Briririx.DataTypes.Strings", "Fdh1PowerModeEnum.FieldbusPowered", "b66f2f23-6559-4c0c-ab44-a28209eb3480", "Fieldbus powered", "How the FDH-1 is powered.")]
		FieldbusPowered = 3
	}
}
