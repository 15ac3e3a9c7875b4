/*
 * Receives device-model communication callbacks on top of TransactionManagementClient. The two
 * progress notifications are implemented explicitly for IDeviceModelCommunicationClient, and each
 * raises the public event of the same name with the handle, client reference and transaction
 * counts. Read, write and connection-state responses are packed into
 * DeviceModelCommunicationClientData objects and handed to CoRoutine.ContinueSequence by request
 * id. Every callback ends with StimulusFinished. Dispose clears both progress events after the
 * base classes have cleared theirs.
 */
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using System;

namespace PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService
{
    public class DeviceModelCommunicationClient : TransactionManagementClient, IDeviceModelCommunicationClient
    {
        // public event delegate declarations
        public delegate void ReadWriteMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions);

        // public event declarations
        public event ReadWriteMultipleProgressNotification ReadMultipleProgressNotification;
        /// <summary>
        /// Both events share one delegate type, and the counts reach subscribers unchanged from the
        /// notification call.
        /// </summary>
        public event ReadWriteMultipleProgressNotification WriteMultipleProgressNotification;

		#region Event Notification Member Functions
		/// <summary>
		/// Event Notification Handler for event: ReadMultipleProgressNotification
		/// </summary>
        void IDeviceModelCommunicationClient.ReadMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
        {
            // Because this method is an explicit interface implementation, the bare name inside
            // the class refers to the event field. This test and the call therefore target the
            // subscribers, not this method.
            if (ReadMultipleProgressNotification != null)
                ReadMultipleProgressNotification(handle, clientRef, totalTransactions, finishedTransactions);
            // Runs whether or not anyone subscribed, as in the other callbacks.
            StimulusFinished();
        }


		/// <summary>
		/// Event Notification Handler for event: WriteMultipleProgressNotification
		/// </summary>
        void IDeviceModelCommunicationClient.WriteMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
        {
            // Follows the same pattern as the read notification: inside the class the name refers
            // to the write event field.
            if (WriteMultipleProgressNotification != null)
                WriteMultipleProgressNotification(handle, clientRef, totalTransactions, finishedTransactions);
            StimulusFinished();
        }


		#endregion
		#region Response Member Functions
        public void ReadDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
        {
            // The trace records the whole parameter array reference along with the handle and
            // client reference.
            LogTrace.Method.Enter(this, "ReadDeviceParametersResponse", requestId, result, handle, clientRef, deviceParameters);

            // The client reference travels with the handle and parameters, so the resumed sequence
            // gets back the value it sent.
            DeviceModelCommunicationClientData.ReadDeviceParametersResponse data = 
                new DeviceModelCommunicationClientData.ReadDeviceParametersResponse(
                requestId, result, handle, clientRef, deviceParameters);

            // continue the blocked sequence
            CoRoutine.ContinueSequence(requestId, data);

            StimulusFinished();            
        }

        public void WriteDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
        {
            LogTrace.Method.Enter(this, "WriteDeviceParametersResponse", requestId, result, handle, clientRef, deviceParameters);

            // This is built the same way as the read response, but as a distinct type, so the
            // waiting sequence can tell a write response from a read response.
            DeviceModelCommunicationClientData.WriteDeviceParametersResponse data = 
                new DeviceModelCommunicationClientData.WriteDeviceParametersResponse(
                requestId, result, handle, clientRef, deviceParameters);

            // continue the blocked sequence
            CoRoutine.ContinueSequence(requestId, data);

            StimulusFinished();            
        }

        /// <summary>
        /// This response has no handle or client reference, because its data class derives straight
        /// from ServiceClientBaseData.
        /// </summary>
        public void GetConnectionStateResponse(int requestId, CoDIAException result, EGetConnectionState state)
        {
            LogTrace.Method.Enter(this, "GetConnectionStateResponse", requestId, result, state);

            DeviceModelCommunicationClientData.GetConnectionStateResponse data =
                new DeviceModelCommunicationClientData.GetConnectionStateResponse(
                requestId, result, state);

            // continue the blocked sequence
            CoRoutine.ContinueSequence(requestId, data);

            // Marks this stimulus done after the sequence has been handed its data.
            StimulusFinished();
        }

 		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			// The base call clears LockStateChanged and then ConnectionAborted before these events
			// are cleared.
			base.Dispose (disposing);
			if (disposing)
			{
				// I do null out only the event handlers here.
				// This is a general in development rule that all event
				// handlers are nulled out, but the publish/subscribe mechanism
				// which these services follow requires that these references remain
				// for the time that this client object is subscribed.
				
				// events:
                ReadMultipleProgressNotification = null;
                // With disposing false, both progress events keep their subscribers.
                WriteMultipleProgressNotification = null;
			}
		}

		#endregion
    }//class DeviceModelCommunicationClient

}//namespace
