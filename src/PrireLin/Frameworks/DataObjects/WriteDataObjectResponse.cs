using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The answer to a write of one data object of the explicit data object communication
	/// (ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse is one).
	/// </summary>
	public class WriteDataObjectResponse : ServiceClientBaseData
	{
		public readonly IDataObjectBase DataObject;

		public WriteDataObjectResponse(int requestId, CoDIAException result, IDataObjectBase dataObject)
			: base(requestId, result)
		{
			DataObject = dataObject;
		}
	}
}
