/*
 * Translates between FF transaction objects and FDT XML documents for a device-side FF channel.
 * Outgoing requests (FMS read, write, initiate, get-OD, SM identify, connect and disconnect) are
 * built on FdtFFSupport's base document, and the caller's communication reference is set on the
 * request element where one is given. Incoming connect, disconnect and transaction replies are
 * read as FdtFFXmlDocument and matched by the namespace and local name of the root's child. They
 * then become response objects, and FDT and FMS errors become FFErrorResponse plus a
 * CoDIAException result. Server-side conversions, response documents and abort handling report
 * through DbC.Fail instead of producing output.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Text;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService;
using PrireLin.Components.FdtFFAdapter.ProtocolSpecific;

namespace PrireLin.Components.FdtFFAdapter
{
    public class FdtFFCommDocumentManager : FdtCommDocumentManager
    {
        /// <summary>
        /// Fixed protocol identifier string returned unchanged on every call; it does not depend on
        /// any instance state.
        /// </summary>
        public override string ProtocolId
        {
            get
            {
                return "036D1691-387B-11D4-86E1-00E0987270B9";
            }
        }

        #region IFdtCommDocumentManager implementation
        /// <summary>
        /// Builds the FDT request document for exactly one transaction, with the request's runtime
        /// type choosing the branch. transactionIdentifier is the request's Reference in invariant
        /// culture, so Reference 42 gives "42".
        /// </summary>
        public override XmlDocument CreateDocument(TransactionRequestBase[] transactionRequests, string commReference, out string transactionIdentifier)
        {
            DbC.RequireParameterNotNull(this, transactionRequests);
            // Exactly one request is accepted; an empty array and a batch of two both fail this
            // check.
            DbC.Require(this, transactionRequests.Length == 1, "transactionRequests contains no transactions");

            TransactionRequestBase request = transactionRequests[0];
            DbC.Assert(this, (request != null), "Parameters are NULL or of incorrect type");

            XmlElement requestXmlElement = null;
            XmlDocument xmlDocument = FdtFFSupport.CreateBaseDocument();
            // Read and write share the same addressing shape: AccessSpecificationVar wraps Index,
            // while SubIndex sits directly under the request element as its sibling.
            if (request is FFFmsReadRequest)
            {
                FFFmsReadRequest readRequest = request as FFFmsReadRequest;
                requestXmlElement = xmlDocument.CreateElement("fms", "FmsReadRequest", "x-schema:FdtFFFmsSchema.xml");
                XmlElement accessSpecificationVar = xmlDocument.CreateElement("fms", "AccessSpecificationVar", "x-schema:FdtFFFmsSchema.xml");
                XmlElement indexNode = xmlDocument.CreateElement("fftypes", "Index", "x-schema:FdtFFDataTypesSchema.xml");
                // Index carries its attribute in the FDT data types namespace, whereas SubIndex
                // below is written without a namespace.
                indexNode.SetAttribute("index", "x-schema:FDTDataTypesSchema.xml", readRequest.Index.ToString(CultureInfo.InvariantCulture));
                XmlElement subIndexNode = xmlDocument.CreateElement("fftypes", "SubIndex", "x-schema:FdtFFDataTypesSchema.xml");
                subIndexNode.SetAttribute("subIndex", readRequest.SubIndex.ToString(CultureInfo.InvariantCulture));
                requestXmlElement.AppendChild(accessSpecificationVar);
                accessSpecificationVar.AppendChild(indexNode);
                requestXmlElement.AppendChild(subIndexNode);
            }
            else if (request is FFFmsWriteRequest)
            {
                FFFmsWriteRequest writeRequest = request as FFFmsWriteRequest;
                requestXmlElement = xmlDocument.CreateElement("fms", "FmsWriteRequest", "x-schema:FdtFFFmsSchema.xml");
                XmlElement accessSpecificationVar = xmlDocument.CreateElement("fms", "AccessSpecificationVar", "x-schema:FdtFFFmsSchema.xml");
                XmlElement indexNode = xmlDocument.CreateElement("fftypes", "Index", "x-schema:FdtFFDataTypesSchema.xml");
                indexNode.SetAttribute("index", "x-schema:FDTDataTypesSchema.xml", writeRequest.Index.ToString(CultureInfo.InvariantCulture));
                XmlElement subIndexNode = xmlDocument.CreateElement("fftypes", "SubIndex", "x-schema:FdtFFDataTypesSchema.xml");
                subIndexNode.SetAttribute("subIndex", writeRequest.SubIndex.ToString(CultureInfo.InvariantCulture));
                requestXmlElement.AppendChild(accessSpecificationVar);
                accessSpecificationVar.AppendChild(indexNode);
                requestXmlElement.AppendChild(subIndexNode);
                // Only the write branch adds payload data, passing it to
                // Communication.CreateCommunicationData together with the request element that
                // already holds the address.
                Communication.CreateCommunicationData(xmlDocument, requestXmlElement, writeRequest.Data);
            }
            else if (request is FFSmIdentifyRequest)
            {
                FFSmIdentifyRequest smIdentifyRequest = request as FFSmIdentifyRequest;
                // Unlike the FMS branches, this element comes from
                // FdtFFSupport.CreateBaseXmlElement and is addressed by node, link and selector
                // instead of index.
                requestXmlElement = FdtFFSupport.CreateBaseXmlElement(xmlDocument, "SmIdentifyRequest");
                XmlElement dataLinkadressNode = FdtFFSupport.CreateDataLinkAddress(xmlDocument, smIdentifyRequest.NodeId,
                    smIdentifyRequest.LinkId, smIdentifyRequest.Selector);
                requestXmlElement.AppendChild(dataLinkadressNode);
                // SmIdentifyRequest has attribute with undeclared namespace in fms schema prefix, 
                // but this attribute is not part of the transaction.
                xmlDocument.DocumentElement.RemoveAttribute("xmlns:fms");
            }
            else if (request is FFFmsInitiateRequest)
            {
                FFFmsInitiateRequest initiateRequest = request as FFFmsInitiateRequest;
                requestXmlElement = xmlDocument.CreateElement("fms", "FmsInitiateRequest", "x-schema:FdtFFFmsSchema.xml");
                // connectOption is written as the enum member's name, not its numeric value.
                requestXmlElement.SetAttribute("connectOption",
                    Enum.GetName(typeof(FFFmsInitiateRequest.enumConnectOption), initiateRequest.ConnectOption));
                requestXmlElement.SetAttribute("tag", "x-schema:FDTDataTypesSchema.xml", initiateRequest.Tag);
                XmlElement dataLinkadressNode = FdtFFSupport.CreateDataLinkAddress(xmlDocument, initiateRequest.NodeId,
                    initiateRequest.LinkId, initiateRequest.Selector);
                requestXmlElement.AppendChild(dataLinkadressNode);
                XmlElement vfdTagNode = xmlDocument.CreateElement("fftypes", "VfdTag", "x-schema:FdtFFDataTypesSchema.xml");
                vfdTagNode.SetAttribute("vfdTag", initiateRequest.VfdTag);
                requestXmlElement.AppendChild(vfdTagNode);
            }
            else if (request is FFFmsGetOdRequest)
            {
                // The object dictionary is always addressed from index 0; only the allAttributes
                // and startFlag flags vary, each written as "1" or "0".
                FFFmsGetOdRequest getOdRequest = request as FFFmsGetOdRequest;
                requestXmlElement = xmlDocument.CreateElement("fms", "FmsGetOdRequest", "x-schema:FdtFFFmsSchema.xml");
                requestXmlElement.SetAttribute("allAttributes", "x-schema:FdtFFFmsSchema.xml",
                    getOdRequest.AllAttributes ? "1" : "0");
                requestXmlElement.SetAttribute("startFlag", "x-schema:FdtFFFmsSchema.xml", getOdRequest.StartFlag ? "1" : "0");
                XmlElement accessSpecificationMethodNode = xmlDocument.CreateElement("fms", "AccessSpecificationOd", "x-schema:FdtFFFmsSchema.xml");
                XmlElement indexNode = xmlDocument.CreateElement("fftypes", "Index", "x-schema:FdtFFDataTypesSchema.xml");
                indexNode.SetAttribute("index", "x-schema:FDTDataTypesSchema.xml", "0");
                requestXmlElement.AppendChild(accessSpecificationMethodNode);
                accessSpecificationMethodNode.AppendChild(indexNode);
            }
            else
                DbC.Fail(this, "Unknown request type: " + request.GetType());
            // Every branch ends here: the request element goes under the root and then gets the
            // communication reference, so all five request kinds carry it.
            xmlDocument.DocumentElement.AppendChild(requestXmlElement);

            // Communication reference
            requestXmlElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", commReference);

            transactionIdentifier = request.Reference.ToString(CultureInfo.InvariantCulture);
            return xmlDocument;
        }

        /// <summary>
        /// Building response documents is reported through DbC.Fail; if that call returns, the
        /// caller gets null and an empty identifier.
        /// </summary>
        public override XmlDocument CreateDocument(TransactionResponseBase[] transactionResponses, string commReference, out string transactionIdentifier)
        {
            DbC.Fail(this, "Not supported, yet");
            transactionIdentifier = "";
            return null;
        }

        /// <summary>
        /// Only the parameter type is checked; no open parameter reaches the ConnectRequest
        /// element, and no communication reference is set on it.
        /// </summary>
        public override XmlDocument CreateDocument(OpenRequestParameters openRequest)
        {
            FFOpenRequestParameters request = openRequest as FFOpenRequestParameters;
            DbC.Assert(this, (request != null), "Parameters are NULL or of incorrect type");

            XmlDocument xmlDoc = FdtFFSupport.CreateBaseDocument();
            XmlElement openRequestXmlElement = FdtFFSupport.CreateBaseXmlElement(xmlDoc, "ConnectRequest");
            xmlDoc.DocumentElement.AppendChild(openRequestXmlElement);

            return xmlDoc;
        }

        public override XmlDocument CreateDocument(CoDIAException result, OpenResponseParameters openResponse, string commReference, OpenRequestParameters relatedRequest)
        {
            // no support for CommunicationServer component in FDT 1.2
            DbC.Fail(this, "Not supported, yet");
            return null;
        }

        /// <summary>
        /// Disconnect request carrying the reference of the connection to close;
        /// FailOnErrorCreateCloseRequestParameters builds the same document.
        /// </summary>
        public override XmlDocument CreateDocument(CloseRequestParameters closeRequest, string commReference)
        {
            XmlDocument xmlDoc = FdtFFSupport.CreateBaseDocument();
            XmlElement closeRequestXmlElement = FdtFFSupport.CreateBaseXmlElement(xmlDoc, "DisconnectRequest");
            xmlDoc.DocumentElement.AppendChild(closeRequestXmlElement);

            closeRequestXmlElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", commReference);

            return xmlDoc;
        }

        public override XmlDocument CreateDocument(CloseResponseParameters closeResponse, string commReference, CloseRequestParameters relatedRequest)
        {
            DbC.Fail(this, "Not supported, yet");
            return null;
        }

        public override XmlDocument CreateDocument(AbortRequestParameters abortRequest, string commReference)
        {
            DbC.Fail(this, "Not supported, yet");
            return null;
        }

        public override XmlDocument CheckAbortRequestDocument(string xmlDocument, out CoDIAException result, out string commReference)
        {
            DbC.Fail(this, "Not supported, yet");
            result = null;
            commReference = "";
            return null;
        }
        #endregion

        #region IFdtDocumentManager implementation
        public override OpenRequestParameters ConvertOpenRequestParameters(DtmChannel channel, XmlDocument xmlDocument)
        {
            DbC.Fail(this, "ConvertOpenRequestParameters is not supported for Device Dtm");
            return null;
        }

        /// <summary>
        /// Success is recognised by a ConnectResponse under the root, whose communication reference
        /// is returned; otherwise a CommunicationError element is expected, and its reason becomes
        /// the failure message.
        /// </summary>
        public override OpenResponseParameters ConvertOpenResponseParameters(XmlDocument xmlDoc, out string commReference, OpenRequestParameters relatedRequest)
        {
            FdtFFXmlDocument xmlDocument = xmlDoc as FdtFFXmlDocument;

            // first check for success
            XmlElement openResponseXmlElement = xmlDocument.SelectSingleNode("/default:FDT/default:ConnectResponse") as XmlElement;
            if (openResponseXmlElement != null)
            {
                commReference = openResponseXmlElement.GetAttribute("fftypes:communicationReference");
                return new FFOpenResponseParameters(LocalizedString.Empty);
            }

            // then check for error
            openResponseXmlElement = xmlDocument.SelectSingleNode("/default:FDT/fdt:CommunicationError") as XmlElement;
            DbC.Assert(this, (openResponseXmlElement != null), "Neither ConnectResponse nor CommunicationError???");

            Log.Info(this, "Open failed with reason: " + openResponseXmlElement.GetAttribute("communicationError"));

            // No connection was made, so the out reference is empty, and the error text is passed
            // as the format argument of the localized message.
            commReference = "";
            return new FFOpenResponseParameters(new LocalizedString("FdtFFAdapter.Strings", "OpenFailedGeneric", "00000000-0003-0000-0029-000000000003", "Unable to open connection: {0}", "Open connection failed", openResponseXmlElement.GetAttribute("communicationError")));
        }

        public override CloseRequestParameters ConvertCloseRequestParameters(XmlDocument xmlDocument, out string commReference)
        {
            DbC.Fail(this, "ConvertCloseRequestParameters is not supported for Device Dtm");
            commReference = "";
            return null;
        }

        /// <summary>
        /// Only the presence of DisconnectResponse is checked; the returned parameters carry
        /// nothing from the document.
        /// </summary>
        public override CloseResponseParameters ConvertCloseResponseParameters(XmlDocument xmlDoc, CloseRequestParameters relatedRequest)
        {
            FdtFFXmlDocument xmlDocument = xmlDoc as FdtFFXmlDocument;
            XmlElement closeResponseXmlElement = xmlDocument.SelectSingleNode("/default:FDT/default:DisconnectResponse") as XmlElement;
            DbC.Assert(this, (closeResponseXmlElement != null), "Unable to convert FDT close response XML document");

            return new FFCloseResponseParameters();
        }

        /// <summary>
        /// Abort notifications map to an empty FF abort response; neither the handle nor the
        /// reference is read.
        /// </summary>
        public override AbortResponseParameters ConvertAbortedNotification(ConnectionHandle handle, string commReference)
        {
            return new FFAbortResponseParameters();
        }

        public override TransactionRequestBase[] ConvertTransactionRequests(XmlDocument xmlDocument, out string commReference)
        {
            DbC.Fail(this, "ConvertTransactionRequests is not supported for Device Dtm");
            commReference = "";
            return null;
        }

        /// <summary>
        /// Decodes the reply to a single related request, using the first element under the FDT
        /// root to choose the response type by namespace and local name. result starts as success
        /// and abortConnection as false, and only the error branches change them.
        /// </summary>
        public override TransactionResponseBase[] ConvertTransactionResponses(XmlDocument xmlDoc, TransactionRequestBase[] relatedRequests, ref CoDIAException result, out bool abortConnection)
        {
            FdtFFXmlDocument xmlDocument = xmlDoc as FdtFFXmlDocument;

            result = CoDIAException.Success;
            abortConnection = false;

            // Only the first related request is used; its Reference is copied onto whichever
            // response is produced.
            TransactionRequestBase relatedRequest = relatedRequests[0];

            try
            {
                if (xmlDocument != null)
                {
                    // Determine the type of xml Id
                    XmlElement transactionIdXmlElement = xmlDocument.SelectSingleNode("/default:FDT/*") as XmlElement;
                    if (transactionIdXmlElement != null)
                    {
                        TransactionResponseBase response = null;
                        if (transactionIdXmlElement.NamespaceURI == "x-schema:FdtFFFmsSchema.xml")
                        {
                            // A read response takes index and subindex from the related request,
                            // which this branch casts to FFFmsReadRequest, and decodes the
                            // returned bytes from the element.
                            if (transactionIdXmlElement.LocalName == "FmsReadResponse")
                            {
                                FFFmsReadRequest readRequest = relatedRequest as FFFmsReadRequest;
                                byte[] d = Communication.GetCommunicationData(xmlDocument, transactionIdXmlElement);
                                response = new FFFmsReadResponse(relatedRequest.Reference, readRequest.Index, readRequest.SubIndex, d);
                            }
                            else if (transactionIdXmlElement.LocalName == "FmsStandardResponse")
                            {
                                response = new FFFmsStandardResponse(relatedRequest.Reference);
                            }
                            else if (transactionIdXmlElement.LocalName == "FmsServiceError")
                            {
                                FFErrorResponse errorResponse = CreateFFErrorResponse(relatedRequest.Reference, "FmsServiceError - ", transactionIdXmlElement, xmlDocument);
                                response = errorResponse;
                                // An FMS error aborts the connection unless the request was marked
                                // MayFail; result gets the same text as the error response.
                                if (!relatedRequest.MayFail)
                                    abortConnection = true;
                                result = new CoDIAException(errorResponse.ErrorDescription.DefaultText);
                            }
                            else if (transactionIdXmlElement.LocalName == "FmsInitiateResponse")
                            {
                                // The new communication reference is read from the response
                                // element's namespaced attribute and stored in the initiate
                                // response.
                                string communicationReference = transactionIdXmlElement.GetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml");
                                FFFmsInitiateResponse initiateResponse = new FFFmsInitiateResponse(communicationReference);
                                response = initiateResponse;
                            }
                            else if (transactionIdXmlElement.LocalName == "FmsInitiateError")
                            {
                                FFErrorResponse errorResponse = CreateFFErrorResponse(relatedRequest.Reference, "FmsInitiateError - ", transactionIdXmlElement, xmlDocument);
                                response = errorResponse;
                                if (!relatedRequest.MayFail)
                                    abortConnection = true;
                                result = new CoDIAException(errorResponse.ErrorDescription.DefaultText);
                            }
                        }
                        else if (transactionIdXmlElement.NamespaceURI == "x-schema:FdtFFH1CommunicationSchema.xml")
                        {
                            if (transactionIdXmlElement.LocalName == "SmIdentifyResponse")
                            {
                                // Tag and device id come from the first SmIdentifyResponseEntry
                                // child, resolved through the document's namespace manager.
                                XmlElement smIdentifyResponseXmlElement = transactionIdXmlElement.SelectSingleNode("default:SmIdentifyResponseEntry",
                                    xmlDocument.NamespaceManager) as XmlElement;
                                FFSmIdentifyResponse smIdentifyResponse = new FFSmIdentifyResponse(relatedRequest.Reference,
                                    smIdentifyResponseXmlElement.GetAttribute("tag", "x-schema:FDTDataTypesSchema.xml"),
                                    smIdentifyResponseXmlElement.GetAttribute("devID", "x-schema:FdtFFDataTypesSchema.xml"));
                                response = smIdentifyResponse;
                            }
                        }
                        else if (transactionIdXmlElement.NamespaceURI == "x-schema:FDTDataTypesSchema.xml")
                        {
                            // Transport-level errors set result but leave abortConnection false
                            // whatever MayFail says; the error response uses the fixed codes 8 and
                            // 0.
                            if (transactionIdXmlElement.LocalName == "CommunicationError")
                            {
                                Log.Info(this, "Transaction failed with reason: " + transactionIdXmlElement.GetAttribute("communicationError"));
                                FFErrorResponse errorResponse = new FFErrorResponse(relatedRequest.Reference,
                                    new LocalizedString("FdtFFAdapter.Strings", "TransactionFailedGeneric", "00000000-0003-0000-0029-000000000004", "Transaction failed: {0}", "Transaction failed", transactionIdXmlElement.GetAttribute("communicationError")),
                                    8, 0);
                                result = new CoDIAException(errorResponse.ErrorDescription.DefaultText);
                                response = errorResponse;
                            }
                        }

                        // A known namespace with an unmatched local name, or an unknown namespace,
                        // leaves response null and is reported here with the whole document text.
                        if (response == null)
                            DbC.Fail(this, "Unknown or unsupported FDT transaction: " + xmlDoc.InnerXml);

                        response.Reference = relatedRequest.Reference;
                        return new TransactionResponseBase[] { response };
                    }
                    else
                        DbC.Fail(this, "Unable to parse FDT transaction response: " + xmlDoc.InnerXml);
                    return null;
                }
                else
                {
                    // A null input, or one that is not an FdtFFXmlDocument, is answered with an
                    // error response using codes 21 and 0 and a failed result, not an exception.
                    Log.Error(this, "FDT transaction response: No XML document received");
                    FFErrorResponse errorResponse = new FFErrorResponse(relatedRequest.Reference,
                        new LocalizedString("FdtFFAdapter.Strings", "TransactionFailedNoXml", "00000000-0003-0000-0029-000000000005", "Transaction failed: No FDT XML document received", "Transaction failed"),
                        21, 0);
                    errorResponse.Reference = relatedRequest.Reference;
                    result = new CoDIAException(errorResponse.ErrorDescription.DefaultText);
                    return new TransactionResponseBase[] { errorResponse };
                }
            }
            catch (Exception e)
            {
                // Any exception while parsing, for example an errorClass outside the sbyte range
                // in CreateFFErrorResponse, becomes an error response with codes 8 and 0 and a
                // failed result.
                result = new CoDIAException("Unable to convert FDT transaction response XML document", e);
                Log.Error(this, "Unable to convert FDT transaction response XML document: " + xmlDocument, e);
                FFErrorResponse errorResponse = new FFErrorResponse(relatedRequest.Reference, new LocalizedString("FdtFFAdapter.Strings", "TransactionFailedFdtXmlWrong", "00000000-0003-0000-0029-000000000006", "Transaction failed - unable to parse FDT XML document: {0}", "Transaction failed", xmlDocument),
                    8, 0);
                    errorResponse.Reference = relatedRequest.Reference;
                return new TransactionResponseBase[] { errorResponse };
            }
        }

        /// <summary>
        /// Parsing and validation happen in the FdtFFXmlDocument constructor; invalid input gives
        /// null, and an exception from parsing is not caught in this method.
        /// </summary>
        public override XmlDocument ValidateDocument(string xmlDoc)
        {
            FdtFFXmlDocument xmlDocument = new FdtFFXmlDocument(xmlDoc);
            return (xmlDocument.Valid ? xmlDocument : null);
        }

        /// <summary>
        /// commReference can end in three states: empty when the constructor throws; null when the
        /// document is invalid, no reference is needed, or none is found; otherwise the attribute
        /// text.
        /// </summary>
        protected override XmlDocument DefaultCheckDocument(string xmlDocument, bool commReferenceNeeded, out CoDIAException result, out string commReference)
        {
            FdtFFXmlDocument xmlDoc = null;
            commReference = string.Empty;
            try
            {
                xmlDoc = new FdtFFXmlDocument(xmlDocument);
                commReference = null;
                // An invalid document is still returned, together with a failing result; only a
                // constructor exception leaves the return value null.
                if (xmlDoc.Valid)
                {
                    result = CoDIAException.Success;
                    if (commReferenceNeeded)
                    {
                        // Looks for the communicationReference attribute on any child element of
                        // the FDT root, and the first match is used.
                        XmlNode commRefNode = xmlDoc.SelectSingleNode("/default:FDT/*" + "/@fftypes:communicationReference");
                        if (commRefNode != null)
                        {
                            commReference = commRefNode.InnerText;
                        }
                        else
                        {
                            result = new CoDIAException("FdtXmlDocument: communicationReference not found: " + xmlDocument);
                        }
                    }
                }
                else
                {
                    Log.Error(this, "FdtXmlDocument failed to validate: " + xmlDocument);
                    result = new CoDIAException("FdtXmlDocument failed to validate");
                }
            }
            catch (Exception e)
            {
                Log.Error(this, "FdtXmlDocument failed to validate (exception): " + xmlDocument, e);
                result = new CoDIAException("FdtXmlDocument failed to validate", e);
            }
            return xmlDoc;
        }

        #region FailOnError functions

        /// <summary>
        /// Returns the generic base parameters, not an FF-specific subclass.
        /// </summary>
        public override AbortResponseParameters FailOnErrorCreateAbortResponseParameters()
        {
            return new AbortResponseParameters();
        }

        public override XmlDocument FailOnErrorCreateCloseRequestParameters(string commReference)
        {
            XmlDocument xmlDoc = FdtFFSupport.CreateBaseDocument();
            XmlElement closeRequestXmlElement = FdtFFSupport.CreateBaseXmlElement(xmlDoc, "DisconnectRequest");
            xmlDoc.DocumentElement.AppendChild(closeRequestXmlElement);

            closeRequestXmlElement.SetAttribute("communicationReference", "x-schema:FdtFFDataTypesSchema.xml", commReference);

            return xmlDoc;
        }

        #endregion
        #endregion

        /// <summary>
        /// Builds the error text from the CommonErrorType/ErrorInfo child. For example, function
        /// "FmsServiceError - " with errorClass 6, errorCode 5 and no optional attributes gives
        /// "FmsServiceError - ErrorClass: 6; ErrorCode: 5".
        /// </summary>
        private FFErrorResponse CreateFFErrorResponse(uint reference, string function, XmlElement xmlElement, FdtFFXmlDocument xmlDocument)
        {
            StringBuilder errorReason = new StringBuilder();
            errorReason.Append(function);
            XmlElement errorInfo = xmlElement.SelectSingleNode("fms:CommonErrorType/fms:ErrorInfo", xmlDocument.NamespaceManager)
                as XmlElement;
            // Both codes must parse as sbyte (-128 to 127): an empty (missing), non-numeric or
            // out-of-range value throws, and ConvertTransactionResponses turns that into a generic
            // error response.
            sbyte errorStatusCode = Convert.ToSByte(errorInfo.GetAttribute("errorClass"));
            sbyte supplementStatusSode = Convert.ToSByte(errorInfo.GetAttribute("errorCode"));
            errorReason.Append("ErrorClass: " + errorStatusCode);
            errorReason.Append("; ErrorCode: " + supplementStatusSode);
            // optional
            string errorAdditionalCode = errorInfo.GetAttribute("additionalCode");
            // The optional parts are appended only when non-empty, because GetAttribute returns an
            // empty string for a missing attribute.
            if (errorAdditionalCode.Length > 0)
                errorReason.Append("; AdditionalCode: " + errorAdditionalCode);
            // optional
            string errorAdditionalDescription = errorInfo.GetAttribute("additionalDescription");
            if (errorAdditionalDescription.Length > 0)
                errorReason.Append("; AdditionalDescription: " + errorAdditionalDescription);
            // The message stays unlocalized; errorClass becomes the status code and errorCode the
            // supplement code.
            return new FFErrorResponse(reference, new UnlocalizedString(errorReason.ToString()), errorStatusCode, supplementStatusSode);
        }

    }
}
