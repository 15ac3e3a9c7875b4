using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The answer to a write of several data objects of the explicit data object communication
	/// (ExplicitDataObjectCommunicationClientData.WriteMultipleDataObjectsResponse is one).
	/// </summary>
	public class WriteMultipleDataObjectsResponse : ServiceClientBaseData
	{
		public readonly int ClientRef;
		public readonly IDataObjectBase[] DataObjects;

		public WriteMultipleDataObjectsResponse(int requestId, CoDIAException result, int clientRef, IDataObjectBase[] dataObjects)
			: base(requestId, result)
		{
			ClientRef = clientRef;
			DataObjects = dataObjects;
		}
	}
}
