namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// How the FDH-1 is powered, as its snapshot system block carries it (a byte). Only the number of
	/// the fieldbus-powered mode is known from the callers (the management GUI refuses downloads in it).
	/// </summary>
	public enum Fdh1PowerModeEnum : byte
	{
		FieldbusPowered = 3
	}
}
