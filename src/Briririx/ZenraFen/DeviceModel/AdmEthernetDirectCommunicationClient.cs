/*
 * Turns asynchronous device-model responses into resumed coroutine sequences, and passes
 * read/write-multiple progress on to event subscribers. Each response handler logs entry and packs
 * its arguments into the matching DeviceModelCommunicationClientData response object. It then
 * passes that object to CoRoutine.ContinueSequence under the same requestId and calls
 * StimulusFinished. The two parameter handlers first strip two named context entries from every
 * parameter. Progress notifications arrive through explicit IDeviceModelCommunicationClient
 * methods, which invoke the private delegate fields behind the public events and also end with
 * StimulusFinished.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Logging;

using BrinoLin.Services.Implementation.Clients.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

using PrireLin.Services;
using BrinoLin.Services;
using PrireLin.Services.Application;
using PrireLin.Services.Application.Communication;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using CoDIA;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace Briririx.ZenraFen.DeviceModel
{
    /// <summary>
    /// Client for the transactions communication
    /// </summary>
    public class AdmEthernetDirectCommunicationClient : TransactionManagementClient, IDeviceModelCommunicationClient
    {
        #region Delegates
        /// <summary>
        /// Progress is reported as finishedTransactions out of totalTransactions for one connection
        /// handle and client reference, for example 4 of 10 done.
        /// </summary>
        public delegate void ReadWriteMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions);
        #endregion

        #region Events

        /// <summary>
        /// Backing delegate for the read progress event; it is null while nobody is subscribed,
        /// which the explicit interface method checks before invoking.
        /// </summary>
        private ReadWriteMultipleProgressNotification ReadMultipleProgressNotificationImpl;
        public event ReadWriteMultipleProgressNotification ReadMultipleProgressNotification
        {
            // Delegate.Combine appends the handler, so subscribing the same handler twice makes it
            // run twice per notification; Delegate.Remove takes out its last occurrence.
            add { ReadMultipleProgressNotificationImpl = (ReadWriteMultipleProgressNotification)Delegate.Combine(ReadMultipleProgressNotificationImpl, value); }
            remove { ReadMultipleProgressNotificationImpl = (ReadWriteMultipleProgressNotification)Delegate.Remove(ReadMultipleProgressNotificationImpl, value); }
        }

        private ReadWriteMultipleProgressNotification WriteMultipleProgressNotificationImpl;
        public event ReadWriteMultipleProgressNotification WriteMultipleProgressNotification
        {
            add { WriteMultipleProgressNotificationImpl = (ReadWriteMultipleProgressNotification)Delegate.Combine(WriteMultipleProgressNotificationImpl, value); }
            remove { WriteMultipleProgressNotificationImpl = (ReadWriteMultipleProgressNotification)Delegate.Remove(WriteMultipleProgressNotificationImpl, value); }
        }

        /// <summary>
        /// The backing delegate is private, so within this class this explicit interface method is
        /// the only place that raises the read progress event.
        /// </summary>
        void IDeviceModelCommunicationClient.ReadMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
        {
            if (ReadMultipleProgressNotificationImpl != null) this.ReadMultipleProgressNotificationImpl(handle, clientRef, totalTransactions, finishedTransactions);
            // StimulusFinished runs whether or not any subscriber exists.
            StimulusFinished();
        }

        /// <summary>
        /// Same flow as the read notification, using the write delegate.
        /// </summary>
        void IDeviceModelCommunicationClient.WriteMultipleProgressNotification(ConnectionHandle handle, int clientRef, int totalTransactions, int finishedTransactions)
        {
            if (WriteMultipleProgressNotificationImpl != null) this.WriteMultipleProgressNotificationImpl(handle, clientRef, totalTransactions, finishedTransactions);
            StimulusFinished();
        }
        #endregion

        #region Methods
        /// <summary>
        /// All servers and clients are obliged to provide a disposable interface
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Call superclass destructors
            base.Dispose(disposing);

            // Subscribers are dropped only on explicit disposal, not when disposing is false.
            if (disposing)
            {
                //Events are no longer charged
                ReadMultipleProgressNotificationImpl = null;
                WriteMultipleProgressNotificationImpl = null;

            }
        }
        #endregion

        #region Stimuli
        ///<summary>
        /// Answer to Asynchronous Function: ReadDeviceParameters
        ///</summary>
        public void ReadDeviceParametersResponse(
            int requestId,
            CoDIAException result,
            ConnectionHandle handle,
            int clientRef,
            DeviceParameterValue[] deviceParameters)
        {
            LogTrace.Method.Enter(this, "ReadDeviceParametersResponse", requestId, result, handle, clientRef, deviceParameters);

            // deviceParameters must not be null, since the loop enumerates it directly; each
            // Context is changed in place, so the array passed on below holds the same, now
            // stripped, objects.
            foreach (DeviceParameterValue variable in deviceParameters)
            {
                variable.Context.Remove("Adm.ModbusAddress");
                variable.Context.Remove("AlvatecPort.ComPort");
            }
            DeviceModelCommunicationClientData.ReadDeviceParametersResponse retVal = new DeviceModelCommunicationClientData.ReadDeviceParametersResponse(requestId, result, handle, clientRef, deviceParameters);
            // The requestId ties this response to the sequence that issued the read; retVal is
            // what that sequence receives when it continues.
            CoRoutine.ContinueSequence(requestId, retVal);
            // StimulusFinished comes after ContinueSequence, so it runs once the hand-off call has
            // returned.
            StimulusFinished();
        }
        ///<summary>
        /// Answer to Asynchronous Function: WriteDeviceParameters
        ///</summary>
        public void WriteDeviceParametersResponse(
            int requestId,
            CoDIAException result,
            ConnectionHandle handle,
            int clientRef,
            DeviceParameterValue[] deviceParameters)
        {
            LogTrace.Method.Enter(this, "WriteDeviceParametersResponse", requestId, result, handle, clientRef, deviceParameters);

            // Same in-place stripping as the read response, applied to the parameters returned by
            // the write.
            foreach (DeviceParameterValue variable in deviceParameters)
            {
                variable.Context.Remove("Adm.ModbusAddress");
                variable.Context.Remove("AlvatecPort.ComPort");
            }
            DeviceModelCommunicationClientData.WriteDeviceParametersResponse retVal = new DeviceModelCommunicationClientData.WriteDeviceParametersResponse(requestId, result, handle, clientRef, deviceParameters);
            CoRoutine.ContinueSequence(requestId, retVal);
            StimulusFinished();
        }
        ///<summary>
        /// Answer to Asynchronous Function: GetConnectionState
        ///</summary>
        public void GetConnectionStateResponse(
            int requestId,
            CoDIAException result,
            EGetConnectionState state)
        {
            LogTrace.Method.Enter(this, "GetConnectionStateResponse", requestId, result, state);
            DeviceModelCommunicationClientData.GetConnectionStateResponse retVal = new DeviceModelCommunicationClientData.GetConnectionStateResponse(requestId, result, state);
            // There is no parameter data here, so only the result and state are packaged before
            // resuming.
            CoRoutine.ContinueSequence(requestId, retVal);
            StimulusFinished();
        }
        #endregion

    }
}
