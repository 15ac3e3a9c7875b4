/*
 * Translates between the framework's transaction, open, close and abort parameter objects and FDT
 * XML documents for Modbus and FF requests. Outgoing objects become ModbusXmlDoc instances through
 * the CreateDocument overloads. Incoming XML strings are checked and wrapped as
 * FdtModbusXmlDocument by CheckConnectRequestDocument, ValidateDocument and DefaultCheckDocument,
 * then read back into parameter objects by the Convert methods, which pull attributes with XPath
 * through static helpers. Transaction responses are paired with their requests purely by position,
 * so the request array must be in the same order as the XML children. A connect request whose
 * schema major version differs from the supported one triggers an error message through an
 * asynchronous sequence, at most once per instance and only after SetMessagingServer has supplied
 * a messaging server.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService;
using BrinoLin.Services.Extension.Fdt.Topology;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using AlleLix;
using BitShifter = PrireLin.Infrastructure.Helper.BitShifter;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService.Schema;

namespace Briririx.Shared.FdtAdmModbusAdapter
{
/// <summary>
/// Protocol adapter registered under ProtocolId. Its only per-instance state is the optional
/// messaging server and the flag that limits the unsupported-version message to one display per
/// instance.
/// </summary>
public class AdmFdtCommDocumentManager : FdtCommDocumentManager
{
    #region Private fields
    /// <summary>
    /// Optional. It stays null until SetMessagingServer is called, and while it is null the
    /// unsupported-version message is skipped without error.
    /// </summary>
    private IMessagingServer _messaging;
    /// <summary>
    /// Domain passed to every new SequenceContext created for the unsupported-version message.
    /// </summary>
    private readonly string _sequenceDomain;
    /// <summary>
    /// Handed unchanged to every ModbusXmlDoc built by the CreateDocument overloads.
    /// </summary>
    private readonly IResourceManager _resourceManager;

    /// <summary>
    /// Set on the first display and never cleared, so later version mismatches on this instance
    /// show no message.
    /// </summary>
    private bool _unsupportedDeviceMessageShown;
    #endregion

    #region Public properties
    /// <summary>
    /// The same ID is the first of the two accepted by IsSupportedProtocolId.
    /// </summary>
    public override string ProtocolId
    {
        get { return "A000F979-A677-4129-83C9-32BD2DDD4B2F"; }
    }
    #endregion

    /// <summary>
    /// Only stores its arguments; the messaging server is supplied separately through
    /// SetMessagingServer.
    /// </summary>
    public AdmFdtCommDocumentManager(string sequenceDomain, IResourceManager resourceManager)
    {
        _sequenceDomain = sequenceDomain;
        _resourceManager = resourceManager;
    }

    #region Public functions
    /// <summary>
    /// The field is read only when a version mismatch is handled, so setting it at any time before
    /// that is enough.
    /// </summary>
    public void SetMessagingServer(IMessagingServer messaging)
    {
        _messaging = messaging;
    }

    /// <summary>
    /// Only the first request decides transactionIdentifier, but the whole array goes into the
    /// document. For a Modbus request the identifier is the Reference of its ModbusProtocolItem,
    /// and for an FF request it is the request's own Reference. For example, a reference of 42
    /// gives "42" through invariant formatting.
    /// </summary>
    public override XmlDocument CreateDocument(TransactionRequestBase[] transactionRequests, string commReference, out string transactionIdentifier)
    {
        DbC.RequireParameterNotNull(this, transactionRequests);
        DbC.Require(this, transactionRequests.Length > 0, "transactionRequests contains no transactions");
        TransactionRequestBase firstTransaction = transactionRequests[0]; 
        DbC.Require(this, firstTransaction != null, "transactionRequests contains no transactions");

        if (firstTransaction is ModbusTransactionRequest)
        {
            var modbusTransactionRequest = firstTransaction as ModbusTransactionRequest;
            // The protocol item must be set because its Reference, not the wrapper's, identifies a
            // Modbus transaction.
            DbC.Require(this, modbusTransactionRequest.ModbusProtocolItem != null, "Invalid transaction");
            transactionIdentifier = modbusTransactionRequest.ModbusProtocolItem.Reference.ToString(CultureInfo.InvariantCulture);
        }
        else if (firstTransaction is FFRequest)
            transactionIdentifier = firstTransaction.Reference.ToString(CultureInfo.InvariantCulture);
        else
        {
            // If DbC.Fail returns, the identifier is null and the document is still built from the
            // whole array.
            DbC.Fail(this, "Unknown request type: " + firstTransaction.GetType(), null);
            transactionIdentifier = null;
        }

        return new ModbusXmlDoc(_resourceManager, transactionRequests, commReference);
    }

    /// <summary>
    /// Mirror of the request overload. The first response picks the identifier:
    /// ModbusProtocolItem.Reference for Modbus, and the response's own Reference for FF.
    /// </summary>
    public override XmlDocument CreateDocument(TransactionResponseBase[] transactionResponses, string commReference, out string transactionIdentifier)
    {
        DbC.RequireParameterNotNull(this, transactionResponses);
        DbC.Require(this, transactionResponses.Length > 0, "transactionResponses contains no transactions");
        TransactionResponseBase firstTransaction = transactionResponses[0];
        DbC.Require(this, firstTransaction != null, "transactionResponses contains no transactions");

        if (firstTransaction is ModbusTransactionResponse)
        {
            var modbusTransactionResponse = firstTransaction as ModbusTransactionResponse;
            DbC.Require(this, modbusTransactionResponse.ModbusProtocolItem != null, "Invalid transaction");
            transactionIdentifier = modbusTransactionResponse.ModbusProtocolItem.Reference.ToString(CultureInfo.InvariantCulture);
        }
        else if (firstTransaction is FFResponseBase)
            transactionIdentifier = firstTransaction.Reference.ToString(CultureInfo.InvariantCulture);
        else
        {
            DbC.Fail(this, "Unknown response type: " + firstTransaction.GetType(), null);
            transactionIdentifier = null;
        }

        return new ModbusXmlDoc(_resourceManager, transactionResponses, commReference);
    }

    public override XmlDocument CreateDocument(OpenRequestParameters openRequest)
    {
        return new ModbusXmlDoc(_resourceManager, openRequest);
    }

    /// <summary>
    /// result and relatedRequest are not used; only the response parameters and commReference go
    /// into the document.
    /// </summary>
    public override XmlDocument CreateDocument(CoDIAException result, OpenResponseParameters openResponse, string commReference, OpenRequestParameters relatedRequest)
    {
        return new ModbusXmlDoc(_resourceManager, openResponse, commReference);
    }

    public override XmlDocument CreateDocument(CloseRequestParameters closeRequest, string commReference)
    {
        return new ModbusXmlDoc(_resourceManager, closeRequest, commReference);
    }

    /// <summary>
    /// relatedRequest is not used.
    /// </summary>
    public override XmlDocument CreateDocument(CloseResponseParameters closeResponse, string commReference, CloseRequestParameters relatedRequest)
    {
        return new ModbusXmlDoc(_resourceManager, closeResponse, commReference);
    }

    /// <summary>
    /// Abort documents are not produced here; if DbC.Fail returns, the caller receives null.
    /// </summary>
    public override XmlDocument CreateDocument(AbortRequestParameters abortRequest, string commReference)
    {
        DbC.Fail(this, "Not implemented", null);
        return null;
    }

    /// <summary>
    /// Validation and the version check are independent. An invalid document yields null and a
    /// failure result, yet the schema version is still read from the raw string. A version mismatch
    /// only shows a message and leaves result unchanged, while any exception during the check, such
    /// as an unparsable version string, replaces result.
    /// </summary>
    public override XmlDocument CheckConnectRequestDocument(string xmlDocument, out CoDIAException result)
    {
        result = CoDIAException.Success;

        // Invalid XML sets a failure result, but the method carries on into the version check
        // below.
        var modbusXmlDocument = new FdtModbusXmlDocument(xmlDocument);
        if (!modbusXmlDocument.Valid)
        {
            modbusXmlDocument = null;
            result = new CoDIAException("Unable to validate ConnectRequest: " + xmlDocument);
        }

        try
        {
            // The string is parsed a second time so the version can be read even when schema
            // validation failed.
            var extenedModbusXmlDocument = new ExtendedXmlDocument(xmlDocument);
            XmlNode attr = extenedModbusXmlDocument.SelectSingleNode("default:FDT/@schemaVersion");

            if (attr == null)
            {
                // Version attribute not found: Show error
                Sequence_ShowUnsupportedVersionError(new SequenceContext(_sequenceDomain));
            }
            else
            {
                // Version needs at least major.minor, so a single number such as "2" throws and
                // lands in the catch below.
                var version = new Version(attr.Value);

                // Only the major number is compared. "2.7" is accepted whenever SchemaVersion has
                // major 2, while "3.0" is not.
                if (version.Major != ModbusXmlDoc.SchemaVersion.Major)
                {
                    // Child DTM is not supported by this Master DTM
                    // Tell user about incompabilty
                    Sequence_ShowUnsupportedVersionError(new SequenceContext(_sequenceDomain));
                }
            }
        }
        catch (Exception exception)
        {
            result = new CoDIAException("Unable to check for version compatibility: " + xmlDocument, exception);
        }

        // Null whenever validation failed, even when the version check raised no exception.
        return modbusXmlDocument;
    }

    /// <summary>
    /// Binds the step function to the given context and hands the context to CoRoutine to run.
    /// </summary>
    private void Sequence_ShowUnsupportedVersionError(SequenceContext context)
    {
        context.ContextInformation.SequenceFunction = Sequence_ShowUnsupportedVersionError_Impl;
        CoRoutine.ExecuteSequence(context);
    }

    /// <summary>
    /// Step form of Sequence_ShowUnsupportedVersionError: shows the message (position 0) and ends
    /// once the user has closed it (position 1).
    /// </summary>
    [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound(SequenceSynchronizationType.NonBlocking)]
    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_ShowUnsupportedVersionError_Impl(SequenceContext context)
    {
        // A negative position means the sequence was never started.
        if (context.ExecutionPosition < 0)
            throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
        context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
        switch (context.ExecutionPosition)
        {
        case 0:
            // Skipping here still finishes the sequence normally; it just shows nothing.
            if (_unsupportedDeviceMessageShown || _messaging == null)
                break;

            // The flag is set before the request, so a second mismatch arriving while the message
            // is open already finds it set.
            _unsupportedDeviceMessageShown = true;

            _messaging.ShowErrorMessageRequest(context.RequestIdentifier,
                    new LocalizedStringValue("FdtAdmModbusAdapter.Strings", "UnsupportedDeviceErrorTitle", "e2555c40-f816-400c-8124-2ffac5e97246", "Unsupported device version", "Message shown when child device version is not supported"),
                    new LocalizedStringValue("FdtAdmModbusAdapter.Strings", "UnsupportedDeviceError", "00000000-0003-0000-001D-000000000001", "The child device version is not supported. Please update the DTM to a newer version.", "Message shown when child device version is not supported"));

            // When WaitForResponse returns true, the method returns with the state still Running.
            // When it returns false, the method falls through and the sequence is marked Finished
            // at once.
            context.Yield();
            if (context.WaitForResponse(1))
                return;
            break;

        case 1:
            break;

        default:
            // Any position beyond 1 means the sequence has already completed.
            throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
        }
        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
    }

    /// <summary>
    /// Runs the base check, then turns a missing communication reference or a nonzero exception
    /// code into AlvatecCannotOpenCommunicationException, replacing whatever result the base check
    /// produced.
    /// </summary>
    public override XmlDocument CheckConnectResponseDocument(string xmlDocument, out CoDIAException result, out string commReference)
    {
        FdtModbusXmlDocument modbusXmlDocument;

        try
        {
            modbusXmlDocument = base.CheckConnectResponseDocument(xmlDocument, out result, out commReference) as FdtModbusXmlDocument;

            // A missing ExceptionCode element reads as 0, which counts as success.
            uint exceptionCode = GetExceptionCodeElement(modbusXmlDocument, "ConnectResponse");

            // Connecting fails when no communication reference was returned or when the response
            // carries a nonzero exception code. NotConnected is used unless an exception
            // code maps to a more specific error.
            if (String.IsNullOrEmpty(commReference) || exceptionCode != 0)
            {

                // Example: an empty commReference with exception code 0 gives NotConnected.
                // Exception code 5 gives whatever AlvatecError maps 5 to, and 5 is also stored on
                // the exception.
                ushort errorCode = MBProtocol.NotConnected;
                if (exceptionCode != 0)
                    errorCode = (ushort)AlvatecError.GetErrorCodeForExceptionCode(exceptionCode);

                result = new AlvatecCannotOpenCommunicationException(errorCode, exceptionCode);
            }
        }
        catch (Exception exception)
        {
            // Unlike CheckConnectRequestDocument, parse failures here are thrown instead of being
            // reported through result.
            throw new InvalidTranslationDataException("Exception caught while parsing document:" + Environment.NewLine + xmlDocument, exception);
        }

        return modbusXmlDocument;
    }

    public override XmlDocument CheckAbortRequestDocument(string xmlDocument, out CoDIAException result, out string commReference)
    {
        result = new CoDIAException("Not implemented");
        commReference = String.Empty;
        return null;
    }

    /// <summary>
    /// Reads the three ConnectRequest children. ComPort may be absent (null) and ConnectType
    /// defaults to 0, but a missing ModbusAddress throws and is rethrown below as
    /// InvalidTranslationDataException.
    /// </summary>
    public override OpenRequestParameters ConvertOpenRequestParameters(DtmChannel channel, XmlDocument xmlDoc)
    {
        FdtModbusXmlDocument modbusXmlDocument = xmlDoc as FdtModbusXmlDocument;
        DbC.RequireParameterNotNull(this, modbusXmlDocument);

        try
        {
            // Get ComPort element
            string comPort = GetComPortElement(modbusXmlDocument, "ConnectRequest");

            // Get ModbusAddress element
            byte modbusAddress = GetModbusAddressElement(modbusXmlDocument, "ConnectRequest");

            // Get ConnectType element
            uint connectType   = GetConnectTypeElement(modbusXmlDocument, "ConnectRequest");

            return new ModbusOpenRequestParameters(comPort, modbusAddress, connectType);
        }
        catch (Exception exception)
        {
            throw new InvalidTranslationDataException("Exception caught while parsing document:" + Environment.NewLine + modbusXmlDocument.InnerXml, exception);
        }
    }

    /// <summary>
    /// Reads the same fields as the request, plus ExceptionCode (0 when absent) and the
    /// communicationReference attribute of ConnectResponse, which must be present. relatedRequest
    /// is not used.
    /// </summary>
    public override OpenResponseParameters ConvertOpenResponseParameters(XmlDocument xmlDoc, out string commReference, OpenRequestParameters relatedRequest)
    {
        FdtModbusXmlDocument modbusXmlDocument = xmlDoc as FdtModbusXmlDocument;
        DbC.RequireParameterNotNull(this, modbusXmlDocument);

        try
        {
            // Get ComPort element
            string comPort = GetComPortElement(modbusXmlDocument, "ConnectResponse");

            // Get ModbusAddress element
            byte modbusAddress = GetModbusAddressElement(modbusXmlDocument, "ConnectResponse");

            // Get ConnectType element
            uint connectType = GetConnectTypeElement(modbusXmlDocument, "ConnectResponse");

            // Get ExceptionCode element
            uint exceptionCode = GetExceptionCodeElement(modbusXmlDocument, "ConnectResponse");

            // Get communication reference
            XmlNode referenceNode = modbusXmlDocument.SelectSingleNode("/default:FDT/default:ConnectResponse/@communicationReference");
            DbC.Assert(this, referenceNode != null, "OpenResponse: CommunicationReference not found");

            commReference = referenceNode.InnerText;

            return new ModbusOpenResponseParameters(comPort, modbusAddress, connectType, exceptionCode);
        }
        catch (Exception exception)
        {
            throw new InvalidTranslationDataException("Exception caught while parsing document:" + Environment.NewLine + modbusXmlDocument.InnerXml, exception);
        }
    }

    /// <summary>
    /// DisconnectRequest carries no ConnectType. The communicationReference attribute comes from
    /// the DisconnectRequest element itself and must be present.
    /// </summary>
    public override CloseRequestParameters ConvertCloseRequestParameters(XmlDocument xmlDoc, out string commReference)
    {
        FdtModbusXmlDocument modbusXmlDocument = xmlDoc as FdtModbusXmlDocument;
        DbC.RequireParameterNotNull(this, modbusXmlDocument);

        try
        {
            // Get ComPort element
            string comPort = GetComPortElement(modbusXmlDocument, "DisconnectRequest");

            // Get ModbusAddress element
            byte modbusAddress = GetModbusAddressElement(modbusXmlDocument, "DisconnectRequest");

            // Get communication reference
            XmlNode referenceNode = modbusXmlDocument.SelectSingleNode("/default:FDT/default:DisconnectRequest/@communicationReference");
            DbC.Assert(this, referenceNode != null, "CloseResponse: CommunicationReference not found");

            commReference = referenceNode.InnerText;

            return new ModbusCloseRequestParameters(comPort, modbusAddress);
        }
        catch (Exception exception)
        {
            throw new InvalidTranslationDataException("Exception caught while parsing document:" + Environment.NewLine + modbusXmlDocument.InnerXml, exception);
        }
    }

    /// <summary>
    /// relatedRequest is not used; every value comes from the DisconnectResponse element, with
    /// ExceptionCode 0 when absent.
    /// </summary>
    public override CloseResponseParameters ConvertCloseResponseParameters(XmlDocument xmlDoc, CloseRequestParameters relatedRequest)
    {
        FdtModbusXmlDocument modbusXmlDocument = xmlDoc as FdtModbusXmlDocument;
        DbC.RequireParameterNotNull(this, modbusXmlDocument);

        try
        {
            // Get ComPort element
            string comPort = GetComPortElement(modbusXmlDocument, "DisconnectResponse");

            // Get ModbusAddress element
            byte modbusAddress = GetModbusAddressElement(modbusXmlDocument, "DisconnectResponse");

            // Get ExceptionCode element
            uint exceptionCode = GetExceptionCodeElement(modbusXmlDocument, "DisconnectResponse");

            return new ModbusCloseResponseParameters(comPort, modbusAddress, exceptionCode);


        }
        catch (Exception exception)
        {
            throw new InvalidTranslationDataException("Exception caught while parsing document:" + Environment.NewLine + modbusXmlDocument.InnerXml, exception);
        }
    }

    /// <summary>
    /// Both abort paths return empty response parameters regardless of their arguments.
    /// </summary>
    public override AbortResponseParameters ConvertAbortResponseParameters(AbortRequestParameters relatedAbort)
    {
        return new ModbusAbortResponseParameters();
    }

    public override AbortResponseParameters ConvertAbortedNotification(ConnectionHandle handle, string commReference)
    {
        return new ModbusAbortResponseParameters();
    }

    /// <summary>
    /// Every child of TransactionRequest becomes one transaction, in document order, and all of
    /// them share the comPort attribute of the TransactionRequest element (null when absent).
    /// ConvertTransactionResponses later relies on this order to pair responses with requests.
    /// </summary>
    public override TransactionRequestBase[] ConvertTransactionRequests(XmlDocument xmlDoc, out string commReference)
    {
        FdtModbusXmlDocument modbusXmlDocument = xmlDoc as FdtModbusXmlDocument;
        DbC.RequireParameterNotNull(this, modbusXmlDocument);

        ArrayList transactions;
        try
        {
            transactions = new ArrayList();
            XmlNode trReqNode = modbusXmlDocument.SelectSingleNode("/default:FDT/default:TransactionRequest");
            DbC.Assert(this, trReqNode != null, "XML element TransactionRequest not found");
            string comPort = GetComPortAttribute(trReqNode);

            // Get communication reference
            XmlNode referenceNode = modbusXmlDocument.SelectSingleNode("/default:FDT/default:TransactionRequest/@communicationReference");
            // The communicationReference attribute is required, while comPort is optional.
            DbC.Assert(this, referenceNode != null, "TransactionResponse: CommunicationReference not found");

            commReference = referenceNode.InnerText;

            XmlNode transNode = trReqNode.FirstChild;
            while (transNode != null)
            {
                TransactionRequestBase transaction = ConvertTransactionRequestItem(modbusXmlDocument.NamespaceManager, transNode, comPort);
                transactions.Add(transaction);
                transNode = transNode.NextSibling;
            }
        }
        catch (Exception exception)
        {
            throw new InvalidTranslationDataException("Exception caught while parsing document:" + Environment.NewLine + modbusXmlDocument.InnerXml, exception);
        }

        // ToArray with an element type builds a TransactionRequestBase[], so the as cast yields
        // the filled array.
        return transactions.ToArray(typeof(TransactionRequestBase)) as TransactionRequestBase[];
    }

    /// <summary>
    /// Takes one of two paths. With a failed result and no document, it returns synthetic error
    /// responses, one per request. Otherwise it converts the document's responses one by one.
    /// abortConnection is always false from this method.
    /// </summary>
    public override TransactionResponseBase[] ConvertTransactionResponses(XmlDocument xmlDoc, TransactionRequestBase[] relatedTransactionRequests, ref CoDIAException result, out bool abortConnection)
    {
        FdtModbusXmlDocument modbusXmlDocument = xmlDoc as FdtModbusXmlDocument;
        DbC.RequireParameterNotNull(this, relatedTransactionRequests);

        ArrayList transactions;
        try
        {
            abortConnection = false;

            // Return an array of error responses in case the result is not ok.
            if (!result.IsSuccess() && modbusXmlDocument == null)
            {
                // Communication failed: Return one error transaction per request.
                var errorResponses = new TransactionResponseBase[relatedTransactionRequests.Length];
                // Each Modbus request gets an MBExceptionRes with NotConnected and the TXCom error
                // code, keeping the request's address, reference and function code.
                for (int i = 0; i < errorResponses.Length; i++)
                    if (relatedTransactionRequests[i] is ModbusTransactionRequest)
                    {
                        var modbusTransactionRequest = relatedTransactionRequests[i] as ModbusTransactionRequest;
                        var modbusRequest = modbusTransactionRequest.ModbusProtocolItem;
                        byte meiType = 0;
                        // The MEI type is only read for encapsulated interface transport requests;
                        // other function codes use 0.
                        if (modbusRequest.FunctionCode == MBFuncCode.EncapsulatedInterfaceTransport)
                            meiType = (modbusRequest as MBReadEncapsulatedReq).MeiType;

                        errorResponses[i] = new ModbusTransactionResponse(modbusTransactionRequest.ComPortName,
                               new MBExceptionRes(modbusRequest.ModbusAddress,
                                                  modbusRequest.Reference,
                                                  MBProtocol.NotConnected,
                                                  (uint)AlvatecErrorCodes.TXCom, meiType,
                                                  modbusRequest.FunctionCode));
                    }
                    else if (relatedTransactionRequests[i] is FFRequest)
                        errorResponses[i] = new FFErrorResponse(relatedTransactionRequests[i].Reference, new LocalizedString("FdtAdmModbusAdapter.Strings", "TransactionFailedNoXml", "00000000-0003-0000-001D-000000000002", "Transaction failed: No FDT XML document received", "Transaction failed"),
                            (sbyte)FFErrorResponse.EErrorClass.service, 0x00);
                    else
                        DbC.Fail(this, "Unknown request type: " + relatedTransactionRequests[i].GetType(), null);

                return errorResponses;
            }
            // Past this point a document is required, whatever the result says.
            DbC.Require(this, modbusXmlDocument != null, "No XmlDocument although result is success");

            transactions = new ArrayList();
            XmlNode transRespNode = modbusXmlDocument.SelectSingleNode("/default:FDT/default:TransactionResponse");
            DbC.Assert(this, transRespNode != null, "XML element TransactionResponse not found");
            // The comPort of the TransactionResponse element is applied to every Modbus response
            // in it.
            string comPort = GetComPortAttribute(transRespNode);
            XmlNode transNode = transRespNode.FirstChild;
            // index pairs the nth response child with the nth related request; a response beyond
            // the end of the request array fails the assertion.
            int index = 0;
            while (transNode != null)
            {
                DbC.Assert(this, index < relatedTransactionRequests.Length, "Related transaction request is missing: " + transNode.Name);
                TransactionRequestBase relatedTransaction = relatedTransactionRequests[index++];
                DbC.Assert(this, relatedTransaction != null, "Related transaction request is missing" + transNode.Name);
                TransactionResponseBase transaction = ConvertTransactionResponseItem(modbusXmlDocument.NamespaceManager, transNode, comPort, relatedTransaction);

                if (transaction is ModbusTransactionResponse)
                {
                    ModbusTransactionResponse modbusTransactionResponse = transaction as ModbusTransactionResponse;
                    // Each Modbus exception response overwrites result, so after the loop result
                    // describes the last such response. Successful responses leave result as it
                    // came in.
                    if (modbusTransactionResponse.ModbusProtocolItem is MBExceptionRes)
                    {
                        MBExceptionRes exceptionRes = modbusTransactionResponse.ModbusProtocolItem as MBExceptionRes;
                        result = new AlvatecModbusCommunicationException(exceptionRes.Error.ErrorCode, exceptionRes.Error.ExceptionCode, exceptionRes.Error.MeiType);
                    }
                }

                transactions.Add(transaction);
                transNode = transNode.NextSibling;
            }

        }
        catch (Exception exception)
        {
            throw new InvalidTranslationDataException("Exception caught while parsing document:" + Environment.NewLine + modbusXmlDocument.InnerXml, exception);
        }

        TransactionResponseBase[] responses = transactions.ToArray(typeof(TransactionResponseBase)) as TransactionResponseBase[];

        return responses;
    }
    #endregion

    #region Private functions
    /// <summary>
    /// Maps the element name to the matching request type. Modbus requests are wrapped in
    /// ModbusTransactionRequest with the shared comPort and the node's mayFail flag; FF requests
    /// are returned directly and ignore comPort.
    /// </summary>
    static TransactionRequestBase ConvertTransactionRequestItem(XmlNamespaceManager nsmgr, XmlNode node, string comPort)
    {
        string xmlName = node.Name;
        ModbusRequest modbusRequest = null;
        switch (xmlName)
        {
            case "ReadHoldingRegisterRequest":
                modbusRequest = new MBReadHoldingRegistersReq(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetMaxRetries(node),
                                                              GetStartingAddress(node),
                                                              GetQuantity(node));
                break;
            case "ReadInputRegisterRequest":
                modbusRequest = new MBReadInputRegistersReq(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetMaxRetries(node),
                                                              GetStartingAddress(node),
                                                              GetQuantity(node));
                break;
            // The register value is the single word in CommunicationData; GetRegisterValue asserts
            // there is exactly one.
            case "WriteSingleRegisterRequest":
                modbusRequest = new MBWriteSingleRegisterReq(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetMaxRetries(node),
                                                              GetRegisterValue(node, nsmgr),
                                                              GetStartingAddress(node));
                break;
            case "WriteMultipleRegisterRequest":
                modbusRequest = new MBWriteMultipleRegistersReq(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetMaxRetries(node),
                                                              GetCommunicationDataUshort(node, nsmgr),
                                                              GetStartingAddress(node));
                break;
            // CommunicationData is passed on as raw bytes here, not converted to words.
            case "EncapsulatedInterfaceTransportRequest":
                modbusRequest = new MBReadEncapsulatedReq(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetMaxRetries(node),
                                                              GetMeiType(node),
                                                              GetCommunicationDataByte(node, nsmgr)); 
                break;
            case "DiagnosticRequest":
                modbusRequest = new MBDiagnosticsReq(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetMaxRetries(node),
                                                              GetModbusSubFunction(node),
                                                              GetCommunicationDataUshort(node, nsmgr));
                break;
            case "FmsReadRequest":
                return new FFFmsReadRequest(0 /* Not used. Reference is set in creator within Master DTM */, GetMayFail(node),
                                                              GetFFIndex(node, nsmgr),
                                                              GetFFSubIndex(node, nsmgr));
            case "FmsWriteRequest":
                return new FFFmsWriteRequest(0 /* Not used. Reference is set in creator within Master DTM */, GetMayFail(node),
                                                              GetFFIndex(node, nsmgr),
                                                              GetFFSubIndex(node, nsmgr),
                                                              GetCommunicationDataByte(node, nsmgr));
            default:
                DbC.Fail(typeof(AdmFdtCommDocumentManager), "Request " + xmlName + " is unknown.");
                break;
        }
        // mayFail is required on Modbus request elements; a missing attribute throws.
        return new ModbusTransactionRequest(comPort, modbusRequest, GetMayFail(node));
    }

    /// <summary>
    /// Converts one response element. req is the request at the same position and is used only by
    /// the FF cases. For Modbus responses, a CommunicationError child turns the built response into
    /// an MBExceptionRes afterwards.
    /// </summary>
    static TransactionResponseBase ConvertTransactionResponseItem(XmlNamespaceManager nsmgr, XmlNode node, string comPort, TransactionRequestBase req)
    {
        string xmlName = node.Name;
        ModbusResponse modbusResponse = null;
        byte meiType = 0;
        // Checked before the switch because it decides whether the write responses read their
        // address and value or quantity attributes.
        bool communicationError = HasCommunicationError(node, nsmgr);

        switch (xmlName)
        {
            case "ReadHoldingRegisterResponse":
                modbusResponse = new MBReadHoldingRegistersRes(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetCommunicationDataUshort(node, nsmgr));
                break;
            case "ReadInputRegisterResponse":
                modbusResponse = new MBReadInputRegistersRes(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetCommunicationDataUshort(node, nsmgr));
                break;
            case "WriteSingleRegisterResponse":
                // With a communication error these attributes are not read and 0 is used, because
                // the response is replaced by an exception response below.
                modbusResponse = new MBWriteSingleRegisterRes(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              communicationError ? (ushort)0 : GetStartingAddress(node),
                                                              communicationError ? (ushort)0 : GetRegisterValue(node, nsmgr));
                break;
            case "WriteMultipleRegisterResponse":
                modbusResponse = new MBWriteMultipleRegistersRes(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              communicationError ? (ushort)0 : GetStartingAddress(node),
                                                              communicationError ? (ushort)0 : GetQuantity(node));
                break;
            case "EncapsulatedInterfaceTransportResponse":
                // Kept in a local so the exception response built below carries the same MEI type;
                // every other case leaves it at 0.
                meiType = GetMeiType(node);
                modbusResponse = new MBReadEncapsulatedRes(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              meiType,
                                                              GetCommunicationDataByte(node, nsmgr)); 
                break;
            case "DiagnosticResponse":
                modbusResponse = new MBDiagnosticsRes(GetModbusAddressAttribute(node),
                                                              GetReference(node),
                                                              GetCommunicationDataUshort(node, nsmgr),
                                                              GetModbusSubFunction(node));
                break;
            case "FmsReadResponse":
                // Relies on the request at this position being an FFFmsReadRequest. Index and
                // subindex come from the request; only the data comes from the XML.
                var requestRead = req as FFFmsReadRequest;
                return new FFFmsReadResponse(req.Reference, requestRead.Index, requestRead.SubIndex,
                                                              GetCommunicationDataByte(node, nsmgr));
            case "FmsStandardResponse":
                return new FFFmsStandardResponse(req.Reference);
            case "FmsServiceError":
                return CreateFFErrorResponse(req.Reference, "FmsServiceError", node, nsmgr);
            default:
                DbC.Fail(typeof(AdmFdtCommDocumentManager), "Response " + xmlName + " is unknown.");
                break;
        }

        // Example: a WriteSingleRegisterResponse whose CommunicationError has errorCode 4 and no
        // exceptionCode becomes an MBExceptionRes with error code 4, exception code 0, MEI type 0
        // and the write function code.
        if (communicationError)
        {
            // Request succeeded, but we currently convert those errors into exceptions
            modbusResponse = new MBExceptionRes(modbusResponse.ModbusAddress,
                                                modbusResponse.Reference,
                                                GetCommunicationErrorErrorCode(node, nsmgr),
                                                GetCommunicationErrorExceptionCode(node, nsmgr),
                                                meiType,
                                                modbusResponse.FunctionCode);
        }
        return new ModbusTransactionResponse(comPort, modbusResponse);
    }

    /// <summary>
    /// Required attribute. If it is missing, .Value on the null node throws and the calling Convert
    /// method wraps the error in InvalidTranslationDataException. The same holds for every helper
    /// here that parses without a null check.
    /// </summary>
    static byte GetModbusAddressAttribute(XmlNode node)
    {
        XmlNode modbusAddressNode = node.SelectSingleNode("@modbusAddress");
        return Byte.Parse(modbusAddressNode.Value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// XmlConvert.ToBoolean accepts only "true", "false", "1" and "0".
    /// </summary>
    static bool GetMayFail(XmlNode node)
    {
        XmlNode mayFailNode = node.SelectSingleNode("@mayFail");
        return XmlConvert.ToBoolean(mayFailNode.Value);
    }

    /// <summary>
    /// Optional; null when the attribute is absent.
    /// </summary>
    static string GetComPortAttribute(XmlNode node)
    {
        XmlNode comPortNode = node.SelectSingleNode("@comPort");
        return comPortNode != null ? comPortNode.Value : null;
    }

    static ushort GetStartingAddress(XmlNode node)
    {
        XmlNode startRegNode = node.SelectSingleNode("@modbusRegisterStart");
        return UInt16.Parse(startRegNode.Value, CultureInfo.InvariantCulture);
    }

    static ushort GetQuantity(XmlNode node)
    {
        XmlNode numbRegNode = node.SelectSingleNode("@modbusRegisterQuantity");
        return UInt16.Parse(numbRegNode.Value, CultureInfo.InvariantCulture);
    }

    static uint GetReference(XmlNode node)
    {
        XmlNode referenceNode = node.SelectSingleNode("@modbusReference");
        return UInt32.Parse(referenceNode.Value, CultureInfo.InvariantCulture);
    }

	/// <summary>
	/// Optional; 0 retries when the attribute is absent.
	/// </summary>
	static uint GetMaxRetries(XmlNode node)
	{
		XmlNode maxRetriesNode = node.SelectSingleNode("@modbusMaxRetries");
        return maxRetriesNode != null ? UInt32.Parse(maxRetriesNode.Value, CultureInfo.InvariantCulture) : 0;
	}

    static ushort GetModbusSubFunction(XmlNode node)
    {
        XmlNode subFuncNode = node.SelectSingleNode("@modbusSubFunction");
        return UInt16.Parse(subFuncNode.Value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Example: byteArray "00FF" gives one word and passes, while "00FF0001" gives two words and
    /// fails the assertion.
    /// </summary>
    static ushort GetRegisterValue(XmlNode node, XmlNamespaceManager nsmgr)
    {
        ushort[] shorts = GetCommunicationDataUshort(node, nsmgr);
        DbC.Assert(typeof(AdmFdtCommDocumentManager), shorts != null && shorts.Length == 1, "CommunicationData is invalid");
        return shorts[0];
    }

    static ushort[] GetCommunicationDataUshort(XmlNode node, XmlNamespaceManager nsmgr)
    {
        byte[] bytes = GetCommunicationDataByte(node, nsmgr);
        return bytes != null ? ByteArrayToUShortArray(bytes) : null;
    }

    static byte[] GetCommunicationDataByte(XmlNode node, XmlNamespaceManager nsmgr)
    {
        // Uses the fdt prefix, unlike the default prefix used for the other child elements, so
        // both prefixes must be declared in nsmgr.
        XmlNode commDataNode = node.SelectSingleNode("fdt:CommunicationData/@byteArray", nsmgr);
        return commDataNode != null ? HexStringToByteArray(commDataNode.Value) : null;
    }

    /// <summary>
    /// Only the presence of the element matters, not its attributes.
    /// </summary>
    static bool HasCommunicationError(XmlNode node, XmlNamespaceManager nsmgr)
    {
        XmlNode errorNode = node.SelectSingleNode("default:CommunicationError", nsmgr);
        return errorNode != null;
    }

    /// <summary>
    /// Both error codes default to 0 when their attribute is missing.
    /// </summary>
    static ushort GetCommunicationErrorErrorCode(XmlNode node, XmlNamespaceManager nsmgr)
    {
        XmlNode errorCodeNode = node.SelectSingleNode("default:CommunicationError/@errorCode", nsmgr);
        return errorCodeNode != null ? ushort.Parse(errorCodeNode.Value, CultureInfo.InvariantCulture) : (ushort)0;
    }

    static uint GetCommunicationErrorExceptionCode(XmlNode node, XmlNamespaceManager nsmgr)
    {
        XmlNode exceptionCodeNode = node.SelectSingleNode("default:CommunicationError/@exceptionCode", nsmgr);
        return exceptionCodeNode != null ? uint.Parse(exceptionCodeNode.Value, CultureInfo.InvariantCulture) : 0;
    }

    static byte GetMeiType(XmlNode node)
    {
        XmlNode meiTypeNode = node.SelectSingleNode("@modbusMEIType");
        return Byte.Parse(meiTypeNode.Value, CultureInfo.InvariantCulture);
    }

    static string GetComPortElement(FdtModbusXmlDocument xmlDoc, string elementName)
    {
        // Get ComPort element
        XmlNode comPortNode = xmlDoc.SelectSingleNode("/default:FDT/default:" + elementName + "/default:ComPort/@comPort");
        return comPortNode != null ? comPortNode.Value : null;
    }

    static byte GetModbusAddressElement(FdtModbusXmlDocument xmlDoc, string elementName)
    {
        // Get ModbusAddress element
        XmlNode modbusAddressNode = xmlDoc.SelectSingleNode("/default:FDT/default:" + elementName + "/default:ModbusAddress/@modbusAddress");
        return Byte.Parse(modbusAddressNode.Value, CultureInfo.InvariantCulture);
    }

    static uint GetConnectTypeElement(FdtModbusXmlDocument xmlDoc, string elementName)
    {
        // Get ConnectType element
        XmlNode connectTypeNode = xmlDoc.SelectSingleNode("/default:FDT/default:" + elementName + "/default:ConnectType/@connectType");
        return connectTypeNode != null ? UInt32.Parse(connectTypeNode.Value, CultureInfo.InvariantCulture) : 0;
    }

    static uint GetExceptionCodeElement(FdtModbusXmlDocument xmlDoc, string elementName)
    {
        XmlNode exceptionCodeNode = xmlDoc.SelectSingleNode("/default:FDT/default:" + elementName + "/default:ExceptionCode/@exceptionCode");
        // A missing element counts as exception code 0, which callers treat as no error.
        return exceptionCodeNode != null ? UInt32.Parse(exceptionCodeNode.Value, CultureInfo.InvariantCulture) : 0;
    }

    static ushort GetFFIndex(XmlNode node, XmlNamespaceManager nsmgr)
    {
        XmlElement indexElement = node.SelectSingleNode("default:FFAccessSpecificationVar/default:FFIndex", nsmgr) as XmlElement;
        // The index attribute is namespace-qualified. An unqualified index attribute is not found,
        // so GetAttribute returns an empty string, which ushort.Parse rejects.
        return ushort.Parse(indexElement.GetAttribute("index", "x-schema:FDTDataTypesSchema.xml"), CultureInfo.InvariantCulture);
    }

    static byte GetFFSubIndex(XmlNode node, XmlNamespaceManager nsmgr)
    {
        XmlElement subIndexElement = node.SelectSingleNode("default:FFSubIndex", nsmgr) as XmlElement;
        // Unlike FFIndex, ffSubIndex is read without a namespace and directly below the node, not
        // under FFAccessSpecificationVar.
        return byte.Parse(subIndexElement.GetAttribute("ffSubIndex"), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Builds a readable message from the error info: class 6 and code 3 with no description give
    /// "FmsServiceError ErrorClass: 6; ErrorCode: 3". GetAttribute returns an empty string for a
    /// missing attribute, so the description is appended only when present, while a missing class
    /// or code fails to parse.
    /// </summary>
    static FFErrorResponse CreateFFErrorResponse(uint reference, string function, XmlNode node, XmlNamespaceManager nsmgr)
    {
        var error = new StringBuilder();
        error.Append(function);

        var ffErrorInfo = node.SelectSingleNode("default:FFCommonErrorType/default:FFErrorInfo", nsmgr) as XmlElement;
        sbyte error_class = sbyte.Parse(ffErrorInfo.GetAttribute("ffErrorClass"), CultureInfo.InvariantCulture);
        error.Append(" ErrorClass: " + error_class);

        sbyte error_code = sbyte.Parse(ffErrorInfo.GetAttribute("ffErrorCode"), CultureInfo.InvariantCulture);
        error.Append("; ErrorCode: " + error_code);

        var additionalDescription = ffErrorInfo.GetAttribute("ffAdditionalDescription");
        if (additionalDescription.Length > 0)
            error.Append("; AdditionalDescription: " + additionalDescription);

        return new FFErrorResponse(reference, new UnlocalizedString(error.ToString()), error_class, error_code);
    }

    /// <summary>
    /// Public wrapper combining the hex and word conversions; null or empty input gives null.
    /// </summary>
    public static ushort[] HexStringToUShortArray(string value)
    {
        byte[] bytes = HexStringToByteArray(value);
        return bytes != null ? ByteArrayToUShortArray(bytes) : null;
    }

    static ushort[] ByteArrayToUShortArray(byte[] byteArray)
    {
        // An odd byte count fails the assertion, since the last byte would have no partner.
        DbC.Assert(typeof(AdmFdtCommDocumentManager), byteArray.Length % 2 == 0, "byte array length is not even");
        var shortArray = new ushort[byteArray.Length / 2];

        for (int i = 0; i < shortArray.Length; ++i)
        {
            int index = i * 2;
            // Example: bytes 0x12, 0x34, 0x56, 0x78 give two words, from the pairs (0x12, 0x34)
            // and (0x56, 0x78). BitShifter.MakeWord decides the byte order inside each word.
            shortArray[i] = BitShifter.MakeWord(byteArray[index], byteArray[index + 1]);
        }
        return shortArray;
    }

    /// <summary>
    /// Example: "01FF" gives the two-byte array {0x01, 0xFF}. Null or empty input returns null
    /// rather than an empty array, which callers treat as no data.
    /// </summary>
    public static byte[] HexStringToByteArray(string value)
    {
        if (String.IsNullOrEmpty(value))
            return null;

        // Divide by 2 due to hex encoding (2 hex letters/byte)
        var byteArray = new byte[Math.Max(value.Length / 2, 1)];

        for (int i = 0; i < value.Length; i += 2)
            byteArray[i / 2] = Byte.Parse(value.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        return byteArray;
    }
    #endregion

    /// <summary>
    /// Accepts ProtocolId and one further ID. The comparison is exact and case-sensitive, so a
    /// lowercase form of either ID is rejected.
    /// </summary>
    public override bool IsSupportedProtocolId(string protocolId)
    {
        if (protocolId == "A000F979-A677-4129-83C9-32BD2DDD4B2F") return true;
        if (protocolId == "700EDD89-FA39-4417-8EAD-EF92B28CE192") return true;
        return false;
    }
    /// <summary>
    /// Returns null instead of a document that failed validation.
    /// </summary>
    public override XmlDocument ValidateDocument( string xmlDoc )
    {
      var mbDoc = new FdtModbusXmlDocument(xmlDoc);
      return mbDoc.Valid ? mbDoc : null;
    }

    /// <summary>
    /// Reports every problem through result and does not throw: construction errors and validation
    /// failures are both logged. commReference stays empty only when construction throws; otherwise
    /// it is null unless the attribute is found.
    /// </summary>
    protected override XmlDocument DefaultCheckDocument( string xmlDocument, bool commReferenceNeeded, out CoDIAException result, out string commReference )
    {
      FdtModbusXmlDocument fdtModbusDoc = null;
      commReference = string.Empty;

      try
      {
        fdtModbusDoc = new FdtModbusXmlDocument(xmlDocument);
        commReference = null;
        if (fdtModbusDoc.Valid)
        {
          result = CoDIAException.Success;

          if (commReferenceNeeded)
          {
            // Takes the attribute from whichever direct child of FDT carries it; if several do,
            // SelectSingleNode returns the first in document order.
            XmlNode attr = fdtModbusDoc.SelectSingleNode("/default:FDT/*/@communicationReference");

            if (attr != null)
              commReference = attr.InnerText;
            else
              result = new CoDIAException("FdtXmlDocument: communicationReference not found");
          }
        }
        else
        {
          Log.Error(this, "FdtXmlDocument failed to validate: " + xmlDocument, null);
          result = new CoDIAException("FdtXmlDocument failed to validate");
        }
      }
      catch ( Exception exception )
      {
        Log.Error(this, "FdtXmlDocument failed to validate (exception): " + xmlDocument, exception);
        result = new CoDIAException("FdtXmlDocument failed to validate", exception);
      }

      return fdtModbusDoc;
    }
}
}
