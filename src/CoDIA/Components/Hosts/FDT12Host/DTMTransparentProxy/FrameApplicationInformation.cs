namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The frame application a DTM runs in; its name is null where the frame does not tell it
	/// (IFdtContainerInformation).
	/// </summary>
	public class FrameApplicationInformation
	{
		public FrameApplicationInformation(string applicationFrameName)
		{
			ApplicationFrameName = applicationFrameName;
		}

		public string ApplicationFrameName { get; private set; }
	}
}
