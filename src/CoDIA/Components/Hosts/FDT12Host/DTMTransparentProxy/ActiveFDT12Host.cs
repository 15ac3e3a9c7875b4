namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>The FDT 1.2 host a DTM is active in.</summary>
	public class ActiveFDT12Host
	{
		public ActiveFDT12Host(FDT12Host host)
		{
			FDT12Host = host;
		}

		public FDT12Host FDT12Host { get; private set; }
	}
}
