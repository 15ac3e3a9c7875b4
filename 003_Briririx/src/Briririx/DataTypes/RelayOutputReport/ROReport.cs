using System;

namespace Briririx.DataTypes.RelayOutputReport
{
	/// <summary>
	/// A relay output report: the commissioning settings worked out for an HD2-DM-A.RO, kept in the
	/// snapshot store's relay output container under its Id (a GUID string).
	/// </summary>
	[Serializable]
	public class ROReport
	{
		public string Id;
	}
}
