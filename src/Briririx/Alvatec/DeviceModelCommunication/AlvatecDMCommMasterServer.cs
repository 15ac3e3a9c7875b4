/*
 * Translates generic device-model transactions into Alvatec device requests and turns the Alvatec
 * responses back into arrays of values, on top of DMCommMasterServer. The constructor reads an
 * embedded XML communication configuration, which is parsed only once per process under a static
 * lock and then shared by every instance. TransactionEntries2DeviceTransactions and
 * ProcessTransactionResponse both branch on the same transaction ids, so each id must be handled
 * in both methods. The connection open and close parameters come from the context of the open
 * request: a Modbus passthrough port is checked first, then the Alvatec IP settings, and the base
 * class handles anything else.
 */
using System;
using System.IO;
using System.Reflection;
using Briririx.DataTypes;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using AlleLix;

namespace Briririx.Alvatec.DeviceModelCommunication
{
    public class AlvatecDMCommMasterServer : DMCommMasterServer
    {
        /// <summary>
        /// Static lock, so all instances in the process share it; it serializes the one-time load
        /// of the configuration.
        /// </summary>
        protected static object _staticLocker = new object();
        /// <summary>
        /// Null until the first GetDeviceCommunicationCfg call fills it. After that, every instance
        /// gets this same object, whatever stream it passes.
        /// </summary>
        protected static DeviceCommunication _staticDmcommCfg;

        #region constructors

        public AlvatecDMCommMasterServer(string sequenceDomainName, ITransactionErrorUserInteraction ui) : 
            base(sequenceDomainName, 1, ui)
        {
            //load xml config file from ressources and call base class initialization
            Type t = typeof(AlvatecDMCommMasterServer);
            // The resource name is built from the namespace, for example
            // "Briririx.Alvatec.DeviceModelCommunication.Resources.DeviceCommunicationAlvatec.xml",
            // so moving the class to another namespace changes the name that is looked up.
            string resourceName = t.Namespace + ".Resources.DeviceCommunicationAlvatec.xml";
            Stream stream = ResourceManager.GetEmbeddedResourceFromAssembly(Assembly.GetAssembly(t), resourceName);
            DbC.Assert(this, stream != null, "Failed to load resource \"" + resourceName + "\"");
            // Only the first instance in the process actually parses its stream. Later instances
            // get the cached configuration and their stream is not read.
            Initialize(GetDeviceCommunicationCfg(stream));
        }

        #endregion

        protected DeviceCommunication GetDeviceCommunicationCfg(Stream xmlFile)
        {
            // The lock makes concurrent first constructions wait, so the datatype registration and
            // the load run once and every caller sees the finished configuration.
            lock (_staticLocker)
            {
                if(_staticDmcommCfg == null)
                {
                    // These three type names are put into _datatypes before
                    // LoadDeviceCommunicationCfg runs, so they are already registered while the
                    // XML is being loaded.
                    _datatypes["AlvatecConfigValue"] = typeof(AlvatecConfigValue);
                    _datatypes["AlvatecNeighboursValue"] = typeof(AlvatecNeighboursValue);
                    _datatypes["ModbusResponsesValue"] = typeof(GenericListValue<ModbusResponse>);
                
                    _staticDmcommCfg = LoadDeviceCommunicationCfg(xmlFile);

                    LogTrace.Trace(this, "DevComTable ready");
                }
            }
            return _staticDmcommCfg;
        }

        #region DM-Specific functions

        /// <summary>
        /// Empty override, so transaction types get no extra preparation here.
        /// </summary>
        protected override void PrepareTransactionTypes(Transaction t)
        {
        }

