// Stand-in for the FDT 1.2 COM interop assembly Jigfdt.Fdt100 (the FDT interfaces between a frame
// application, a DTM and its user interface; not served by a package registry). Only the members
// that the suite and the frame stand-in (stubs/FdtFrame) call.
namespace Jigfdt.Fdt100
{
	/// <summary>
	/// The DTM as the frame application sees it.
	/// </summary>
	public interface IDtm
	{
		/// <summary>Hands the DTM its system tag and the frame that hosts it.</summary>
		bool Environment(string systemTag, IFdtContainer container);

		/// <summary>
		/// Hands the DTM the frame's user information (FDT user information XML: the element
		/// UserInformation with the user's userLevel, e.g. operator or maintenance).
		/// </summary>
		bool Config(string userInformation);

		/// <summary>Creates the DTM's data set with default values for the given device type.</summary>
		bool InitNew(string deviceType);

		/// <summary>The functions the DTM offers in the given operation state, as FDT function XML.</summary>
		string GetFunctions(string operationState);

		/// <summary>Starts a function that has no user interface of its own.</summary>
		bool InvokeFunctionRequest(string invokeId, string functionCall);

		/// <summary>Tells the DTM to release all it holds before the frame lets it go.</summary>
		bool ReleaseDtm();

		/// <summary>The DTM's parameters (the DTMParameterSchema document: its device type and DtmDevice).</summary>
		string GetParameters(string parameterPath);

		/// <summary>Sets the DTM's parameters (a document as GetParameters gives it: its DtmDevice's tag, busAddress ...).</summary>
		bool SetParameters(string parameterPath, string xmlDocument);
	}
}
