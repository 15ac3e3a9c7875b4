/*
 * Wraps another device-model communication server and forwards every request to it, but first
 * checks and tags the connection-related requests with the online device model's Modbus address
 * and IP address. OpenConnectionRequest records both values; read, write, state, close and abort
 * then require that a connection was opened and that the live values still match the recorded
 * ones. Close and abort clear the recorded Modbus address, so open must come before any of these
 * calls. Transaction, lock and unlock requests pass through with no checks.
 */
namespace Briririx.ZenraFen.DeviceModel
{
  using CoDIA;
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Infrastructure.DesignByContract;
  using BrinoLin.Services.Application.Communication;
  using BrinoLin.Services.Application.Communication.CommunicationManagementService;
  using BrinoLin.Services.Application.Communication.TransactionManagementService;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
  using PrireLin.Services.Application.Communication.TransactionManagementService;
  using Briririx.ZenraFen.DeviceModel.Structure;

  public class AdmEthernetDeviceModelCommunicationServerWrapper : IDeviceModelCommunicationServer
  {
    /// <summary>
    /// Inner server that receives every request after this wrapper has checked it and added context
    /// entries.
    /// </summary>
    private readonly IDeviceModelCommunicationServer _server;
    /// <summary>
    /// Source of the online device model; it is read again on every call, so the checks compare
    /// against its current values.
    /// </summary>
    private readonly StaticMainPort _staticMainPort;

    private string _openedIpAddress;

    /// <summary>
    /// Modbus address recorded at open, or -1 when no connection is open; Close and Abort set it
    /// back to -1, and the later checks require it to be above 0, so an address of 0 recorded at
    /// open fails them just like the closed state.
    /// </summary>
    private int _openedAdmConnection = -1;

    /// <summary>
    /// Read through on each access rather than cached, so a change in the main port's model is seen
    /// at once.
    /// </summary>
    private SystemOnlineDeviceModel OnlineDeviceModel
    {
      get { return _staticMainPort.OnlineDeviceModel; }
    }

    /// <summary>
    /// Both arguments are stored before the contract check, which rejects a null server or main
    /// port.
    /// </summary>
    public AdmEthernetDeviceModelCommunicationServerWrapper(IDeviceModelCommunicationServer server, StaticMainPort staticMainPort)
    {
      this._server = server;
      this._staticMainPort = staticMainPort;
      DbC.RequireMemberNotNull(this, this._server, this._staticMainPort);
    }

    /// <summary>
    /// Forwarded unchanged; unlike the connection requests, this needs no prior open and adds no
    /// context.
    /// </summary>
    public void ExecuteTransactionsRequest(int requestId, ConnectionHandle handle, string lockReference, TransactionRequestBase[] transactions)
    {
      _server.ExecuteTransactionsRequest(requestId, handle, lockReference, transactions);
    }

    public void LockConnectionRequest(int requestId, ConnectionHandle handle)
    {
      _server.LockConnectionRequest(requestId, handle);
    }

    public void UnlockConnectionRequest(int requestId, ConnectionHandle handle, string lockReference)
    {
      _server.UnlockConnectionRequest(requestId, handle, lockReference);
    }

    /// <summary>
    /// This a selective filter for the AdmEthernetDeviceModelCommunicationServer and is used to
    /// inform the server, here that the OnlineDeviceModel.ResourceBlock.IP_ADDRESS must be taken into
    /// account for aborting the connection.
    /// </summary>
    public void AbortConnectionRequest(int requestId, ConnectionHandle handle, AbortRequestParameters parameters)
    {
      DbC.Require(this, _openedAdmConnection > 0, "No Direct Communication opened");
      // The live Modbus address must equal the one recorded at open; for example, an open at
      // address 5 followed by a model change to 6 fails here.
      DbC.Require(this, _openedAdmConnection == OnlineDeviceModel.MODBUS_ADDRESS.Value, "MODBUS_ADDRESS between OpenConnectionRequest and AbortConnectionRequest divers");
      DbC.Require(this, OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value.Length > 0, "OnlineDeviceModel.ResourceBlock.IP_ADDRESS is empty");
      DbC.Require(this, _openedIpAddress == OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value, "IP_ADDRESS between OpenConnectionRequest and AbortConnectionRequest divers");
      ((DeviceModelCommunicationAbortRequestParameters)parameters).Context.Add("Adm.ModbusAddress", OnlineDeviceModel.MODBUS_ADDRESS.VariantValue);
      ((DeviceModelCommunicationAbortRequestParameters)parameters).Context.Add("AlvatecPort.ComPort", OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.VariantValue);
      // Forwarded only after the context entries are added, so the inner server sees the address
      // and the com port with the abort.
      _server.AbortConnectionRequest(requestId, handle, parameters);
      // Runs only if the inner call returns; if it throws, the recorded address stays set and the
      // connection still counts as open.
      _openedAdmConnection = -1;
    }