        /// <summary>
        /// Builds exactly one device transaction. It picks the Alvatec request by an exact,
        /// case-sensitive match on the transaction id, and takes any arguments from the entry's
        /// request values or from keys in its TransactionContext.
        /// </summary>
        protected override DeviceTransactionBase[] TransactionEntries2DeviceTransactions(TransactionEntry[] transactions,int transactionId)
        {
            // An empty batch or a batch of more than one entry breaks this contract, and only
            // transactions[0] is ever read.
            DbC.Require(this,transactions.Length == 1, "Only one transaction at a time supported");

            AlvatecRequestBase alvatecRequest = null;

            TransactionEntry entry = transactions[0];
            string name = entry.Transaction.id;
            if (name.Equals("WriteConfiguration"))
            {
                WriteTransactionEntry wEntry = entry as WriteTransactionEntry;
                DbC.Require(this,wEntry !=null, "WriteConfiguration: TransactionEntry is no WriteTransactionEntry");
                // WriteConfiguration needs exactly one request value, and it must be an
                // AlvatecConfigValue. Its Value is the configuration that gets sent.
                CoDIAValue[] cfgList = wEntry.GetRequestValues();
                DbC.Require(this,cfgList != null && cfgList.Length == 1, "WriteConfiguration: invalid values");
                AlvatecConfigValue cfg = cfgList[0] as AlvatecConfigValue;
                DbC.Require(this,cfg != null, "WriteConfiguration: invalid value");
                alvatecRequest = new SetConfigurationRequestItem(cfg.Value);
            }
            else if (name.Equals("ReadDeviceIdentification"))
            {
                alvatecRequest = new GetRevisionRequestItem();
            }
            else if (name.Equals("ReadConfiguration"))
            {
                alvatecRequest = new GetConfigurationRequestItem();
            }
            else if (name.Equals("ReadPorts"))
            {
                alvatecRequest = new GetPortsRequestItem();
            }
            else if (name.Equals("ReadAlarms"))
            {
                alvatecRequest = new GetAlarmsAndWarningsRequestItem();
            }
            else if (name.Equals("ReadScanPort"))
            {
                // This uses a direct cast, unlike the other branches, so a context value of the
                // wrong type throws InvalidCastException instead of reaching the Require check.
                AlvatecCommunicationContext.ScanPortSettings[] cfg =
                    (AlvatecCommunicationContext.ScanPortSettings[])entry.TransactionContext["Alvatec.ScanPortSettings"];
                DbC.Require(this, cfg != null, "ScanPortSettings not found in context");

                // The ReadTags flags are OR-ed together for the whole request. For example,
                // settings with flags false, true, false give anyReadTags == true, so tags are
                // requested for every port in the scan.
                bool anyReadTags = false;
                // One ScanPortSettings is made per context setting, in the same order, keeping its
                // COM port and its start and end addresses.
                ScanPortSettings[] scanPortSettings = new ScanPortSettings[cfg.Length];
                for (int i = 0; i < cfg.Length; ++i)
                {
                    AlvatecCommunicationContext.ScanPortSettings setting = cfg[i];
                    scanPortSettings[i] = new ScanPortSettings(
                        new PortHandle(setting.ComPort), 
                        (uint)setting.StartAddress, 
                        (uint)setting.EndAddress);
                    anyReadTags |= setting.ReadTags;
                }

                alvatecRequest = new ScanPortRequestItem(scanPortSettings, anyReadTags);

            }
        
            else if (name.Equals("ReadMaxRequestTimeouts"))
            {
                // The as-cast turns a missing or wrongly typed context entry into null, which the
                // Require check below then rejects.
                AlvatecCommunicationContext.MaxRequestTimeoutSettings cfg =
                    entry.TransactionContext["Alvatec.MaxRequestTimeoutSettings"] as
                    AlvatecCommunicationContext.MaxRequestTimeoutSettings;
                DbC.Require(this, cfg != null, "MaxRequestTimeoutSettings not found in context");
                alvatecRequest = new GetMaxRequestTimeoutRequestItem(cfg.ComPorts);
            }
            else if (name.Equals("ReadNeighbours"))
            {
                AlvatecCommunicationContext.FindNeighboursSettings cfg =
                    entry.TransactionContext["Alvatec.FindNeighboursSettings"] as
                    AlvatecCommunicationContext.FindNeighboursSettings;
                DbC.Require(this, cfg != null, "FindNeighboursSettings not found in context");
                alvatecRequest = new FindNeighboursRequestItem(cfg.RemoteDiagGateways);
            }
            else if (name.Equals("ReadLocateDiagGateways"))
            {
                AlvatecCommunicationContext.LocateDiagGatewaysSettings cfg =
                    entry.TransactionContext["Alvatec.LocateDiagGatewaysSettings"] as
                    AlvatecCommunicationContext.LocateDiagGatewaysSettings;
                DbC.Require(this, cfg != null, "LocateDiagGatewaysSettings not found in context");
                alvatecRequest = new LocateDiagGatewaysRequestItem(cfg.DiagGateways, cfg.Enable);
            }
            else if (name.Equals("ModbusCommunication"))
            {
                // A Modbus exchange needs both the request array and the COM port string from the
                // context, and each is checked separately.
                ModbusRequest[] request = entry.TransactionContext["Alvatec.ModbusRequests"] as ModbusRequest[];
                DbC.Require(this, request != null, "ModbusRequest not found in context");
                string comPort = entry.TransactionContext["Alvatec.ComPort"] as string;
                DbC.Require(this, comPort != null, "ComPort not found in context");

                alvatecRequest = new AlvatecModbusReadRequest(comPort, request);
            }
            else
            {
                // If Fail returns, alvatecRequest stays null and is still wrapped in a transaction.
                DbC.Fail(this, "Unknown transaction: " + name);
            }
            // The result pairs the original entry with the Alvatec request.
            // ProcessTransactionResponse later reads the transaction id back through
            // devTrans.CommRequest to choose how to decode the response.
            return new DeviceTransactionBase[]
                {                                    
                    new DeviceTransactionBase(entry, new AlvatecTransactionRequest(alvatecRequest))
                                                                                           
                };
        }

