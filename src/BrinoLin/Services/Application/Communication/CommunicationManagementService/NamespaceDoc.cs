/*
 * Declares only an empty public class in this namespace, with no members.
 */
#region Using directives


#endregion

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService {
	#region NamespaceDoc

	public class NamespaceDoc {}

	#endregion
}
