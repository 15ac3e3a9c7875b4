using System;
using System.Net;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// Interface to control the ALVATEC.
    /// </summary>
    /// <remarks>
    /// Use the SOAP interface defined in the ALVATEC.
    /// Even though most servers are located locally, there have been cases where we were remote-controlling another PC.
    /// To accomplish this, we also need to have the ALVATEC ready (though not necessarily running) on our local PC.
    /// </remarks>
    public interface IAlvatecServer : IDisposable
    {
        /// <summary>
        /// Gets or sets the URL of the ALVATEC.
        /// </summary>
        string Url { get; set; }

        /// <summary>
        /// Gets or sets the web proxy.
        /// </summary>
        IWebProxy Proxy { get; set; }

        /// <summary>
        /// Gets or sets the time (in ms) to wait before restarting a call due to a SOAP timeout.
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// Every call reports failure through the out parameter instead of throwing, so callers
        /// must check result before using the return value.
        /// </summary>
        AlvatecProtocolRevision GetRevision(out CoDIAException result);
        ALVATECConfig GetConfiguration(out CoDIAException result);
        void SetConfiguration(out CoDIAException result, ALVATECConfig configuration);
        PortHandle[] GetPorts(out CoDIAException result);
        AlvatecStatus GetStatus(out CoDIAException result);
        Alarm[] GetAlarmsAndWarnings(out CoDIAException result);
        ScanPortResult[] ScanPort(out CoDIAException result, ScanPortSettings[] settings);
        ModbusResponse[] DoModbus(out CoDIAException result, PortHandle port, ModbusRequest[] requests);
        /// <summary>
        /// The timeout is unsigned, so a negative value cannot be passed; keep the lock alive with
        /// RefreshLock before it expires.
        /// </summary>
        void Lock(out CoDIAException result, uint timeout);
        void Unlock(out CoDIAException result);
        void RefreshLock(out CoDIAException result);
        /// <summary>
        /// Only this member and GetMaxRequestTimeout put no result out parameter first, so any
        /// failure here is not reported through a CoDIAException.
        /// </summary>
        Boolean IsLocked();
        /// <summary>
        /// Unlike the other calls, the out parameter comes last; the returned array is indexed like
        /// comPorts.
        /// </summary>
        UInt32[] GetMaxRequestTimeout(String[] comPorts, out CoDIAException result);
        /// <summary>
        /// Connects or disconnects FAL DMA modbus client connection.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="port">The port.</param>
        /// <param name="dma">The DMA.</param>
        /// <param name="connectType">Operation type: 0 - disconnect, 1 - connect (keep daily registry), 2 - connect (with checking if station is under service in service registry != 0)</param>
        void ConnectDma(out CoDIAException result, PortHandle port, DmaHandle dma, uint connectType);
        /// <summary>
        /// Disconnects FAL DMA modbus client connection.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="port">The port.</param>
        /// <param name="dma">The DMA.</param>
        void DisconnectDma(out CoDIAException result, PortHandle port, DmaHandle dma);
        /// <summary>
        /// An empty subnet array is still a valid argument; the status object carries the outcome.
        /// </summary>
        FindNeighboursStatus FindNeighbours(out CoDIAException result, string[] remoteSubnets);
        UInt32[] LocateDiagGateways(out CoDIAException result, Boolean enable, string[] diagGateways);
        /// <summary>
        /// Calls are sent as a batch on one port, and the response array follows the order of
        /// calls.
        /// </summary>
        HessianCallResponseData[] HessianCalls(out CoDIAException result, PortHandle port, HessianCallData[] calls);
    }
}
