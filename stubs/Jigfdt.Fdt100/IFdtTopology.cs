// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: the frame application's project
// topology, as a DTM asks it for its parents, its children and the DTM objects of other nodes.
// Node lists are documents <DtmSystemTagList><DtmSystemTag systemTag="..."/></DtmSystemTagList>.
namespace Jigfdt.Fdt100
{
	public interface IFdtTopology
	{
		/// <summary>The nodes directly below the node of the system tag.</summary>
		string GetChildNodes(string systemTag);

		/// <summary>The nodes directly above the node of the system tag.</summary>
		string GetParentNodes(string systemTag);

		/// <summary>The DTM object of the node (IDtm), held for the caller until released; null where there is none.</summary>
		object GetDtmForSystemTag(string systemTag);

		/// <summary>Gives back a DTM object the caller got with GetDtmForSystemTag.</summary>
		bool ReleaseDtmForSystemTag(string systemTag);
	}
}
