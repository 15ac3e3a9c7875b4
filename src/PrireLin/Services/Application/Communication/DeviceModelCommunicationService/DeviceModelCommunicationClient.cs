using System;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace PrireLin.Services.Application.Communication.DeviceModelCommunicationService
{
     /// <summary>
    /// This enumeration summarizes all possible connection states.
    /// </summary>
    public enum EGetConnectionState
    {
        /// <summary>
        /// Network disconnected
        /// </summary>
        Disconnected = 0,

        /// <summary>
        /// Network connected
        /// </summary>
        Connected = 1,
    }

    /// <summary>
    /// This interface provides functionality to support the device model client interface
    /// in terms of handing over the responses related to the newly added device model operations.
    /// </summary>
    public interface IDeviceModelCommunicationClient: ITransactionManagementClient, ICommunicationManagementClient, IAbstractClient
    {
        #region Response related indications

        /// <summary>
        /// Accepts the response related to the ReadMultiple progress.
        /// </summary>
        /// <param name="totalTransactions">The total transactions that need to be completed for the request.</param>
        /// <param name="finishedTransactions">The transactions that have been finished until now.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        /// <param name="clientRef">The client reference.</param>
        void ReadMultipleProgressNotification(ConnectionHandle handle, int clientRef, Int32 totalTransactions, Int32 finishedTransactions);

        /// <summary>
        /// Accepts the response related to the WriteMultiple progress.
        /// </summary>
        /// <param name="totalTransactions">The total transactions that need to be completed for the request.</param>
        /// <param name="finishedTransactions">The transactions that have been finished until now.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        /// <param name="clientRef">The client reference.</param>
        void WriteMultipleProgressNotification(ConnectionHandle handle, int clientRef, Int32 totalTransactions, Int32 finishedTransactions);

        /// <summary>
        /// Accepts the response related to the ReadDeviceParametersRequest.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="result">The <see cref="CoDIAException"/> object returned by the operation.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="deviceParameters">The list of read parameters.</param>
        void ReadDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters);

        /// <summary>
        /// Accepts the response to the WriteDeviceParametersRequest.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="result">The <see cref="CoDIAException"/> object returned by the operation.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="deviceParameters">The list of written parameters.</param>
        void WriteDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters);

        /// <summary>
        /// Accepts the response to the GetConnectionStateRequest.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="result">The <see cref="CoDIAException"/> object returned by the operation.</param>
        /// <param name="state">The connection state.</param>
        void GetConnectionStateResponse(int requestId, CoDIAException result, EGetConnectionState state);
        #endregion
    }

    /// <summary>
    /// This interface provides functionality to support the device model server interface
    /// in terms of handing over the requests related to the newly added device model operations.
    /// </summary>
    public interface IDeviceModelCommunicationServer: ITransactionManagementServer, ICommunicationManagementServer, IAbstractServer
    {
        #region Request related indications

        /// <summary>
        /// Accepts the request to read a list of parameters.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="deviceParameters">The device paramters to read.</param>
        void ReadDeviceParametersRequest(int requestId, ConnectionHandle handle, int clientRef, DeviceParameterDescription[] deviceParameters);

        /// <summary>
        /// Accepts the request to write a list of parameters.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        /// <param name="clientRef">The client reference.</param>
        /// <param name="deviceParameters">The device paramters to write.</param>
        void WriteDeviceParametersRequest(int requestId, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters);

        /// <summary>
        /// Accepts the request to get the connection state.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        void GetConnectionStateRequest(int requestId, ConnectionHandle handle);
        #endregion
    }

    /// <summary>
    /// This interface provides functionality to support the device parameter monitoring client interface
    /// in terms of handing over the responses related to the monitoring of device parameters service.
    /// </summary>
    public interface IDeviceParameterMonitoringClient: IAbstractClient
    {
        #region Response related indications

        /// <summary>
        /// Accepts the notification of the requested device parameter values.
        /// </summary>
        /// <param name="handle">The DTM device connection handle.</param>
        /// <param name="deviceParameters">The monitored device paramaters for which the updated values are sent.</param>
        void DeviceParameterValueNotification(ConnectionHandle handle, DeviceParameterValue[] deviceParameters);

        /// <summary>
        /// Accepts the response of the start monitoring request.
        /// </summary>
        ///<param name="requestId">The ID of the request.</param>
        ///<param name="result">The outcome of the request.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        void MonitorDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle);

        /// <summary>
        /// Accepts the response of the stop monitoring request.
        /// </summary>
        ///<param name="requestId">The ID of the request.</param>
        ///<param name="result">The outcome of the request.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        void UnmonitorDeviceParametersResponse(int requestId, CoDIAException result, ConnectionHandle handle);

        /// <summary>
        /// Accepts the response of the invalidate monitored parameters request.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="result">The outcome of the request.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        void MonitoredDeviceParametersInvalidResponse(int requestId, CoDIAException result, ConnectionHandle handle);

        /// <summary>
        /// Accepts the respone of the signal changed context request.
        /// </summary>
        /// <param name="requestId">The ID of the request.</param>
        /// <param name="result">The outcome of the request.</param>
        /// <param name="handle">The DTM device connection handle.</param>
        void MonitoredDeviceParametersContextChangedResponse(int requestId, CoDIAException result, ConnectionHandle handle);

        #endregion
    }
}