    /// <summary>
    /// This a selective filter for the AdmEthernetDeviceModelCommunicationServer and is used to
    /// inform the server, here that the OnlineDeviceModel.ResourceBlock.IP_ADDRESS must be taken into
    /// account for closing the connection.
    /// </summary>
    public void CloseConnectionRequest(int requestId, ConnectionHandle handle, CloseRequestParameters parameters)
    {
      DbC.Require(this, _openedAdmConnection > 0, "No Direct Communication opened");
      DbC.Require(this, _openedAdmConnection == OnlineDeviceModel.MODBUS_ADDRESS.Value, "MODBUS_ADDRESS between OpenConnectionRequest and ReadDeviceParametersRequest divers");
      DbC.Require(this, OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value.Length > 0, "OnlineDeviceModel.ResourceBlock.IP_ADDRESS is empty");
      DbC.Require(this, _openedIpAddress == OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value, "IP_ADDRESS between OpenConnectionRequest and AbortConnectionRequest divers");
      ((DeviceModelCommunicationCloseRequestParameters)parameters).Context.Add("Adm.ModbusAddress", OnlineDeviceModel.MODBUS_ADDRESS.VariantValue);
      // Unlike open and abort, only the Modbus address is added to the context before forwarding.
      _server.CloseConnectionRequest(requestId, handle, parameters);
      _openedAdmConnection = -1;
    }

    /// <summary>
    /// This a selective filter for the AdmEthernetDeviceModelCommunicationServer and is used to
    /// inform the server, here that the OnlineDeviceModel.ResourceBlock.IP_ADDRESS must be taken into
    /// account for opening the connection.
    /// </summary>
    public void OpenConnectionRequest(int requestId, int clientReference, string connectionName, OpenRequestParameters parameters)
    {
      // No check is made that a connection is already open, so a second open simply overwrites the
      // recorded address and IP address.
      DbC.Require(this, OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value.Length > 0, "OnlineDeviceModel.ResourceBlock.IP_ADDRESS is empty");
      // Both values are captured here, and every later request is checked against them.
      _openedAdmConnection = OnlineDeviceModel.MODBUS_ADDRESS.Value;
      _openedIpAddress = OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value;
      ((DeviceModelCommunicationOpenRequestParameters)parameters).Context.Add("Adm.ModbusAddress", OnlineDeviceModel.MODBUS_ADDRESS.VariantValue);
      ((DeviceModelCommunicationOpenRequestParameters)parameters).Context.Add("AlvatecPort.BypassZenraFenBlockModeChecks", new BooleanValue(true));
      ((DeviceModelCommunicationOpenRequestParameters)parameters).Context.Add("AlvatecPort.ComPort", new StringValue("fdsh://" + _openedIpAddress));
      // The parameters object is cast to the device-model open type before this call, so any other
      // OpenRequestParameters type throws an invalid cast error before forwarding.
      _server.OpenConnectionRequest(requestId, clientReference, connectionName, parameters);
    }

