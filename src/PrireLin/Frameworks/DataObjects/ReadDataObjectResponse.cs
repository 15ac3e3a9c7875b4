using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The answer to a read of one data object of the explicit data object communication
	/// (ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse is one).
	/// </summary>
	public class ReadDataObjectResponse : ServiceClientBaseData
	{
		public readonly IDataObjectBase DataObject;
		public readonly CoDIAValue Value;

		public ReadDataObjectResponse(int requestId, CoDIAException result, IDataObjectBase dataObject, CoDIAValue value)
			: base(requestId, result)
		{
			DataObject = dataObject;
			Value = value;
		}
	}
}
