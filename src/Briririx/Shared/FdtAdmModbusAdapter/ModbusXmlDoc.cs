using System;
using System.Globalization;
using System.Xml;
using PrireLin.Infrastructure.Helper;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using AlleLix;
using BitShifter = PrireLin.Infrastructure.Helper.BitShifter;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.Shared.FdtAdmModbusAdapter
{
    /// <summary>
    ///   Represents a embedded Modbus message that is sent/received to/from a remote device over a network
    ///   using serial port communication.
    ///   This class implements the XML message structure AdmModbusFdt described in [DEVHBK].
    /// </summary>
    public class ModbusXmlDoc : XmlDocument
    {
        /// <summary>
        ///   Version of the protocol message scheme
        /// </summary>
        public static readonly Version SchemaVersion = new Version(2, 1);
        /// <summary>
        ///   Schema of the AdmModbusFdt message format
        /// </summary>
        public const string FDTAdmModbusCommunicationSchema = "x-schema:FDTAdmModbusCommunicationSchema.xml";
        /// <summary>
        ///   TransactionRequest element
        /// </summary>
        public const string TransactionRequest = "TransactionRequest";
        /// <summary>
        ///   TransactionResponse element
        /// </summary>
        public const string TransactionResponse = "TransactionResponse";
        /// <summary>
        ///   Connect element
        /// </summary>
        public const string ConnectRequest = "ConnectRequest";
        /// <summary>
        ///   ConnectResponse element
        /// </summary>
        public const string ConnectResponse = "ConnectResponse";
        /// <summary>
        ///   DisconnectRequest element
        /// </summary>
        public const string DisconnectRequest = "DisconnectRequest";
        /// <summary>
        ///   DisconnectResponse element
        /// </summary>
        public const string DisconnectResponse = "DisconnectResponse";
        /// <summary>
        ///   AbortResponse element
        /// </summary>
        public const string AbortResponse = "AbortResponse";
        /// <summary>
        ///   SchemaVersion attribute
        /// </summary>
        public const string SchemaVersionAttribute = "schemaVersion";

        // Modbus constants
        /// <summary>
        ///   ReadHoldingRegisterRequest element
        /// </summary>
        public const string ReadHoldingRegisterRequest = "ReadHoldingRegisterRequest";
        /// <summary>
        ///   ReadHoldingRegisterResponse element
        /// </summary>
        public const string ReadHoldingRegisterResponse = "ReadHoldingRegisterResponse";
        /// <summary>
        ///   ReadInputRegisterRequest element
        /// </summary>
        public const string ReadInputRegisterRequest = "ReadInputRegisterRequest";
        /// <summary>
        ///   ReadInputRegisterResponse element
        /// </summary>
        public const string ReadInputRegisterResponse = "ReadInputRegisterResponse";
        /// <summary>
        ///   WriteSingleRegisterRequest element
        /// </summary>
        public const string WriteSingleRegisterRequest = "WriteSingleRegisterRequest";
        /// <summary>
        ///   WriteSingleRegisterResponse element
        /// </summary>
        public const string WriteSingleRegisterResponse = "WriteSingleRegisterResponse";
        /// <summary>
        ///   WriteMultipleRegisterRequest element
        /// </summary>
        public const string WriteMultipleRegisterRequest = "WriteMultipleRegisterRequest";
        /// <summary>
        ///   WriteMultipleRegisterResponse element
        /// </summary>
        public const string WriteMultipleRegisterResponse = "WriteMultipleRegisterResponse";
        /// <summary>
        ///   EncapsulatedInterfaceTransportRequest element
        /// </summary>
        public const string EncapsulatedInterfaceTransportRequest = "EncapsulatedInterfaceTransportRequest";
        /// <summary>
        ///   EncapsulatedInterfaceTransportResponse element
        /// </summary>
        public const string EncapsulatedInterfaceTransportResponse = "EncapsulatedInterfaceTransportResponse";
        /// <summary>
        ///   DiagnosticRequest element
        /// </summary>
        public const string DiagnosticRequest = "DiagnosticRequest";
        /// <summary>
        ///   DiagnosticResponse element
        /// </summary>
        public const string DiagnosticResponse = "DiagnosticResponse";
        /// <summary>
        ///   CommunicationData element
        /// </summary>
        public const string CommunicationData = "CommunicationData";
        /// <summary>
        ///   CommunicationError element
        /// </summary>
        public const string CommunicationError = "CommunicationError";
        /// <summary>
        ///   MayFail attribute
        /// </summary>
        public const string AttributeMayFail = "mayFail";
        /// <summary>
        ///   ModbusRegisterStart attribute
        /// </summary>
        public const string AttributeModbusRegisterStart = "modbusRegisterStart";
        /// <summary>
        ///   ModbusRegisterQuantity attribute
        /// </summary>
        public const string AttributeModbusRegisterQuantity = "modbusRegisterQuantity";
        /// <summary>
        ///   CommunicationReference attribute
        /// </summary>
        public const string AttributeCommunicationReference = "communicationReference";
        /// <summary>
        ///   ByteArray attribute
        /// </summary>
        public const string AttributeByteArray = "byteArray";
        /// <summary>
        ///   ModbusMEIType attribute
        /// </summary>
        public const string AttributeModbusMEIType = "modbusMEIType";
        /// <summary>
        ///   ModbusSubFunction attribute
        /// </summary>
        public const string AttributeModbusSubFunction = "modbusSubFunction";
        /// <summary>
        ///   ModbusAddress element
        /// </summary>
        public const string ModbusAddress = "ModbusAddress";
        /// <summary>
        ///   ModbusAddress attribute
        /// </summary>
        public const string AttributeModbusAddress = "modbusAddress";
        /// <summary>
        ///   ModbusMaxRetries attribute
        /// </summary>
        public const string AttributeModbusMaxRetries = "modbusMaxRetries";
        /// <summary>
        ///   ModbusReference attribute
        /// </summary>
        public const string AttributeModbusReference = "modbusReference";
        /// <summary>
        ///   ComPort element
        /// </summary>
        public const string ComPort = "ComPort";
        /// <summary>
        ///   ComPort attribute
        /// </summary>
        public const string AttributeComPort = "comPort";
        /// <summary>
        ///   ConnectType element
        /// </summary>
        public const string ConnectType = "ConnectType";
        /// <summary>
        ///   ConnectType attribute
        /// </summary>
        public const string AttributeConnectType = "connectType";
        /// <summary>
        ///   ExceptionCode element
        /// </summary>
        public const string ExceptionCode = "ExceptionCode";
        /// <summary>
        ///   ErrorCode attribute
        /// </summary>
        public const string AttributeErrorCode = "errorCode";
        /// <summary>
        ///   ExceptionCode attribute
        /// </summary>
        public const string AttributeExceptionCode = "exceptionCode";

        /// <summary>
        ///   FDT element
        /// </summary>
        public const string Fdt = "FDT";
        /// <summary>
        ///   FDT Namespace
        /// </summary>
        public const string XmlNsFdt = "xmlns:fdt";

        /// <summary>
        ///   ALVATEC Port FDT protocol identifier
        /// </summary>
        public const string AlvatecPortFdtProtocolId = "700EDD89-FA39-4417-8EAD-EF92B28CE192";
        /// <summary>
        ///   ADM Modbus FDT protocol identifier
        /// </summary>
        public const string AdmModbusFdtProtocolId = "A000F979-A677-4129-83C9-32BD2DDD4B2F";

        // Foundation Fieldbus constants
        /// <summary>
        ///   FmsReadRequest element
        /// </summary>
        public const string FmsReadRequest = "FmsReadRequest";
        /// <summary>
        ///   FmsReadResponse element
        /// </summary>
        public const string FmsReadResponse = "FmsReadResponse";
        /// <summary>
        ///   FmsWriteRequest element
        /// </summary>
        public const string FmsWriteRequest = "FmsWriteRequest";
        /// <summary>
        ///   FmsStandardResponse element
        /// </summary>
        public const string FmsStandardResponse = "FmsStandardResponse";
        /// <summary>
        ///   FMS responseType attribute
        /// </summary>
        public const string AttributeFFResponseType = "ffResponseType";
        /// <summary>
        ///   Attribute value for given response type
        /// </summary>
        public const string AttributeValueFmsWrite = "FmsWrite";
        /// <summary>
        /// FmsServiceError element
        /// </summary>
        public const string FmsServiceError = "FmsServiceError";
        /// <summary>
        /// FFAccessSpecificationVar element
        /// </summary>
        public const string FFAccessSpecificationVar = "FFAccessSpecificationVar";
        /// <summary>
        /// FFIndex element
        /// </summary>
        public const string FFIndex = "FFIndex";
        /// <summary>
        /// FFIndex attribute
        /// </summary>
        public const string AttributeFFIndex = "index";
        /// <summary>
        /// FFSubIndex element
        /// </summary>
        public const string FFSubIndex = "FFSubIndex";
        /// <summary>
        /// FFSubIndex attribute
        /// </summary>
        public const string AttributeFFSubIndex = "ffSubIndex";
        /// <summary>
        /// FFCommonErrorType element
        /// </summary>
        public const string FFCommonErrorType = "FFCommonErrorType";
        /// <summary>
        /// FFErrorInfo element
        /// </summary>
        public const string FFErrorInfo = "FFErrorInfo";
        /// <summary>
        /// FFErrorInfo attribute
        /// </summary>
        public const string AttributeFFErrorClass = "ffErrorClass";
        /// <summary>
        /// FFErrorInfo attribute
        /// </summary>
        public const string AttributeFFErrorCode = "ffErrorCode";
        /// <summary>
        /// FFErrorInfo attribute
        /// </summary>
        public const string AttributeFFAdditionalDescription = "ffAdditionalDescription";

        private XmlElement _root;

        readonly IResourceManager _resourceManager;

        /// <summary>
        ///   Creates new derived XmlDocument
        /// </summary>
        protected ModbusXmlDoc(IResourceManager resourceManager)
        {
            // The resource manager is stored before the frame is built, so it is available for FF
            // error descriptions.
            this._resourceManager = resourceManager;
            // Every constructor chains here first, so the declaration and the FDT root exist
            // before any message element is appended.
            this.CreateXmlFrame();
        }

        /// <summary>
        ///   Create a new instance with the given ModbusProtocolItemRequests.
        /// </summary>
        /// <param name="resourceManager">Resource manager instance</param>
        /// <param name="transactionRequests">An Array of TransactionRequestBase instances containing the transaction requests specific data.
        ///   The colletion must contain at least one item.</param>
        /// <param name="commReference">A reference string that must be unique for every request/response that is send/received in context of a communication manager.</param>
        public ModbusXmlDoc(IResourceManager resourceManager, TransactionRequestBase[] transactionRequests, string commReference) : this(resourceManager)
        {
            DbC.RequireParameterNotNull(this, transactionRequests);
            DbC.Require(this, transactionRequests.Length > 0, "transactionRequests contains no transactions");

            // Only the first request picks the branch, Modbus or FF. Every later item must be the
            // same kind, which the asserts in the loops check.
            TransactionRequestBase request = transactionRequests[0];
            DbC.RequireParameterNotNull(this, request);

            XmlElement transactionRequestElement = this.CreateElement(TransactionRequest, FDTAdmModbusCommunicationSchema);
            this.AddCommReferenceAttribute(transactionRequestElement, commReference);

            if (request is ModbusTransactionRequest)
            {
                ModbusTransactionRequest mbTrReq = request as ModbusTransactionRequest;
                // The com port of the first transaction goes on the outer element once. Every
                // later transaction must name the same port.
                String comPortName = mbTrReq.ComPortName;

                this.AddComPortAttribute(transactionRequestElement, comPortName);

                foreach (TransactionRequestBase item in transactionRequests)
                {
                    ModbusTransactionRequest trReq = item as ModbusTransactionRequest;
                    DbC.Assert(this, trReq != null, "TransactionRequest has invalid type");
                    // String equality is by value here, so two different string instances with the
                    // same text pass the check.
                    DbC.Assert(this, comPortName == trReq.ComPortName, "ComPort must be the same for all transactions");
                    ModbusRequest mbReq = trReq.ModbusProtocolItem;
                    this.AddTransactionElement(transactionRequestElement, mbReq, trReq.MayFail);
                }
            }
            else if (request is FFRequest)
            {
                foreach (TransactionRequestBase item in transactionRequests)
                {
                    FFRequest ffReq = item as FFRequest;
                    DbC.Assert(this, ffReq != null, "TransactionRequest has invalid type");
                    this.AddFFRequestElement(transactionRequestElement, ffReq);
                }
            }
            else
            {
                DbC.Fail(this, "Unknown request type: " + request.GetType());
            }

            // The transaction element is attached to the root only after all children are built.
            // If a DbC check throws, the root stays without a transaction element.
            this._root.AppendChild(transactionRequestElement);
        }

        /// <summary>
        ///   Create a new instance with the given ModbusProtocolItemResponses
        /// </summary>
        /// <param name="resourceManager">Resource manager instance</param>
        /// <param name="transactionResponses">An TransactionResponseBase instances containing the transaction responses from slave.
        ///   The colletion must contain at least one item.</param>
        /// <param name="commReference">A reference string that must be unique for every request/response that is send/received in context of a communication manager.</param>
        public ModbusXmlDoc(IResourceManager resourceManager, TransactionResponseBase[] transactionResponses, string commReference) : this(resourceManager)
        {
            DbC.RequireParameterNotNull(this, transactionResponses);
            DbC.Require(this, transactionResponses.Length > 0, "transactionResponses contains no transactions");

            // Only the first response picks the branch. All responses in the array must match its
            // kind and its com port.
            TransactionResponseBase response = transactionResponses[0];
            DbC.RequireParameterNotNull(this, response);

            XmlElement transactionResponseElement = this.CreateElement(TransactionResponse, FDTAdmModbusCommunicationSchema);
            this.AddCommReferenceAttribute(transactionResponseElement, commReference);

            if (response is ModbusTransactionResponse)
            {
                ModbusTransactionResponse mbTrRes = response as ModbusTransactionResponse;
                String comPortName = mbTrRes.ComPortName;

                this.AddComPortAttribute(transactionResponseElement, comPortName);

                foreach (TransactionResponseBase item in transactionResponses)
                {
                    ModbusTransactionResponse trRes = item as ModbusTransactionResponse;
                    DbC.Assert(this, trRes != null, "TransactionResponse has invalid type");
                    DbC.Assert(this, comPortName == trRes.ComPortName, "ComPort must be the same for all transactions");
                    ModbusResponse mbRes = trRes.ModbusProtocolItem;
                    this.AddTransactionElement(transactionResponseElement, mbRes);
                }
            }
            else if (response is FFResponseBase)
            {
                foreach (TransactionResponseBase item in transactionResponses)
                {
                    FFResponseBase ffRes = item as FFResponseBase;
                    DbC.Assert(this, ffRes != null, "TransactionResponse has invalid type");
                    this.AddFFResponseElement(transactionResponseElement, ffRes);
                }
            }
            else
            {
                DbC.Fail(this, "Unknown response type: " + response.GetType());
            }

            this._root.AppendChild(transactionResponseElement);
        }

        /// <summary>
        ///   Create a new instance with the given OpenRequestParameters.
        /// </summary>
        /// <param name="resourceManager">Resource manager instance</param>
        /// <param name="openRequest">
        ///   An OpenRequestParameters instance containing all modbus specific 
        ///   open request parameters.
        /// </param>
        public ModbusXmlDoc(IResourceManager resourceManager, OpenRequestParameters openRequest) : this(resourceManager)
        {
            DbC.RequireParameterNotNull(this, openRequest);

            if (openRequest is ModbusOpenRequestParameters)
            {
                ModbusOpenRequestParameters openReq = openRequest as ModbusOpenRequestParameters;

                XmlElement connectRequestElement = this.CreateElement(ConnectRequest, FDTAdmModbusCommunicationSchema);

                this.AddComPortElement(connectRequestElement, openReq.ComPortName);
                this.AddModbusAddressElement(connectRequestElement, openReq.ModbusAddress);
                // The enum is cast to uint and written as a decimal number.
                this.AddConnectTypeElement(connectRequestElement, (uint)openReq.ConnectType);
                // Baudrate and Databits are not supported, because up to now they
                // are not used in  AlvatecCommunicationService.

                this._root.AppendChild(connectRequestElement);
            }
            else
            {
                DbC.Fail(this, "OpenRequestParameters type unknown: " + openRequest.GetType());
            }
        }

        /// <summary>
        ///   Create a new instance with the given OpenResponseParameters.
        /// </summary>
        /// <param name="resourceManager">Resource manager instance</param>
        /// <param name="openResponse">
        ///   An OpenRequestParameters instance containing all modbus specific 
        ///   open response parameters.
        /// </param>
        /// <param name="commReference">A reference string that must be unique for every request/response that is send/received in context of a communication manager.</param>
        public ModbusXmlDoc(IResourceManager resourceManager, OpenResponseParameters openResponse, string commReference) : this(resourceManager)
        {
            // A null openResponse is accepted here, unlike in the request constructors. A
            // ConnectResponse is still produced, filled with placeholder values.
            if (openResponse == null ||
                openResponse is ModbusOpenResponseParameters)
            {
                ModbusOpenResponseParameters openRes = openResponse as ModbusOpenResponseParameters;

                XmlElement connectResponseElement = this.CreateElement(ConnectResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommReferenceAttribute(connectResponseElement, commReference);

                if (openRes != null)
                {
                    this.AddComPortElement(connectResponseElement, openRes.ComPortName);
                    this.AddModbusAddressElement(connectResponseElement, openRes.ModbusAddress);
                    this.AddConnectTypeElement(connectResponseElement, (uint)openRes.ConnectType);
                    // The connect result is written as the exceptionCode attribute, taken as an
                    // unsigned number from the enum.
                    this.AddExceptionCodeElement(connectResponseElement, (uint)openRes.ConnectResponse);
                }
                else
                {
                    // Placeholders for the missing response: an empty com port (the element is
                    // still written, since the string is not null), address 0, connect type 0, and
                    // exception code UInt32.MaxValue (4294967295).
                    this.AddComPortElement(connectResponseElement, String.Empty);
                    this.AddModbusAddressElement(connectResponseElement, 0);
                    this.AddConnectTypeElement(connectResponseElement, 0);
                    this.AddExceptionCodeElement(connectResponseElement, UInt32.MaxValue);
                }

                this._root.AppendChild(connectResponseElement);
            }
            else
            {
                DbC.Fail(this, "OpenResponseParameters type unknown: " + openResponse.GetType());
            }
        }

        /// <summary>
        ///   Create a new instance with the given CloseRequestParameters
        /// </summary>
        /// <param name="resourceManager">Resource manager instance</param>
        /// <param name="closeRequest">
        ///   An CloseRequestParameters instance containing all modbus specific
        ///   close request parameters.
        /// </param>
        /// <param name="commReference">A reference string that must be unique for every request/response that is send/received in context of a communication manager.</param>
        public ModbusXmlDoc(IResourceManager resourceManager, CloseRequestParameters closeRequest, string commReference) : this(resourceManager)
        {
            DbC.RequireParameterNotNull(this, closeRequest);

            if (closeRequest is ModbusCloseRequestParameters)
            {
                ModbusCloseRequestParameters closeReq = closeRequest as ModbusCloseRequestParameters;

                XmlElement closeRequestElement = this.CreateElement(DisconnectRequest, FDTAdmModbusCommunicationSchema);
                this.AddCommReferenceAttribute(closeRequestElement, commReference);

                this.AddComPortElement(closeRequestElement, closeReq.ComPortName);
                this.AddModbusAddressElement(closeRequestElement, closeReq.ModbusAddress);

                this._root.AppendChild(closeRequestElement);
            }
            else
            {
                // Unlike the other constructors, Fail is passed null rather than this.
                DbC.Fail(null, "CloseRequestParameters type unknown: " + closeRequest.GetType());
            }
        }

        /// <summary>
        ///   Create a new instance with the given CloseResponseParameters
        /// </summary>
        /// <param name="resourceManager">Resource manager instance</param>
        /// <param name="closeResponse">
        ///   An CloseReponseParameters instance containing all modbus specific
        ///   close response parameters.
        /// </param>
        /// <param name="commReference">A reference string that must be unique for every request/response that is send/received in context of a communication manager.</param>
        public ModbusXmlDoc(IResourceManager resourceManager, CloseResponseParameters closeResponse, string commReference) : this(resourceManager)
        {
            // A null closeResponse is accepted and gives a DisconnectResponse filled with
            // placeholders, the same pattern as the connect response.
            if (closeResponse == null ||
                closeResponse is ModbusCloseResponseParameters)
            {
                ModbusCloseResponseParameters closeRes = closeResponse as ModbusCloseResponseParameters;

                XmlElement closeResponseElement = this.CreateElement(DisconnectResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommReferenceAttribute(closeResponseElement, commReference);

                if (closeRes != null)
                {
                    this.AddComPortElement(closeResponseElement, closeRes.ComPortName);
                    this.AddModbusAddressElement(closeResponseElement, closeRes.ModbusAddress);
                    // The disconnect result is written as the exceptionCode attribute.
                    this.AddExceptionCodeElement(closeResponseElement, (uint)closeRes.DisconnectResponse);
                }
                else
                {
                    // Same placeholders as the connect response, except there is no ConnectType
                    // element.
                    this.AddComPortElement(closeResponseElement, String.Empty);
                    this.AddModbusAddressElement(closeResponseElement, 0);
                    this.AddExceptionCodeElement(closeResponseElement, UInt32.MaxValue);
                }

                this._root.AppendChild(closeResponseElement);
            }
            else
            {
                // Fail is passed null rather than this here too.
                DbC.Fail(null, "CloseResponseParameters type unknown: " + closeResponse.GetType());
            }
        }

        // overwrite public members to make them valid only in derived classes
        // ===================================================================

        /// <summary>
        ///   Creates an XmlDeclarationwith the specified values.
        ///   Members that are virtual with the C# language are no longer virtual in the .NET Framework common language runtime.
        /// </summary>
        /// <returns>Returns the new XmlDeclaration.</returns>
        public sealed override XmlDeclaration CreateXmlDeclaration(string version, string encoding, string standalone)
        {
            return base.CreateXmlDeclaration(version, encoding, standalone);
        }

        /// <summary>
        ///   Adds the specified node to the beginning of the list of child nodes for this node.
        ///   Members that are virtual with the C# language are no longer virtual in the .NET Framework common language runtime.
        /// </summary>
        /// <returns>The XmlNode added to the list of child nodes.</returns>
        public sealed override XmlNode AppendChild(XmlNode newChild)
        {
            return base.AppendChild(newChild);
        }

        /// <summary>
        ///   Creates an element node with the specified Name, namespace URI, and prefix.
        ///   Members that are virtual with the C# language are no longer virtual in the .NET Framework common language runtime.
        /// </summary>
        /// <returns>The new XmlElement.</returns>
        public sealed override XmlElement CreateElement(string prefix, string localName, string namespaceURI)
        {
            return base.CreateElement(prefix, localName, namespaceURI);
        }

        // private methods
        // ===============
        /// <summary>
        ///   Builds an inner XML frame of the XmlDocument
        /// </summary>
        private void CreateXmlFrame()
        {
            // The declaration has to come before the root element. The encoding and standalone
            // parts are left out.
            this.AppendChild(this.CreateXmlDeclaration("1.0", null, null));

            this._root = CreateElement(Fdt, FDTAdmModbusCommunicationSchema);

            // set the namespace for this document
            XmlAttribute fdtAtr = this.CreateAttribute(XmlNsFdt);
            // This declares the "fdt" prefix that CommunicationData elements use, bound to the
            // data-types schema.
            fdtAtr.Value = "x-schema:FDTDataTypesSchema.xml";
            this._root.SetAttributeNode(fdtAtr);
            // The schemaVersion attribute comes from SchemaVersion. For example, Version(2, 1)
            // gives "2.1".
            this._root.SetAttribute(SchemaVersionAttribute, SchemaVersion.ToString());

            this.AppendChild(this._root);
        }

        /// <summary>
        ///   add common transaction request attributes, 
        ///   like max-retries, modbus-adress and modbus reference
        /// </summary>
        /// <param name="subElement">XmlElement containing the ModbusRequest</param>
        /// <param name="mbReq">ModbusRequest that is to be sent to a device</param>
        /// <param name="mayFail">Flag from TransactionRequestBase which determines if the element may fail</param>
        private void AddCommonTransactionRequestAttributes(XmlElement subElement, ModbusRequest mbReq, bool mayFail)
        {
            // Attribute order: mayFail, modbusAddress, modbusReference, modbusMaxRetries.
            // Request-specific attributes come after these.
            this.AddMayFailAttribute(subElement, mayFail);
            this.AddModbusAddressAttribute(subElement, mbReq.ModbusAddress);
            this.AddModbusReferenceAttribute(subElement, mbReq.Reference);
            this.AddMaxRetriesAttribute(subElement, mbReq.MaxRetries);
        }

        /// <summary>
        ///   add common transaction response attributes,
        ///   like modbus-adress and modbus reference
        /// </summary>
        /// <param name="subElement">XmlElement containing the ModbusResponse</param>
        /// <param name="mbRes">ModbusResponse that is to be received from the device</param>
        private void AddCommonTransactionResponseAttributes(XmlElement subElement, ModbusResponse mbRes)
        {
            // Responses carry no mayFail or retry attributes, only the address and the reference.
            this.AddModbusAddressAttribute(subElement, mbRes.ModbusAddress);
            this.AddModbusReferenceAttribute(subElement, mbRes.Reference);
        }

        /// <summary>
        /// Adds Modbus Request specific data to the given XML element
        /// </summary>
        /// <param name="outerTransactionRequestElement">Parent Xml element</param>
        /// <param name="mbReq">Modbus Protocol Item request</param>
        /// <param name="mayFail">If set the transaction request can fail without invalidating remaining transaction queue</param>
        private void AddTransactionElement(XmlElement outerTransactionRequestElement, ModbusRequest mbReq, bool mayFail)
        {
            XmlElement transactionRequestElement = null;

            if (mbReq is MBReadHoldingRegistersReq)
            {
                MBReadHoldingRegistersReq req = mbReq as MBReadHoldingRegistersReq;
                transactionRequestElement = this.CreateElement(ReadHoldingRegisterRequest, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionRequestAttributes(transactionRequestElement, mbReq, mayFail);
                transactionRequestElement.SetAttribute(AttributeModbusRegisterStart, null, req.StartingAddress.ToString(CultureInfo.InvariantCulture));
                transactionRequestElement.SetAttribute(AttributeModbusRegisterQuantity, null, req.Quantity.ToString(CultureInfo.InvariantCulture));
            }
            else if (mbReq is MBReadInputRegistersReq)
            {
                MBReadInputRegistersReq req = mbReq as MBReadInputRegistersReq;
                transactionRequestElement = this.CreateElement(ReadInputRegisterRequest, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionRequestAttributes(transactionRequestElement, mbReq, mayFail);
                transactionRequestElement.SetAttribute(AttributeModbusRegisterStart, null, req.StartingAddress.ToString(CultureInfo.InvariantCulture));
                transactionRequestElement.SetAttribute(AttributeModbusRegisterQuantity, null, req.Quantity.ToString(CultureInfo.InvariantCulture));
            }

            else if (mbReq is MBWriteSingleRegisterReq)
            {
                MBWriteSingleRegisterReq req = mbReq as MBWriteSingleRegisterReq;
                transactionRequestElement = this.CreateElement(WriteSingleRegisterRequest, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionRequestAttributes(transactionRequestElement, mbReq, mayFail);
                transactionRequestElement.SetAttribute(AttributeModbusRegisterStart, null, req.RegisterAddress.ToString(CultureInfo.InvariantCulture));
                // A single-register write always reports a quantity of 1. The value is sent as two
                // bytes through AddCommunicationData.
                transactionRequestElement.SetAttribute(AttributeModbusRegisterQuantity, null, 1.ToString(CultureInfo.InvariantCulture));
                AddCommunicationData(transactionRequestElement, req.RegisterValue);
            }
            else if (mbReq is MBWriteMultipleRegistersReq)
            {
                MBWriteMultipleRegistersReq req = mbReq as MBWriteMultipleRegistersReq;
                transactionRequestElement = this.CreateElement(WriteMultipleRegisterRequest, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionRequestAttributes(transactionRequestElement, mbReq, mayFail);
                transactionRequestElement.SetAttribute(AttributeModbusRegisterStart, null, req.StartingAddress.ToString(CultureInfo.InvariantCulture));
                transactionRequestElement.SetAttribute(AttributeModbusRegisterQuantity, null, req.Quantity.ToString(CultureInfo.InvariantCulture));
                this.AddCommunicationData(transactionRequestElement, req.RegisterValues);
            }
            else if (mbReq is MBReadEncapsulatedReq)
            {
                MBReadEncapsulatedReq req = mbReq as MBReadEncapsulatedReq;
                transactionRequestElement = this.CreateElement(EncapsulatedInterfaceTransportRequest, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionRequestAttributes(transactionRequestElement, mbReq, mayFail);
                transactionRequestElement.SetAttribute(AttributeModbusMEIType, null, req.MeiType.ToString(CultureInfo.InvariantCulture));
                this.AddCommunicationData(transactionRequestElement, req.MeiData);
            }
            else if (mbReq is MBDiagnosticsReq)
            {
                MBDiagnosticsReq req = mbReq as MBDiagnosticsReq;
                transactionRequestElement = this.CreateElement(DiagnosticRequest, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionRequestAttributes(transactionRequestElement, mbReq, mayFail);
                transactionRequestElement.SetAttribute(AttributeModbusSubFunction, null, req.SubFunction.ToString(CultureInfo.InvariantCulture));
                this.AddCommunicationData(transactionRequestElement, req.Data);
            }

            else
            {
                // If Fail does not throw, the null element reaches AppendChild below.
                DbC.Fail(this, "Modbus request type unknown!");
            }

            outerTransactionRequestElement.AppendChild(transactionRequestElement);
        }

        /// <summary>
        /// Adds Modbus Response specific data to the given XML element
        /// </summary>
        /// <param name="outerTransactionResponseElement">Parent Xml element</param>
        /// <param name="mbRes">Modbus Protocol Item response</param>
        private void AddTransactionElement(XmlElement outerTransactionResponseElement, ModbusResponse mbRes)
        {
            XmlElement transactionResponseElement = null;

            if (mbRes is MBReadHoldingRegistersRes)//Functioncode 3
            {
                MBReadHoldingRegistersRes res = mbRes as MBReadHoldingRegistersRes;
                transactionResponseElement = this.CreateElement(ReadHoldingRegisterResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionResponseAttributes(transactionResponseElement, mbRes);
                this.AddCommunicationData(transactionResponseElement, res.InData);
            }
            else if (mbRes is MBReadInputRegistersRes) //Functioncode 4
            {
                MBReadInputRegistersRes res = mbRes as MBReadInputRegistersRes;
                transactionResponseElement = this.CreateElement(ReadInputRegisterResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionResponseAttributes(transactionResponseElement, mbRes);
                this.AddCommunicationData(transactionResponseElement, res.InData);
            }
            else if (mbRes is MBWriteSingleRegisterRes) //Functioncode 6
            {
                MBWriteSingleRegisterRes res = mbRes as MBWriteSingleRegisterRes;
                transactionResponseElement = this.CreateElement(WriteSingleRegisterResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionResponseAttributes(transactionResponseElement, mbRes);
                transactionResponseElement.SetAttribute(AttributeModbusRegisterStart, null, res.StartingAddress.ToString(CultureInfo.InvariantCulture));
                // The quantity is fixed at 1, matching the request side of a single-register
                // write.
                transactionResponseElement.SetAttribute(AttributeModbusRegisterQuantity, null, 1.ToString(CultureInfo.InvariantCulture));
                this.AddCommunicationData(transactionResponseElement, res.RegisterValue);
            }
            else if (mbRes is MBWriteMultipleRegistersRes) //Functioncode 16
            {
                MBWriteMultipleRegistersRes res = mbRes as MBWriteMultipleRegistersRes;
                transactionResponseElement = this.CreateElement(WriteMultipleRegisterResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionResponseAttributes(transactionResponseElement, mbRes);
                transactionResponseElement.SetAttribute(AttributeModbusRegisterStart, null, res.StartingAddress.ToString(CultureInfo.InvariantCulture));
                // Multiple-register write responses echo only start and count and carry no
                // CommunicationData.
                transactionResponseElement.SetAttribute(AttributeModbusRegisterQuantity, null, res.QuantityRegisters.ToString(CultureInfo.InvariantCulture));
            }
            else if (mbRes is MBReadEncapsulatedRes)//Functioncode 43
            {
                MBReadEncapsulatedRes res = mbRes as MBReadEncapsulatedRes;
                transactionResponseElement = this.CreateElement(EncapsulatedInterfaceTransportResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionResponseAttributes(transactionResponseElement, mbRes);
                transactionResponseElement.SetAttribute(AttributeModbusMEIType, null, res.MeiType.ToString(CultureInfo.InvariantCulture));
                this.AddCommunicationData(transactionResponseElement, res.MeiData);
            }
            else if (mbRes is MBDiagnosticsRes)//Functioncode 8
            {
                MBDiagnosticsRes res = mbRes as MBDiagnosticsRes;
                transactionResponseElement = this.CreateElement(DiagnosticResponse, FDTAdmModbusCommunicationSchema);
                this.AddCommonTransactionResponseAttributes(transactionResponseElement, mbRes);
                transactionResponseElement.SetAttribute(AttributeModbusSubFunction, null, res.SubFunction.ToString(CultureInfo.InvariantCulture));
                this.AddCommunicationData(transactionResponseElement, res.InData);
            }

            // when an exception response is received then the response element depends on the original function code
            else if (mbRes is MBExceptionRes)
            {
                MBExceptionRes res = mbRes as MBExceptionRes;
                // A Modbus exception response is mapped back to the element of the request that
                // failed, so the receiver sees the same response element name as on success, plus
                // a CommunicationError child.
                switch (res.OriginalFunctionCode)
                {
                    case MBFuncCode.ReadHoldingRegisters:
                        transactionResponseElement = this.CreateElement(ReadHoldingRegisterResponse, FDTAdmModbusCommunicationSchema);
                        break;
                    case MBFuncCode.ReadInputRegisters:
                        transactionResponseElement = this.CreateElement(ReadInputRegisterResponse, FDTAdmModbusCommunicationSchema);
                        break;
                    case MBFuncCode.WriteSingleRegister:
                        transactionResponseElement = this.CreateElement(WriteSingleRegisterResponse, FDTAdmModbusCommunicationSchema);
                        // Exception responses carry no register data. Register start 0 with
                        // quantity 1 keeps the attributes present in the same shape as a
                        // successful single-register write response.
                        transactionResponseElement.SetAttribute(AttributeModbusRegisterStart, null, 0.ToString(CultureInfo.InvariantCulture));
                        transactionResponseElement.SetAttribute(AttributeModbusRegisterQuantity, null, 1.ToString(CultureInfo.InvariantCulture));
                        break;
                    case MBFuncCode.WriteMultipleRegisters:
                        transactionResponseElement = this.CreateElement(WriteMultipleRegisterResponse, FDTAdmModbusCommunicationSchema);
                        // For a failed multiple-register write, start and quantity are both
                        // written as 0.
                        transactionResponseElement.SetAttribute(AttributeModbusRegisterStart, null, 0.ToString(CultureInfo.InvariantCulture));
                        transactionResponseElement.SetAttribute(AttributeModbusRegisterQuantity, null, 0.ToString(CultureInfo.InvariantCulture));
                        break;
                    case MBFuncCode.EncapsulatedInterfaceTransport:
                        transactionResponseElement = this.CreateElement(EncapsulatedInterfaceTransportResponse, FDTAdmModbusCommunicationSchema);
                        // Only the encapsulated transport case takes a value from the error
                        // object. Its MEI type comes from res.Error, not from the response itself.
                        transactionResponseElement.SetAttribute(AttributeModbusMEIType, null, res.Error.MeiType.ToString(CultureInfo.InvariantCulture));
                        break;
                    case MBFuncCode.Diagnostics:
                        transactionResponseElement = this.CreateElement(DiagnosticResponse, FDTAdmModbusCommunicationSchema);
                        // The diagnostic sub-function is not taken from the error, so 0 is written
                        // in its place.
                        transactionResponseElement.SetAttribute(AttributeModbusSubFunction, null, 0.ToString(CultureInfo.InvariantCulture));
                        break;
                    default:
                        // If DbC.Fail returns instead of throwing, transactionResponseElement
                        // stays null. The next two calls then receive a null element.
                        DbC.Fail(this, "Invalid OriginalFunctionCode on MBExceptionRes: " + res.OriginalFunctionCode);
                        break;
                }

                // The common attributes are added after the switch, because each case has to
                // create its own element first.
                this.AddCommonTransactionResponseAttributes(transactionResponseElement, mbRes);
                this.AddMBError(transactionResponseElement, res.Error);
            }

            else
            {
                DbC.Fail(this, "Modbus response type unknown!");
            }
            outerTransactionResponseElement.AppendChild(transactionResponseElement);
        }

        /// <summary>
        /// Adds ComPort value to given XML element
        /// </summary>
        /// <param name="outer">Parent Xml element</param>
        /// <param name="comPort">ComPort</param>
        private void AddComPortElement(XmlElement outer, string comPort)
        {
            // A null com port leaves the ComPort element out entirely. An empty string still
            // produces the element with an empty attribute.
            if (comPort != null)
            {
                XmlElement comPortElement = this.CreateElement(ComPort, FDTAdmModbusCommunicationSchema);
                comPortElement.SetAttribute(AttributeComPort, null, comPort);
                outer.AppendChild(comPortElement);
            }
        }

        private void AddModbusAddressElement(XmlElement outer, byte modbusAddress)
        {
            XmlElement adrElement = this.CreateElement(ModbusAddress, FDTAdmModbusCommunicationSchema);
            adrElement.SetAttribute(AttributeModbusAddress, null, modbusAddress.ToString(CultureInfo.InvariantCulture));
            outer.AppendChild(adrElement);
        }

        private void AddConnectTypeElement(XmlElement outer, uint connectType)
        {
            XmlElement typeElement = this.CreateElement(ConnectType, FDTAdmModbusCommunicationSchema);
            typeElement.SetAttribute(AttributeConnectType, null, connectType.ToString(CultureInfo.InvariantCulture));
            outer.AppendChild(typeElement);
        }

        private void AddExceptionCodeElement(XmlElement outer, uint exceptionCode)
        {
            XmlElement exCodeElement = this.CreateElement(ExceptionCode, FDTAdmModbusCommunicationSchema);
            exCodeElement.SetAttribute(AttributeExceptionCode, null, exceptionCode.ToString(CultureInfo.InvariantCulture));
            outer.AppendChild(exCodeElement);
        }

        private void AddCommReferenceAttribute(XmlElement outer, string commReference)
        {
            // The commReference value is written as given. Callers must keep it unique per request
            // and response.
            outer.SetAttribute(AttributeCommunicationReference, null, commReference);
        }

        private void AddComPortAttribute(XmlElement outer, string comPort)
        {
            // A null com port leaves the attribute off the outer element.
            if (comPort != null)
                outer.SetAttribute(AttributeComPort, null, comPort);
        }

        private void AddMayFailAttribute(XmlElement outer, bool mayFail)
        {
            // XmlConvert writes the lowercase XML boolean form, "true" or "false".
            outer.SetAttribute(AttributeMayFail, null, XmlConvert.ToString(mayFail));
        }

        private void AddModbusAddressAttribute(XmlElement outer, byte modbusAddress)
        {
            outer.SetAttribute(AttributeModbusAddress, null, modbusAddress.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The parameter is named maxRetries, but this method writes the modbusReference attribute
        /// from the value it receives.
        /// </summary>
        private void AddModbusReferenceAttribute(XmlElement outer, uint maxRetries)
        {
            outer.SetAttribute(AttributeModbusReference, null, maxRetries.ToString(CultureInfo.InvariantCulture));
        }

        private void AddMaxRetriesAttribute(XmlElement outer, uint maxRetries)
        {
            outer.SetAttribute(AttributeModbusMaxRetries, null, maxRetries.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Adds byte representation of given data to XML element with tag "CommunicationData"
        /// </summary>
        /// <param name="outer">Parent Xml element</param>
        /// <param name="data">UInt16 data that is converted to a byte array</param>
        private void AddCommunicationData(XmlElement outer, params UInt16[] data)
        {
            // Each UInt16 becomes two bytes, high byte first. For example, 0x1234 and 0x00FF give
            // the bytes 12 34 00 FF. The output array is always exactly twice the input length,
            // and an empty input gives an empty array.
            Byte[] bData = new Byte[data.Length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                int j = i * 2;

                UInt16 dat = data[i];
                bData[j] = BitShifter.HiByte(dat);
                bData[j + 1] = BitShifter.LoByte(dat);
            }

            AddCommunicationData(outer, bData);
        }

        /// <summary>
        /// Adds byte representation of given data to XML element with tag "CommunicationData"
        /// </summary>
        /// <param name="outer">Parent Xml element</param>
        /// <param name="data">Byte Array</param>
        private void AddCommunicationData(XmlElement outer, Byte[] data)
        {
            // The CommunicationData element takes the "fdt" prefix and the data-types schema
            // namespace, which the root declares through xmlns:fdt. Every other element here uses
            // the communication schema namespace instead.
            XmlElement com = CreateElement("fdt", CommunicationData, "x-schema:FDTDataTypesSchema.xml");
            outer.AppendChild(com);
            // Each byte becomes two uppercase hex digits with no separator. For example, the bytes
            // 0x0A and 0xFF give "0AFF". Empty data gives an empty byteArray attribute, not a
            // missing one.
            string hex = string.Empty;
            foreach (byte b in data)
                hex += b.ToString("X2", CultureInfo.InvariantCulture);

            com.SetAttribute(AttributeByteArray, null, hex);
        }

        private void AddMBError(XmlElement outer, MBError error)
        {
            XmlElement errNode = this.CreateElement(CommunicationError, FDTAdmModbusCommunicationSchema);
            // The error element is appended before its attributes are set. The attributes still
            // belong to the node that is already in the tree.
            outer.AppendChild(errNode);
            errNode.SetAttribute(AttributeErrorCode, null, error.ErrorCode.ToString(CultureInfo.InvariantCulture));
            errNode.SetAttribute(AttributeExceptionCode, null, error.ExceptionCode.ToString(CultureInfo.InvariantCulture));
        }

        private void AddFFRequestElement(XmlElement outerTransactionRequestElement, FFRequest req)
        {
            XmlElement transactionRequestElement = null;

            if (req is FFFmsReadRequest)
            {
                FFFmsReadRequest fmsReq = req as FFFmsReadRequest;
                transactionRequestElement = this.CreateElement(FmsReadRequest, FDTAdmModbusCommunicationSchema);
                this.AddMayFailAttribute(transactionRequestElement, fmsReq.MayFail);
                XmlElement ffElement = this.CreateElement(FFAccessSpecificationVar, FDTAdmModbusCommunicationSchema);
                XmlElement indexElement = this.CreateElement(FFIndex, FDTAdmModbusCommunicationSchema);
                // Only the index attribute is qualified with the data-types namespace. The
                // sub-index attribute is unqualified.
                indexElement.SetAttribute(AttributeFFIndex, "x-schema:FDTDataTypesSchema.xml", fmsReq.Index.ToString(CultureInfo.InvariantCulture));
                XmlElement subIndexElement = this.CreateElement(FFSubIndex, FDTAdmModbusCommunicationSchema);
                subIndexElement.SetAttribute(AttributeFFSubIndex, null, fmsReq.SubIndex.ToString(CultureInfo.InvariantCulture));

                // The sub-index element is a sibling of FFAccessSpecificationVar, directly under
                // the request, not nested inside it. Only FFIndex is nested.
                transactionRequestElement.AppendChild(ffElement);
                ffElement.AppendChild(indexElement);
                transactionRequestElement.AppendChild(subIndexElement);
            }
            else if (req is FFFmsWriteRequest)
            {
                FFFmsWriteRequest fmsReq = req as FFFmsWriteRequest;
                transactionRequestElement = this.CreateElement(FmsWriteRequest, FDTAdmModbusCommunicationSchema);
                this.AddMayFailAttribute(transactionRequestElement, fmsReq.MayFail);
                XmlElement ffElement = this.CreateElement(FFAccessSpecificationVar, FDTAdmModbusCommunicationSchema);
                XmlElement indexElement = this.CreateElement(FFIndex, FDTAdmModbusCommunicationSchema);
                indexElement.SetAttribute(AttributeFFIndex, "x-schema:FDTDataTypesSchema.xml", fmsReq.Index.ToString(CultureInfo.InvariantCulture));
                XmlElement subIndexElement = this.CreateElement(FFSubIndex, FDTAdmModbusCommunicationSchema);
                subIndexElement.SetAttribute(AttributeFFSubIndex, null, fmsReq.SubIndex.ToString(CultureInfo.InvariantCulture));
                // The write payload goes into a data-types CommunicationData element, added after
                // the sub-index.
                XmlElement data = CreateElement("fdt", CommunicationData, "x-schema:FDTDataTypesSchema.xml");
                data.SetAttribute(AttributeByteArray, null, PrireLin.Services.Extensions.Fdt.Helper.Conversions.Bytes2Hex(fmsReq.Data));

                transactionRequestElement.AppendChild(ffElement);
                ffElement.AppendChild(indexElement);
                transactionRequestElement.AppendChild(subIndexElement);
                transactionRequestElement.AppendChild(data);
            }
            else
            {
                DbC.Fail(this, "Unknown FF request type: " + req.GetType());
            }
            outerTransactionRequestElement.AppendChild(transactionRequestElement);
        }

        private void AddFFResponseElement(XmlElement outerTransactionResponseElement, FFResponseBase res)
        {
            XmlElement transactionResponseElement = null;

            if (res is FFFmsReadResponse)
            {
                FFFmsReadResponse fmsRes = res as FFFmsReadResponse;
                transactionResponseElement = this.CreateElement(FmsReadResponse, FDTAdmModbusCommunicationSchema);
                XmlElement data = CreateElement("fdt", CommunicationData, "x-schema:FDTDataTypesSchema.xml");
                data.SetAttribute(AttributeByteArray, null, PrireLin.Services.Extensions.Fdt.Helper.Conversions.Bytes2Hex(fmsRes.Data));
                transactionResponseElement.AppendChild(data);

            }
            else if (res is FFFmsStandardResponse)
            {
                transactionResponseElement = this.CreateElement(FmsStandardResponse, FDTAdmModbusCommunicationSchema);
                // The standard FMS response is always tagged as a write response type. It carries
                // no data.
                transactionResponseElement.SetAttribute(AttributeFFResponseType, AttributeValueFmsWrite);
            }
            else if (res is FFErrorResponse)
            {
                FFErrorResponse fmsRes = res as FFErrorResponse;
                transactionResponseElement = this.CreateElement(FmsServiceError, FDTAdmModbusCommunicationSchema);
                XmlElement serviceError = this.CreateElement(FFCommonErrorType, FDTAdmModbusCommunicationSchema);
                transactionResponseElement.AppendChild(serviceError);
                XmlElement errorInfo = this.CreateElement(FFErrorInfo, FDTAdmModbusCommunicationSchema);
                errorInfo.SetAttribute(AttributeFFErrorClass, fmsRes.ErrorClass.ToString(CultureInfo.InvariantCulture));
                errorInfo.SetAttribute(AttributeFFErrorCode, fmsRes.ErrorCode.ToString(CultureInfo.InvariantCulture));
                // The additional description is the localized text from the resource manager,
                // looked up using the error's ErrorDescription.
                errorInfo.SetAttribute(AttributeFFAdditionalDescription, this._resourceManager.GetString(fmsRes.ErrorDescription));
                serviceError.AppendChild(errorInfo);
            }
            else
            {
                DbC.Fail(this, "Unknown FF response type: " + res.GetType());
            }
            outerTransactionResponseElement.AppendChild(transactionResponseElement);
        }
    }
}
