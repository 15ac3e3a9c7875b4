// Stand-in for the property bag interface of the FDT COM interop (Jigfdt.COMInterop, the COM
// IPropertyBag through which a frame hands a DTM its saved data; not served by a package registry).
// No member of it is called.
namespace Jigfdt.COMInterop
{
	/// <summary>
	/// A frame's property bag of a DTM's saved data.
	/// </summary>
	public interface UCOMIPropertyBag
	{
	}
}
