/*
 * Turns device-model transaction entries into MODBUS transactions and checks each MODBUS response
 * against the request it answers. The protected constructor loads an optional own configuration
 * and then the configuration embedded in this assembly, and the base calls PrepareTransactionTypes
 * to resolve each transaction's type names. TransactionEntries2DeviceTransactions gives every
 * transaction a MODBUS address, the next value of the shared `_reference` counter and the request
 * id. ProcessTransactionResponse later checks the response against that request id and reference,
 * then yields read values or an exception object. ConvertOpenRequestParameters stores the opened
 * address in `_openedAddress`, which is the fallback address for later transactions.
 * StaticMainPort builds this server from module configuration and adds the C_NODE_ADDRESS filter.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;

using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Text;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using AlleLix;
using Briririx.Adm.DeviceModelCommunication.Modbus;
using Briririx.Services;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Exceptions;

namespace Briririx.Adm.DeviceModelCommunication
{
    /// <summary>
    /// See base class.
    /// </summary>
    public class AdmDMCommMasterServer : DMCommMasterServer
    {
        /// <summary>
        /// Used both to read the embedded configuration resource and, through ResolveType, to turn
        /// type names from the configuration into types.
        /// </summary>
        private static readonly Assembly _thisAssembly = typeof(AdmDMCommMasterServer).Assembly;

        /// <summary>
        /// Passed to the base constructor as its second argument; nothing else in this class reads
        /// it.
        /// </summary>
        protected const int _MAX_MODBUS_PACKING = 10;

        /// <summary>
        /// The current unique reference.
        /// </summary>
        protected uint _reference = 1;

        #region Construction
        /// <summary>
        /// Passes no own configuration, so only the embedded ADM configuration is loaded.
        /// </summary>
        public AdmDMCommMasterServer(string sequenceDomain, ITransactionErrorUserInteraction transactionErrorUI)
            : this(sequenceDomain, transactionErrorUI, null)
        {
        }

        /// <summary>
        /// A device served besides the ADM's transactions (the FDH-1) gives its own configuration,
        /// which is taken first: its transactions carry its parameters, the ADM's the others.
        /// </summary>
        protected AdmDMCommMasterServer(string sequenceDomain, ITransactionErrorUserInteraction transactionErrorUI, System.IO.Stream ownConfiguration)
            : base(sequenceDomain, _MAX_MODBUS_PACKING, transactionErrorUI)
        {
            // The using disposes the caller's stream once it has been loaded. Transactions from it
            // are initialized before the ADM's.
            if (ownConfiguration != null)
                using (ownConfiguration)
                    Initialize(LoadDeviceCommunicationCfg(ownConfiguration));
            // the ADM's transactions, from the configuration embedded beside this class
            string resourceName = typeof(AdmDMCommMasterServer).Namespace + ".Resources.DeviceCommunicationAdm.xml";
            // The resource name is built from this class's namespace, so moving the class to
            // another namespace changes the name that is looked up. A missing resource gives a
            // null stream, which the assertion below rejects.
            using (System.IO.Stream stream = _thisAssembly.GetManifestResourceStream(resourceName))
            {
                DbC.Assert(this, stream != null, "Failed to load resource \"" + resourceName + "\"");
                Initialize(LoadDeviceCommunicationCfg(stream));
            }
        }

        /// <summary>
        /// Looks names up only in this assembly and returns null for an unknown name; the callers
        /// in PrepareTransactionTypes assert against that. Derived servers can override it to
        /// search elsewhere.
        /// </summary>
        protected virtual Type ResolveType(string type)
        {
            return _thisAssembly.GetType(type);
        }
        #endregion

        #region base class redefinitions
        /// <summary>
        /// Builds the table of types for one transaction from its command entries, keyed by the
        /// command name. Only the four names listed are resolved, and all other commands are
        /// skipped.
        /// </summary>
        protected override void PrepareTransactionTypes(Transaction t)
        {
            // A transaction's types can be prepared only once; a second call fails this assertion.
            DbC.Assert(this, t._types == null, "_types dictionary already created, can't create twice!");
            t._types = new HybridDictionary();

            bool foundType = false;
            for (int i = 0; i < t.Command.Length; ++i)
            {
                Type type;
                string cmdName = t.Command[i].name;
                string cmdValue = t.Command[i].value;
                switch (cmdName)
                {
                    case "type":
                        type = ResolveType(cmdValue);
                        DbC.Assert(this, type != null, "type not found: \"" + cmdValue + "\".");
                        // HybridDictionary.Add throws on a key it already holds, so a transaction
                        // with two "type" commands fails here.
                        t._types.Add(cmdName, type);
                        foundType = true;
                        break;
                    case "requestDataGeneratorClass":
                    case "registerBaseAddressFilterClass":
                    case "responseParserClass":
                        type = ResolveType(cmdValue);
                        DbC.Assert(this, type != null, "type not found: \"" + cmdValue + "\".");
                        t._types.Add(cmdName, type);
                        break;
                    default:
                        break;
                }
            }
            // At least one "type" command is required; the helper classes alone are not enough.
            DbC.Assert(this, foundType, "This transaction has no type set!");
        }

        /// <summary>
        /// Creates one MODBUS transaction per entry and keeps their order. All of them share
        /// transactionId, but each gets its own reference. For example, if `_reference` is 5 and
        /// there are two entries, they get references 5 and 6 and `_reference` ends at 7.
        /// </summary>
        protected override DeviceTransactionBase[] TransactionEntries2DeviceTransactions(TransactionEntry[] transactions, int transactionId)
        {
            LogTrace.Method.Enter(this, "TransactionEntries2DeviceTransactions", new object[] { transactions, transactionId });
            var deviceTransactions = new DeviceTransactionBase[transactions.Length];
            for (int i = 0; i < transactions.Length; ++i)
            {
                TransactionEntry transactionEntry = transactions[i];
                // A null entry in the array fails this assertion before any transaction is built
                // for it.
                DbC.Assert(this, transactionEntry != null, "TransactionEntries2DeviceTransactions: TransactionEntry is null");
                ModbusTransaction modbusTransaction = ModbusTransaction.CreateModbusTransaction(transactionEntry);
                DbC.Assert(this, modbusTransaction != null, "TransactionEntries2DeviceTransactions: ModbusTransaction is null");
                // the ADM's MODBUS address, where the request's context names it, else that of the
                // connection the device model opened
                U8Value address = transactionEntry.TransactionContext == null ? null : transactionEntry.TransactionContext["Adm.ModbusAddress"] as U8Value;
                // Order of precedence: the context's "Adm.ModbusAddress" first, then the opened
                // connection's address. If neither exists, the address the transaction was created
                // with is kept.
                if (address != null)
                    modbusTransaction.ModbusRequest.ModbusAddress = address.Value;
                else if (_openedAddress.HasValue)
                    modbusTransaction.ModbusRequest.ModbusAddress = _openedAddress.Value;
                // Post-increment: the transaction takes the current value and the counter moves
                // on. ProcessTransactionResponse compares responses against this value.
                modbusTransaction.ModbusRequest.Reference = _reference++;
                modbusTransaction.RequestId = transactionId;
                // Copies the same reference into the transaction request, so both views of the
                // request carry one value.
                modbusTransaction.TransactionRequest.Reference = modbusTransaction.ModbusRequest.Reference;
                deviceTransactions[i] = modbusTransaction;
            }
            LogTrace.Method.TerminateNormally(this, "TransactionEntries2DeviceTransactions", deviceTransactions);
            return deviceTransactions;
        }

        /// <summary>
        /// Returns CoDIAException.Success, or an exception object for a MODBUS error or a function
        /// code mismatch. values is filled only for successful reads. Ordering errors are not
        /// returned; they fail through DbC.
        /// </summary>
        protected override CoDIAException ProcessTransactionResponse(int requestId, TransactionResponseBase transactionResponse, DeviceTransactionBase devTrans, out CoDIAValue[] values)
        {
            LogTrace.Method.Enter(this, "ExecuteTransactionResponse", new object[] { requestId, transactionResponse, devTrans });
            LogTrace.Trace(this, "ExecuteTransactionResponse");
            ModbusTransactionResponse modbusTransactionResponse = transactionResponse as ModbusTransactionResponse;
            DbC.Assert(this, modbusTransactionResponse != null, "ExecuteTransactionResponse: TransactionResponseBase has invalid type");

            ModbusResponse resp = modbusTransactionResponse.ModbusProtocolItem;
            ModbusTransaction modbusTransaction = devTrans as ModbusTransaction;
            DbC.Assert(this, modbusTransaction != null, "ExecuteTransactionResponse: DeviceTransactionBase has invalid type");

            // A response whose request id differs from that of its transaction fails. The message
            // collects both references and function codes, any MODBUS error details and the
            // connection state for diagnosis.
            if (modbusTransaction.RequestId != requestId)
            {
                string msg = "wrong transaction response order: " +
                    "Got request ID " + requestId + " instead of " + modbusTransaction.RequestId +
                    "; Request: Reference=" + modbusTransaction.ModbusRequest.Reference + ", FunctionCode=" + modbusTransaction.ModbusRequest.FunctionCode +
                    "; Response: Reference=" + resp.Reference + ", FunctionCode=" + resp.FunctionCode;
                if (resp.FunctionCode == MBFuncCode.ModbusException)
                {
                    MBExceptionRes mbe = resp as MBExceptionRes;
                    if (mbe != null)
                    {
                        msg += "; ModbusError: originalFunctionCode=" + mbe.OriginalFunctionCode + ", Error=" + mbe.Error;
                    }
                    else
                    {
                        msg += "; ModbusError but invalid response class";
                    }
                }
                msg += "\r\n_connectionHandle: " + _connectionHandle + "; _connectionOpen: " + _connectionOpen;
                DbC.Fail(this, msg);
            }
            // A MODBUS exception response whose reference differs takes the request's reference,
            // so it passes the next assertion and is reported as an error result. Any other
            // response with a different reference fails the assertion.
            if (modbusTransaction.ModbusRequest.Reference != resp.Reference)
            {
                if (resp.FunctionCode == MBFuncCode.ModbusException)
                {
                    resp.Reference = modbusTransaction.ModbusRequest.Reference;
                }
            }
            DbC.Assert(this, modbusTransaction.ModbusRequest.Reference == resp.Reference,
                new LazyString("wrong reference response order: Got reference ", resp.Reference,
                " instead of ", modbusTransaction.ModbusRequest.Reference));
            AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(modbusTransaction.ModbusRequest, resp);
            // Stays null for writes, for MODBUS errors and for function code mismatches.
            values = null;
            CoDIAException result = CoDIAException.Success;
            // The checks run in order: a MODBUS exception first, then a function code that differs
            // from the request's, and only then reading values. So values are parsed only from a
            // response of the expected kind.
            if (resp.FunctionCode == MBFuncCode.ModbusException)
            {
                MBExceptionRes exceptionResponse = (MBExceptionRes)resp;
                MBError error = exceptionResponse.Error;
                result = new AdmModbusCommunicationException(error.ErrorCode, error.ExceptionCode, error.MeiType);
            }
            else if (modbusTransaction.ModbusRequest.FunctionCode != resp.FunctionCode)
            {
                result = new AdmModbusCommunicationException("Modbus function code mismatch. Expected " + modbusTransaction.ModbusRequest.FunctionCode + ", but found " + resp.FunctionCode);
            }
            else if (modbusTransaction.CommRequest.Direction == TransactionEntry.TransactionDirection.Read)
            {
                LogTrace.Method.Call(this, "ModbusTransaction.GetResponseValues", new object[] { resp });
                // An exception from parsing becomes a DbC failure that carries the original
                // exception and the same diagnostic details as above.
                try
                {
                    values = modbusTransaction.GetResponseValues(resp);
                }
                catch (Exception e)
                {
                    string msg = "GetResponseValues failed: " +
                        "Got request ID " + requestId + " instead of " + modbusTransaction.RequestId +
                        "; Request: request ID=" + requestId + ", Reference=" + modbusTransaction.ModbusRequest.Reference + ", FunctionCode=" + modbusTransaction.ModbusRequest.FunctionCode +
                        "; Response: request ID=" + modbusTransaction.RequestId + ", Reference=" + resp.Reference + ", FunctionCode=" + resp.FunctionCode;
                    if (resp.FunctionCode == MBFuncCode.ModbusException)
                    {
                        MBExceptionRes mbe = resp as MBExceptionRes;
                        if (mbe != null)
                        {
                            msg += "; ModbusError: originalFunctionCode=" + mbe.OriginalFunctionCode + ", Error=" + mbe.Error;
                        }
                        else
                        {
                            msg += "; ModbusError but invalid response class";
                        }
                    }
                    msg += "\r\n_connectionHandle: " + _connectionHandle + "; _connectionOpen: " + _connectionOpen;
                    DbC.Fail(this, "GetResponseValues failed: " + msg, e);
                }
                // A successful read must yield a value array; a null result from GetResponseValues
                // fails here.
                DbC.Assert(this, values != null, "no response?");
            }

            LogTrace.Method.TerminateNormally(this, "ExecuteTransactionResponse");
            return result;
        }
        #endregion
        #region redefinitions of methods of IDeviceCommunicationServerInterface

        /// <summary>
        /// This and the next three conversions hand their input back unchanged, so these parameters
        /// pass to the lower layer without conversion.
        /// </summary>
        public override OpenResponseParameters ConvertOpenResponseParameters(OpenRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle, OpenResponseParameters responseParameters)
        {
            return responseParameters;
        }

        public override CloseResponseParameters ConvertCloseResponseParameters(CloseRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle, CloseResponseParameters responseParameters)
        {
            return responseParameters;
        }

        public override AbortRequestParameters ConvertAbortRequestParameters(DeviceModelCommunicationAbortRequestParameters parameters)
        {
            return parameters;
        }

        public override AbortResponseParameters ConvertAbortResponseParameters(AbortRequestParameters relatedRequestParameters, CoDIAException result, ConnectionHandle handle, AbortResponseParameters responseParameters)
        {
            return responseParameters;
        }

        /// <summary>
        /// A device model that opens by itself (its context holds no open parameters of a lower
        /// layer) opens the MODBUS connection to its ADM: the address of its context entry
        /// "Adm.ModbusAddress", the COM port of "AlvatecPort.ComPort" where the context names one
        /// (a data object or a value; else none: the parent's channel knows the port), a normal connect.
        /// </summary>
        protected override OpenRequestParameters ConvertOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters parameters)
        {
            OpenRequestParameters lower = base.ConvertOpenRequestParameters(parameters);
            // Applies only when the base returned the very object it was given (reference
            // equality) and the context names an address. Otherwise the base's result is used as
            // it is.
            if (lower == parameters && parameters.Context != null && parameters.Context.Contains("Adm.ModbusAddress"))
            {
                object address = parameters.Context["Adm.ModbusAddress"];
                object port = parameters.Context["AlvatecPort.ComPort"];
                // The port comes from either a StringDataObject or a StringValue, else it is an
                // empty string. The address comes from a U8DataObject, else it is cast to U8Value,
                // so an address of any other type makes the cast throw.
                lower = new ModbusOpenRequestParameters(port is PrireLin.Frameworks.DataObjects.StringDataObject ? ((PrireLin.Frameworks.DataObjects.StringDataObject)port).Value : port is StringValue ? ((StringValue)port).Value : string.Empty,
                    address is PrireLin.Frameworks.DataObjects.U8DataObject ? ((PrireLin.Frameworks.DataObjects.U8DataObject)address).Value : ((U8Value)address).Value,
                    (uint)ModbusConnectType.Normal);
            }
            // Records the address whether the MODBUS parameters came from the base or were built
            // above. Other kinds of open parameters leave the recorded address as it was.
            ModbusOpenRequestParameters modbus = lower as ModbusOpenRequestParameters;
            if (modbus != null)
                _openedAddress = modbus.ModbusAddress;
            return lower;
        }

        /// <summary>
        /// The MODBUS address of the connection the device model opened (its transactions go there
        /// where their context names none); null before an open.
        /// </summary>
        private byte? _openedAddress;

        /// <summary>
        /// A device model that opened by itself closes the connection it opened.
        /// </summary>
        protected override CloseRequestParameters CreateCloseRequestParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
        {
            // Calls ConvertOpenRequestParameters again, which sets `_openedAddress` once more as a
            // side effect. The close uses the same port and address as the open. A null argument,
            // or one that does not convert to MODBUS parameters, falls back to the base.
            ModbusOpenRequestParameters open = openParameters == null ? null : ConvertOpenRequestParameters(openParameters) as ModbusOpenRequestParameters;
            return open == null ? base.CreateCloseRequestParametersFromOpenRequestParameters(openParameters) : new ModbusCloseRequestParameters(open.ComPortName, open.ModbusAddress);
        }
        #endregion
    }

    /// <summary>
    /// See base class.
    /// </summary>
    [RequiredService("Default", typeof(ITransactionManagementServer))]
    [RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    public class StaticMainPort : DeviceModelCommStaticMainPortBase
    {
        /// <summary>
        /// The "Product" setting is optional and defaults to None. If it is present, Enum.Parse
        /// throws for a name the enum does not define.
        /// </summary>
        protected override DMCommMasterServer InstantiateMasterServer()
        {
            DmaConst.EProduct product = DmaConst.EProduct.None;
            if (ModuleConfig.Contains("Product"))
            {
                product = (DmaConst.EProduct)Enum.Parse(typeof(DmaConst.EProduct), GetConfigAttribute("Product"));
            }

            // The server and its error interaction share the sequence domain; the product is
            // passed only to the interaction.
            var transErrUI = new AdmModbusUserInteraction(SequenceDomain, ResourceManager, product);
            var masterServer = new AdmDMCommMasterServer(SequenceDomain, transErrUI);

            // The configured millisecond count sets the server's minimum delay for cyclic
            // transactions.
            uint cyclicTransactionsMinimumDelayMS = GetUInt32ConfigAttribute(
                "CyclicTransactionsMinimumDelayMS");
            masterServer.CyclicTransactionsMinimumDelay = TimeSpan.FromMilliseconds(cyclicTransactionsMinimumDelayMS);

            // Add filter for C_NODE_ADDRESS
            masterServer.AddFilter(new FilterReadCNodeAddressFromList());

            // The filter has to be added before the server is returned, so that it applies from
            // the first monitor request.
            return masterServer;
        }
    }
}
