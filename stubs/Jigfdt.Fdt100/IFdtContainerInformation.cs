// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: the name of the frame application a
// DTM runs in (the DTM host keeps it as its FrameApplicationInformation; IFdtContainer's members
// name none). Kept in an interface of its own here, as IFdtContainerDataSet, so that a frame
// that names none implements IFdtContainer alone.
namespace Jigfdt.Fdt100
{
	public interface IFdtContainerInformation
	{
		/// <summary>The frame application's name, null where it names none.</summary>
		string ApplicationName { get; }
	}
}
