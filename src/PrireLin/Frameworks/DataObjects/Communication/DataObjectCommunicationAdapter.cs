using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Frameworks.DataObjects.Communication
{
	/// <summary>
	/// The explicit data object communication over a connection that its owner opened itself on a
	/// device model communication (ConnectionHandle, SetCommunicationServers): data objects are read
	/// and written as their device parameters on that connection. Requests started without a
	/// context run in the adapter's sequence domain. Disposing it ends its use (the owner closes
	/// the connection).
	/// </summary>
	public class DataObjectCommunicationAdapter : IExplicitDataObjectCommunicationServer, IDisposable
	{
		private readonly string _sequenceDomain;
		private IDeviceModelCommunicationServer _communication;
		private ExplicitDataObjectCommunicationClient _client;

		public DataObjectCommunicationAdapter(string sequenceDomain)
		{
			DbC.RequireParameterNotNull(this, sequenceDomain);
			_sequenceDomain = sequenceDomain;
		}

		/// <summary>
		/// The connection the data objects are read and written on.
		/// </summary>
		public ConnectionHandle ConnectionHandle { get; set; }

		/// <summary>
		/// The client of the requests' answers (kept with the connection).
		/// </summary>
		public void SetExplicitClient(ExplicitDataObjectCommunicationClient client)
		{
			_client = client;
		}

		/// <summary>
		/// The device model communication the connection is open on; the second is taken where the
		/// first is null.
		/// </summary>
		public void SetCommunicationServers(IDeviceModelCommunicationServer communication, IDeviceModelCommunicationServer secondCommunication)
		{
			_communication = communication ?? secondCommunication;
		}

		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			IsDisposed = true;
			_communication = null;
		}

		private IExplicitDataObjectCommunicationServer Server(ref SequenceContext context)
		{
			DbC.Require(this, !IsDisposed, "The data object communication adapter is disposed");
			DbC.RequireMemberNotNull(this, _communication);
			if (context == null)
			{
				context = new SequenceContext(_sequenceDomain);
			}
			return new ExplicitDataObjectCommunicationServer(_communication, ConnectionHandle);
		}

		public void Sequence_ReadDataObjectRequest(SequenceContext context, IDataObjectBase dataObject)
		{
			Server(ref context).Sequence_ReadDataObjectRequest(context, dataObject);
		}

		public void Sequence_ReadDataObjectDeviceValueRequest(SequenceContext context, IDataObjectBase dataObject)
		{
			Server(ref context).Sequence_ReadDataObjectDeviceValueRequest(context, dataObject);
		}

		public void Sequence_WriteDataObjectRequest(SequenceContext context, IDataObjectBase dataObject)
		{
			Server(ref context).Sequence_WriteDataObjectRequest(context, dataObject);
		}

		public void Sequence_ReadMultipleDataObjectsRequest(SequenceContext context, int clientRef, params IDataObjectBase[] dataObjects)
		{
			Server(ref context).Sequence_ReadMultipleDataObjectsRequest(context, clientRef, dataObjects);
		}

		public void Sequence_ReadMultipleDataObjectDeviceValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, IDictionary[] contexts)
		{
			Server(ref context).Sequence_ReadMultipleDataObjectDeviceValuesRequest(context, clientRef, dataObjects, contexts);
		}

		public void Sequence_WriteMultipleDataObjectsRequest(SequenceContext context, int clientRef, params IDataObjectBase[] dataObjects)
		{
			Server(ref context).Sequence_WriteMultipleDataObjectsRequest(context, clientRef, dataObjects);
		}

		public void Sequence_WriteMultipleDataObjectValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, CoDIAValue[] values)
		{
			Server(ref context).Sequence_WriteMultipleDataObjectValuesRequest(context, clientRef, dataObjects, values);
		}

		public void Sequence_MonitoredParametersInvalidRequest(SequenceContext context, IDataObjectBase[] dataObjects)
		{
			Server(ref context).Sequence_MonitoredParametersInvalidRequest(context, dataObjects);
		}
	}
}
