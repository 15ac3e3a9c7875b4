using BrinoLin.Infrastructure.Localization;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The FDT 1.2 host's run-time information: the frame application it runs in and the DTM
	/// instance's resource manager.
	/// </summary>
	public class HostRuntimeInformation
	{
		public HostRuntimeInformation(FrameApplicationInformation frameApplicationInformation, IResourceManager resourceManager)
		{
			FrameApplicationInformation = frameApplicationInformation;
			ResourceManager = resourceManager;
		}

		public FrameApplicationInformation FrameApplicationInformation { get; private set; }

		public IResourceManager ResourceManager { get; private set; }
	}
}
