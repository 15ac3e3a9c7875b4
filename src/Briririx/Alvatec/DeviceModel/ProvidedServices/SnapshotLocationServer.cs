/*
 * Answers snapshot-location queries from the main port's communication settings. The port is fixed
 * at construction. The client that receives answers must be set through SetClient before any
 * request arrives, and each request is answered immediately with the current settings.
 */
using System;

using BrinoLin.BasicDataTypes; 
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation;
using BrinoLin.Infrastructure.Exceptions;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.BaseModules;

using Briririx.Services.Application.SnapshotLocationService;

namespace Briririx.Alvatec.DeviceModel.ProvidedServices
{
	public class SnapshotLocationServer : ServiceBase, ISnapshotLocationServer
	{
		/// <summary>
		/// Stays null until SetClient is called; GetSnapshotLocationRequest requires it.
		/// </summary>
		ISnapshotLocationClient _client;

		readonly StaticMainPort _mainPort;

		public SnapshotLocationServer(StaticMainPort mainPort)
		{
			DbC.RequireParameterNotNull(this,mainPort);

			_mainPort = mainPort;
		}

        /// <summary>
        /// Calling this again replaces the previous client, so later responses go only to the
        /// latest one.
        /// </summary>
        public void SetClient(ISnapshotLocationClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            _client = client;           // assign it to the object-variable
        }
		

		//------------------------------------------------------------------------
		void ISnapshotLocationServer.GetSnapshotLocationRequest(int requestId)
		{
			DbC.RequireMemberNotNull(this, _mainPort);
			DbC.RequireMemberNotNull(this, _client);

			// Echoes requestId so the client can match the reply. The location is read as an I32
			// and cast to EnumSnapshotLocation, and the file value is sent alongside even when the
			// location is not a file. The Guid is always empty.
			_client.GetSnapshotLocationResponse(requestId, CoDIAException.Success, 
				(EnumSnapshotLocation)((I32DataObject)_mainPort.AlvatecDataset.CommSettings.SnapshotLocation).Value,
				_mainPort.AlvatecDataset.CommSettings.SnapshotLocationFile.Value, 
				Guid.Empty);
		}	 
	}
}
