namespace PrireLin.Services
{
	/// <summary>
	/// The string resource table of PrireLin.Services: enum labels name it by type, and its full
	/// name is the resource namespace the resource manager looks their texts up in. No table is
	/// shipped, so the labels' default texts are shown.
	/// </summary>
	public class Strings
	{
	}
}
