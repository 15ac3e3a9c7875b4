// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: IDtmEvents' OnParameterChanged (a DTM
// tells the frame that its parameters changed; the frame tells the DTM's parent). Kept in an
// interface of its own here, as IFdtContainerDataSet, so that a frame that follows no parameter
// changes implements IDtmEvents alone.
namespace Jigfdt.Fdt100
{
	public interface IDtmParameterEvents
	{
		void OnParameterChanged(string systemTag, string parameterPath);
	}
}
