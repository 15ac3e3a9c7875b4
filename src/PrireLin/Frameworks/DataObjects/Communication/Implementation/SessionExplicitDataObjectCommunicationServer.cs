using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Communication.Implementation
{
	/// <summary>
	/// The explicit data object communication of a session (SetSession) over another one (SetServer,
	/// e.g. a main port's direct communication): the requests go to that server; before data objects
	/// are written the session is frozen, unless none of them asks for it (FreezeBeforeWrite), so
	/// that the user does not change the session while the device takes it. Requests started
	/// without a context run in the sequence domain given.
	/// </summary>
	public class SessionExplicitDataObjectCommunicationServer : IExplicitDataObjectCommunicationServer
	{
		private readonly string _sequenceDomain;
		private IExplicitDataObjectCommunicationServer _server;
		private IDataObjectSession _session;
		private ExplicitDataObjectCommunicationClient _client;

		public SessionExplicitDataObjectCommunicationServer(string sequenceDomain)
		{
			DbC.RequireParameterNotNull(this, sequenceDomain);
			_sequenceDomain = sequenceDomain;
		}

		public void SetServer(IExplicitDataObjectCommunicationServer server)
		{
			_server = server;
		}

		public void SetSession(IDataObjectSession session)
		{
			_session = session;
		}

		/// <summary>
		/// The client of the session's requests (kept with the session's communication).
		/// </summary>
		public void SetClient(ExplicitDataObjectCommunicationClient client)
		{
			_client = client;
		}

		private IExplicitDataObjectCommunicationServer Server(ref SequenceContext context)
		{
			DbC.RequireMemberNotNull(this, _server);
			if (context == null)
			{
				context = new SequenceContext(_sequenceDomain);
			}
			return _server;
		}

		private void FreezeFor(IDataObjectBase[] dataObjects)
		{
			if (_session == null || _session.Frozen)
			{
				return;
			}
			foreach (IDataObjectBase dataObject in dataObjects)
			{
				DataObjectBase data = dataObject as DataObjectBase;
				if (data != null && data.FreezeBeforeWrite)
				{
					_session.Freeze();
					return;
				}
			}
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
			IExplicitDataObjectCommunicationServer server = Server(ref context);
			FreezeFor(new[] { dataObject });
			server.Sequence_WriteDataObjectRequest(context, dataObject);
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
			IExplicitDataObjectCommunicationServer server = Server(ref context);
			FreezeFor(dataObjects);
			server.Sequence_WriteMultipleDataObjectsRequest(context, clientRef, dataObjects);
		}

		public void Sequence_WriteMultipleDataObjectValuesRequest(SequenceContext context, int clientRef, IDataObjectBase[] dataObjects, CoDIAValue[] values)
		{
			IExplicitDataObjectCommunicationServer server = Server(ref context);
			FreezeFor(dataObjects);
			server.Sequence_WriteMultipleDataObjectValuesRequest(context, clientRef, dataObjects, values);
		}

		public void Sequence_MonitoredParametersInvalidRequest(SequenceContext context, IDataObjectBase[] dataObjects)
		{
			Server(ref context).Sequence_MonitoredParametersInvalidRequest(context, dataObjects);
		}
	}
}
