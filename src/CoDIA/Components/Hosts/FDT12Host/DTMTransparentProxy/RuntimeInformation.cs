using Jigfdt.Fdt100;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// What a DTM knows of where it runs: its system tag and frame application (IDtm.Environment)
	/// and the FDT 1.2 host it is active in (set when the DTM starts its device application).
	/// </summary>
	public class RuntimeInformation
	{
		public RuntimeInformation(string systemTag, IFdtContainer frameApplication, ActiveFDT12Host activeFDT12Host)
		{
			SystemTag = systemTag;
			FrameApplication = frameApplication;
			ActiveFDT12Host = activeFDT12Host;
		}

		public string SystemTag { get; private set; }

		public IFdtContainer FrameApplication { get; private set; }

		public ActiveFDT12Host ActiveFDT12Host { get; private set; }
	}
}