    /// <summary>
    /// This a selective filter for the AdmEthernetDeviceModelCommunicationServer and is used to
    /// inform the server, here that the OnlineDeviceModel.ResourceBlock.IP_ADDRESS must be taken into
    /// account for all the device parameters to be read.
    /// </summary>
    public void ReadDeviceParametersRequest(int requestId, ConnectionHandle handle, int clientRef, DeviceParameterDescription[] deviceParameters)
    {
      // Same preconditions as close and abort: an open connection whose Modbus address and IP
      // address still match the live model.
      DbC.Require(this, _openedAdmConnection > 0, "No Direct Communication opened");
      DbC.Require(this, OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value.Length > 0, "OnlineDeviceModel.ResourceBlock.IP_ADDRESS is empty");
      DbC.Require(this, _openedAdmConnection == OnlineDeviceModel.MODBUS_ADDRESS.Value, "MODBUS_ADDRESS between OpenConnectionRequest and ReadDeviceParametersRequest divers");
      DbC.Require(this, _openedIpAddress == OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value, "IP_ADDRESS between OpenConnectionRequest and ReadDeviceParametersRequest differs");
      // Each parameter description gets its own address and com port entries, taken from the
      // values recorded at open rather than from the live model.
      foreach (DeviceParameterDescription t in deviceParameters)
      {
        // The cast keeps only the low eight bits, so a recorded address of 300 would be sent as
        // 44.
        t.Context.Add("Adm.ModbusAddress", new U8Value((byte)_openedAdmConnection));
        t.Context.Add("AlvatecPort.ComPort", new StringValue("fdsh://" + _openedIpAddress));
      }
      // Forwarded after every description has been tagged; an empty array passes the checks and is
      // forwarded untouched.
      _server.ReadDeviceParametersRequest(requestId, handle, clientRef, deviceParameters);
    }

    /// <summary>
    /// This a selective filter for the AdmEthernetDeviceModelCommunicationServer and is used to
    /// inform the server, here that the OnlineDeviceModel.ResourceBlock.IP_ADDRESS must be taken into
    /// account for all the writen device parameters .
    /// </summary>
    public void WriteDeviceParametersRequest(int requestId, ConnectionHandle handle, int clientRef, DeviceParameterValue[] deviceParameters)
    {
      DbC.Require(this, _openedAdmConnection > 0, "No Direct Communication opened");
      DbC.Require(this, OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value.Length > 0, "OnlineDeviceModel.ResourceBlock.IP_ADDRESS is empty");
      DbC.Require(this, _openedAdmConnection == OnlineDeviceModel.MODBUS_ADDRESS.Value, "MODBUS_ADDRESS between OpenConnectionRequest and WriteDeviceParametersRequest divers");
      DbC.Require(this, _openedIpAddress == OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value, "IP_ADDRESS between OpenConnectionRequest and WriteDeviceParametersRequest differs");
      // Tags each written value the same way reads are tagged, using the address and IP address
      // recorded at open.
      foreach (DeviceParameterValue t in deviceParameters)
      {
        t.Context.Add("Adm.ModbusAddress", new U8Value((byte) _openedAdmConnection));
        t.Context.Add("AlvatecPort.ComPort", new StringValue("fdsh://" + _openedIpAddress));
      }

      _server.WriteDeviceParametersRequest(requestId, handle, clientRef, deviceParameters);
    }

    public void GetConnectionStateRequest(int requestId, ConnectionHandle handle)
    {
      // A state query still needs an open connection whose values match the live model, though
      // nothing is added to the request before forwarding.
      DbC.Require(this, _openedAdmConnection > 0, "No Direct Communication opened");
      DbC.Require(this, OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value.Length > 0, "OnlineDeviceModel.ResourceBlock.IP_ADDRESS is empty");
      DbC.Require(this, _openedAdmConnection == OnlineDeviceModel.MODBUS_ADDRESS.Value, "MODBUS_ADDRESS between OpenConnectionRequest and WriteDeviceParametersRequest divers");
      DbC.Require(this, _openedIpAddress == OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.IP_ADDRESS.Value, "IP_ADDRESS between OpenConnectionRequest and WriteDeviceParametersRequest differs");
      _server.GetConnectionStateRequest(requestId, handle);
    }
  }
}