        /// <summary>
        /// Decodes the response according to the transaction id. Each branch requires the response
        /// type that matches the request built for that id. The return value is Success unless a
        /// configuration write reports an error.
        /// </summary>
        protected override CoDIAException ProcessTransactionResponse(
            int requestId,
            TransactionResponseBase transactionResponse, 
            DeviceTransactionBase devTrans, 
            out CoDIAValue[] values)
        {
            CoDIAException exception = CoDIAException.Success;
            // Values stays null for WriteConfiguration, because a configuration write returns no
            // data, only a status.
            values = null;

            AlvatecTransactionResponse alvatecTransactionResponse = transactionResponse as AlvatecTransactionResponse;
            DbC.Require(this, alvatecTransactionResponse != null, "Invalid TransactionResponse");

            AlvatecResponseBase alvatecResponse = alvatecTransactionResponse.Response;

            string name = devTrans.CommRequest.Transaction.id;
            if (name.Equals("WriteConfiguration"))
            {
                SetConfigurationResponseItem response = alvatecResponse as SetConfigurationResponseItem;
                DbC.Require(this, response != null, "invalid response");
                // Any result code other than 0 is wrapped in an AlvatecSetConfigurationException
                // that keeps the code. The exception is returned to the caller, not thrown.
                if (response.Result != 0)
                {
                    exception = new AlvatecSetConfigurationException(response.Result, "SetConfiguration failed");
                }
            }
            else if (name.Equals("ReadDeviceIdentification"))
            {
                GetRevisionResponseItem response = alvatecResponse as GetRevisionResponseItem;
                DbC.Require(this, response != null, "invalid response");
                Revision rev = response.Revision;

                // Callers rely on this fixed order of four values: name, protocol revision,
                // protocol sub-revision, software revision.
                values = new CoDIAValue[]
                {
                    new StringValue(rev.Name),
                    new U16Value(rev.ProtocolRevision),
                    new U16Value(rev.ProtocolSubRevision),
                    new StringValue(rev.SwRevision)
                };
            }
            else if (name.Equals("ReadConfiguration"))
            {
                GetConfigurationResponseItem response = alvatecResponse as GetConfigurationResponseItem;
                DbC.Require(this, response != null, "invalid response");

                values = new CoDIAValue[] { new AlvatecConfigValue(response.Configuration) };
            }
            else if (name.Equals("ReadPorts"))
            {
                GetPortsResponseItem response = alvatecResponse as GetPortsResponseItem;
                DbC.Require(this, response != null, "invalid response");
                // Only the port names are passed on, in the same order as response.Ports.
                string[] portNames = new string[response.Ports.Length];
                for (int i = 0; i < portNames.Length; ++i)
                {
                    portNames[i] = response.Ports[i].Name;
                }
                values = new CoDIAValue[] { new StringArrayValue(portNames) };
            }
            else if (name.Equals("ReadAlarms"))
            {
                GetAlarmsAndWarningsResponseItem response = alvatecResponse as GetAlarmsAndWarningsResponseItem;
                DbC.Require(this, response != null, "invalid response");

                values = new CoDIAValue[] { new GenericListValue<Alarm>(response.Alarms) };
            }
            else if (name.Equals("ReadScanPort"))
            {
                ScanPortResponseItem response = alvatecResponse as ScanPortResponseItem;
                DbC.Require(this, response != null, "invalid response");

                // The scanned port of each result is collected. For example, two results give a
                // configuration holding two ports.
                ConfigPort[] ports = new ConfigPort[response.Results.Length];
                for (int i = 0; i < ports.Length; ++i)
                {
                    ports[i] = response.Results[i].ScannedPort;
                }

                // The scanned ports are wrapped in a synthetic configuration named
                // "ScanPortResult" with 0 and a default ConfigType, so ReadScanPort returns the
                // same value type as ReadConfiguration.
                values = new CoDIAValue[]{new AlvatecConfigValue(new ALVATECConfig("ScanPortResult",0,default(ConfigType),ports))};
            }
            else if (name.Equals("ReadMaxRequestTimeouts"))
            {
                GetMaxRequestTimeoutResponseItem response = alvatecResponse as GetMaxRequestTimeoutResponseItem;
                DbC.Require(this, response != null, "invalid response");

                // The timeout array from the device is passed through as a single U32ArrayValue.
                values = new CoDIAValue[] { new U32ArrayValue(response.MaxRequestTimeouts) };
            }
            else if (name.Equals("ReadNeighbours"))
            {
                FindNeighboursResponseItem response = alvatecResponse as FindNeighboursResponseItem;
                DbC.Require(this, response != null, "invalid response");

                values = new CoDIAValue[] { new AlvatecNeighboursValue(response.Result) };
            }
            else if (name.Equals("ReadLocateDiagGateways"))
            {
                LocateDiagGatewaysResponseItem response = alvatecResponse as LocateDiagGatewaysResponseItem;
                DbC.Require(this, response != null, "invalid response");

                // The per-gateway results are passed through unchanged as one U32ArrayValue.
                values = new CoDIAValue[] { new U32ArrayValue(response.Results) };
            }
            else if (name.Equals("ModbusCommunication"))
            {
                AlvatecModbusReadResponseItem response = alvatecResponse as AlvatecModbusReadResponseItem;
                DbC.Require(this, response != null, "invalid response");

                values = new CoDIAValue[] { new GenericListValue<ModbusResponse>(response.Response) };
            }
            else
            {
                DbC.Fail(this, "Unknown transaction: " + name);
            }

            return exception;
        }

