// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: a DTM's channels, through which its
// child DTMs communicate and below which the frame places them (each channel object serves the
// children as IFdtCommunication and IFdtChannelSubTopology).
namespace Jigfdt.Fdt100
{
	public interface IDtmChannel
	{
		System.Collections.ICollection GetChannels();
	}
}
