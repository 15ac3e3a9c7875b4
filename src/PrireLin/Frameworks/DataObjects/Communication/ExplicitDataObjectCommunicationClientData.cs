/*
 * Groups the responses that end the explicit data object communication's requests, each carrying
 * the request id, the result as a CoDIAException, and the request's data objects. The single read,
 * single write and multiple write responses reuse the framework's response classes unchanged,
 * while the device value and multiple read responses add their own fields.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Communication
{
	/// <summary>
	/// The responses of the explicit data object communication (IExplicitDataObjectCommunicationServer):
	/// each the sequence result of its request, with the request's data objects.
	/// </summary>
	public static class ExplicitDataObjectCommunicationClientData
	{
		/// <summary>
		/// Adds nothing to its base class; it only names the type within this group.
		/// </summary>
		public class ReadDataObjectResponse : PrireLin.Frameworks.DataObjects.ReadDataObjectResponse
		{
			public ReadDataObjectResponse(int requestId, CoDIAException result, IDataObjectBase dataObject, CoDIAValue value)
				: base(requestId, result, dataObject, value)
			{
			}
		}

		/// <summary>
		/// The value as the device holds it, not stored in the data object.
		/// </summary>
		public class ReadDataObjectDeviceValueResponse : ServiceClientBaseData
		{
			public readonly IDataObjectBase DataObject;
			public readonly CoDIAValue DeviceValue;

			/// <summary>
			/// Both fields are readonly and are set only here.
			/// </summary>
			public ReadDataObjectDeviceValueResponse(int requestId, CoDIAException result, IDataObjectBase dataObject, CoDIAValue deviceValue)
				: base(requestId, result)
			{
				DataObject = dataObject;
				DeviceValue = deviceValue;
			}
		}

		public class WriteDataObjectResponse : PrireLin.Frameworks.DataObjects.WriteDataObjectResponse
		{
			public WriteDataObjectResponse(int requestId, CoDIAException result, IDataObjectBase dataObject)
				: base(requestId, result, dataObject)
			{
			}
		}

		public class ReadMultipleDataObjectsResponse : ServiceClientBaseData
		{
			/// <summary>
			/// The number the request was started with, the same one the client's progress
			/// notifications carry, so a handler can match a notification to its response.
			/// </summary>
			public readonly int ClientRef;
			public readonly IDataObjectBase[] DataObjects;

			public ReadMultipleDataObjectsResponse(int requestId, CoDIAException result, int clientRef, IDataObjectBase[] dataObjects)
				: base(requestId, result)
			{
				ClientRef = clientRef;
				DataObjects = dataObjects;
			}
		}

		/// <summary>
		/// Like the single write response, a named subclass that passes clientRef and the data
		/// objects on to the framework's type.
		/// </summary>
		public class WriteMultipleDataObjectsResponse : PrireLin.Frameworks.DataObjects.WriteMultipleDataObjectsResponse
		{
			public WriteMultipleDataObjectsResponse(int requestId, CoDIAException result, int clientRef, IDataObjectBase[] dataObjects)
				: base(requestId, result, clientRef, dataObjects)
			{
			}
		}
	}
}