        #endregion

        /// <summary>
        /// A device model that opens by itself hands its ALVATEC communication settings (the
        /// context entries of its CommSettings): the comm server connects to that ALVATEC.
        /// </summary>
        protected override OpenRequestParameters ConvertOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters parameters)
        {
            // a child's (DM-AM's) MODBUS connection through the passthrough: the port and address the
            // device model's GetOpenRequestParameters put in the context
            StringValue port = parameters.Context == null ? null : parameters.Context["AlvatecPort.ComPort"] as StringValue;
            // The Modbus passthrough takes priority over the IP settings. A missing address or
            // connect type defaults to 0, so a context with only a port gives Modbus address 0 and
            // connect type 0.
            if (port != null)
            {
                U8Value address = parameters.Context["Adm.ModbusAddress"] as U8Value;
                U32Value connectType = parameters.Context["Adm.ModbusConnectType"] as U32Value;
                return new ModbusOpenRequestParameters(port.Value, address == null ? (byte)0 : address.Value, connectType == null ? 0u : connectType.Value);
            }
            // With a null context or no IP entry, the base class builds the open parameters.
            PrireLin.Frameworks.DataObjects.StringDataObject ip = parameters.Context == null ? null
                : parameters.Context[AlvatecCommunicationContext.KeyAlvatecIpAddress] as PrireLin.Frameworks.DataObjects.StringDataObject;
            if (ip == null)
                return base.ConvertOpenRequestParameters(parameters);
            // The proxy address is optional and becomes an empty string when it is absent.
            PrireLin.Frameworks.DataObjects.StringDataObject proxy = (PrireLin.Frameworks.DataObjects.StringDataObject)parameters.Context[AlvatecCommunicationContext.KeyProxyAddress];
            // The TCP port, proxy port and proxy type are read through direct casts followed by
            // .Value, so these three entries must be present with the stated types whenever an IP
            // address is given.
            return new AlvatecOpenRequestParameters(ip.Value,
                ((PrireLin.Frameworks.DataObjects.U16DataObject)parameters.Context[AlvatecCommunicationContext.KeyTcpPort]).Value,
                proxy == null ? "" : proxy.Value,
                ((PrireLin.Frameworks.DataObjects.U16DataObject)parameters.Context[AlvatecCommunicationContext.KeyProxyPort]).Value,
                (enumSoapProxy)((PrireLin.Frameworks.DataObjects.I32DataObject)parameters.Context[AlvatecCommunicationContext.KeyProxyType]).Value);
        }

