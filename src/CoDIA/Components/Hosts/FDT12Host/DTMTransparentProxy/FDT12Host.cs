namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>The FDT 1.2 host of a DTM: what it knows while it runs.</summary>
	public class FDT12Host
	{
		public FDT12Host(HostRuntimeInformation hostRuntimeInformation)
		{
			HostRuntimeInformation = hostRuntimeInformation;
		}

		public HostRuntimeInformation HostRuntimeInformation { get; private set; }
	}
}
