// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: the data set lock of the frame
// application (IFdtContainer's LockDataSet/UnlockDataSet: a DTM asks for the right to change its
// data set, which the frame grants to one at a time). Kept in an interface of its own here, so
// that a frame without a lock implements IFdtContainer alone.
namespace Jigfdt.Fdt100
{
	public interface IFdtContainerDataSet
	{
		bool LockDataSet(string systemTag);

		bool UnlockDataSet(string systemTag);
	}
}