        /// <summary>
        /// A device model that hands no close parameters of its own (one that opened by itself with
        /// its ALVATEC communication settings) closes its connection to the ALVATEC; a child's MODBUS
        /// connection through the passthrough closes that port.
        /// </summary>
        protected override CloseRequestParameters CreateCloseRequestParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
        {
            // The open parameters are converted again to decide which close to send. A Modbus open
            // closes the same port and address. Any other case, including null open parameters,
            // closes the Alvatec connection.
            ModbusOpenRequestParameters modbus = openParameters == null ? null : ConvertOpenRequestParameters(openParameters) as ModbusOpenRequestParameters;
            if (modbus != null)
                return new ModbusCloseRequestParameters(modbus.ComPortName, modbus.ModbusAddress);
            return new AlvatecCloseRequestParameters();
        }

        public override OpenResponseParameters ConvertOpenResponseParameters(OpenRequestParameters relatedRequestParameters, CoDIAException result,
                                                                             ConnectionHandle handle,
                                                                             OpenResponseParameters responseParameters)
        {
            // The response parameters are returned unchanged.
            return responseParameters;
        }

        public override CloseResponseParameters ConvertCloseResponseParameters(CloseRequestParameters relatedRequestParameters, 
            CoDIAException result, ConnectionHandle handle, CloseResponseParameters responseParameters)
        {
            return responseParameters;
        }

        public override AbortRequestParameters ConvertAbortRequestParameters(DeviceModelCommunicationAbortRequestParameters parameters)
        {
            // Abort conversion is not supported, and null is returned only if Fail returns.
            DbC.Fail(this, "Not implemented");
            return null;                                                             
        }

        public override AbortResponseParameters ConvertAbortResponseParameters(AbortRequestParameters relatedRequestParameters, CoDIAException result,
                                                                               ConnectionHandle handle,
                                                                               AbortResponseParameters responseParameters)
        {
            DbC.Fail(this, "Not implemented");
            return null;
        }

        protected override AbortResponseParameters CreateAbortNotificationParametersFromOpenRequestParameters(
            DeviceModelCommunicationOpenRequestParameters openParameters)
        {
            // A new, empty AlvatecAbortResponseParameters is returned whatever the open parameters
            // were.
            return new AlvatecAbortResponseParameters();
        }
    }
}
