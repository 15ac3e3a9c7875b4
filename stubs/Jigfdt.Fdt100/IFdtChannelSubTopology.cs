// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: a DTM's channel as the frame tells
// it of the children placed below it or taken away (the frame asks first, then adds or removes) and
// of a child's changed parameters.
namespace Jigfdt.Fdt100
{
	public interface IFdtChannelSubTopology
	{
		bool ValidateAddChild(string childSystemTag);

		bool OnAddChild(string childSystemTag);

		bool OnChildParameterChanged(string childSystemTag);

		bool ValidateRemoveChild(string childSystemTag);

		bool OnRemoveChild(string childSystemTag);
	}
}
