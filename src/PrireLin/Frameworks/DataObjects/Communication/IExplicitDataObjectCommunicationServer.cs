using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Communication
{
	/// <summary>
	/// Communication that reads and writes the data objects of a device model explicitly (not by
	/// subscription), as sequences: each request ends with the matching response of
	/// ExplicitDataObjectCommunicationClientData as the sequence result. The device model's main port
	/// gets it for the identification of the device, the sessions for their commands.
	/// </summary>
	public interface IExplicitDataObjectCommunicationServer
	{
		void Sequence_ReadDataObjectRequest(SequenceContext context, IDataObjectBase dataObject);

		void Sequence_ReadDataObjectDeviceValueRequest(SequenceContext context, IDataObjectBase dataObject);

		void Sequence_WriteDataObjectRequest(SequenceContext context, IDataObjectBase dataObject);

		/// <summary>
		/// Reads the data objects; clientRef names the request in the client's progress notifications.
		/// </summary>
		void Sequence_ReadMultipleDataObjectsRequest(SequenceContext context, int clientRef, params IDataObjectBase[] dataObjects);

		void Sequence_ReadMultipleDataObjectDeviceValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, System.Collections.IDictionary[] contexts);

		void Sequence_WriteMultipleDataObjectsRequest(SequenceContext context, int clientRef, params IDataObjectBase[] dataObjects);

		/// <summary>
		/// Writes the values (one for each data object) to the device, not the data objects' own.
		/// </summary>
		void Sequence_WriteMultipleDataObjectValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, CoDIAValue[] values);

		/// <summary>
		/// Tells the communication that the device values of the data objects are no longer valid.
		/// </summary>
		void Sequence_MonitoredParametersInvalidRequest(SequenceContext context, IDataObjectBase[] dataObjects);
	}
}
