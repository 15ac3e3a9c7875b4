// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100: the frame application's project
// topology, as a DTM asks it for its parents, its children and the DTM objects of other nodes, and
// has it create or delete its children (of a DTM type in the frame's catalogue).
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

		/// <summary>The DTMs the frame can create (DTMInformationSchema: each DTM's information, IDtmInformation).</summary>
		string GetDtmInfoList();

		/// <summary>Creates a DTM of the device type (a document with its fdt:DtmDeviceType's fdt:VersionInformation) below the node of the system tag; the new DTM (IDtm), null where none is created or its parent refuses it.</summary>
		object CreateChild(string deviceType, string systemTag);

		/// <summary>Deletes the node of the system tag (and the nodes below it), once its parent agrees.</summary>
		bool DeleteChild(string systemTag);
	}
}
