using System.Xml;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Extension.Fdt.Topology;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.Extensions.Fdt.Communication.TransactionManagementService
{
    /// <summary>
    /// The protocol's side of FDT communication: builds the XML documents that go to the FDT frame's
    /// communication channel for opens, closes and transactions, and turns the documents that come
    /// back into the protocol's response objects. One derived class a protocol (ProtocolId).
    /// </summary>
    public abstract class FdtCommDocumentManager
    {
        /// <summary>
        /// The FDT protocol identifier of the documents.
        /// </summary>
        public abstract string ProtocolId { get; }

        #region documents to the frame

        public abstract XmlDocument CreateDocument(TransactionRequestBase[] transactionRequests, string commReference, out string transactionIdentifier);

        public abstract XmlDocument CreateDocument(TransactionResponseBase[] transactionResponses, string commReference, out string transactionIdentifier);

        public abstract XmlDocument CreateDocument(OpenRequestParameters openRequest);

        public abstract XmlDocument CreateDocument(CoDIAException result, OpenResponseParameters openResponse, string commReference, OpenRequestParameters relatedRequest);

        public abstract XmlDocument CreateDocument(CloseRequestParameters closeRequest, string commReference);

        public abstract XmlDocument CreateDocument(CloseResponseParameters closeResponse, string commReference, CloseRequestParameters relatedRequest);

        public abstract XmlDocument CreateDocument(AbortRequestParameters abortRequest, string commReference);

        public abstract XmlDocument CheckAbortRequestDocument(string xmlDocument, out CoDIAException result, out string commReference);

        /// <summary>
        /// The frame's connect request document, parsed (DefaultCheckDocument); result tells whether
        /// it is valid.
        /// </summary>
        public virtual XmlDocument CheckConnectRequestDocument(string xmlDocument, out CoDIAException result)
        {
            string commReference;
            return DefaultCheckDocument(xmlDocument, false, out result, out commReference);
        }

        /// <summary>
        /// The frame's connect response document, parsed with its communication reference
        /// (DefaultCheckDocument); result tells whether the connection was made.
        /// </summary>
        public virtual XmlDocument CheckConnectResponseDocument(string xmlDocument, out CoDIAException result, out string commReference)
        {
            return DefaultCheckDocument(xmlDocument, true, out result, out commReference);
        }

        #endregion

        #region documents from the frame

        public abstract OpenRequestParameters ConvertOpenRequestParameters(DtmChannel channel, XmlDocument xmlDocument);

        public abstract OpenResponseParameters ConvertOpenResponseParameters(XmlDocument xmlDoc, out string commReference, OpenRequestParameters relatedRequest);

        public abstract CloseRequestParameters ConvertCloseRequestParameters(XmlDocument xmlDocument, out string commReference);

        public abstract CloseResponseParameters ConvertCloseResponseParameters(XmlDocument xmlDoc, CloseRequestParameters relatedRequest);

        public abstract AbortResponseParameters ConvertAbortedNotification(ConnectionHandle handle, string commReference);

        /// <summary>
        /// The answer to an abort of the connection.
        /// </summary>
        public virtual AbortResponseParameters ConvertAbortResponseParameters(AbortRequestParameters relatedAbort)
        {
            return new AbortResponseParameters();
        }

        public abstract TransactionRequestBase[] ConvertTransactionRequests(XmlDocument xmlDocument, out string commReference);

        /// <summary>
        /// The responses of a transaction document from the frame; result tells the document's
        /// failure, abortConnection whether the connection is to be given up.
        /// </summary>
        public abstract TransactionResponseBase[] ConvertTransactionResponses(XmlDocument xmlDoc, TransactionRequestBase[] relatedRequests, ref CoDIAException result, out bool abortConnection);

        /// <summary>
        /// The parsed document when it conforms to the protocol's schemas, else null.
        /// </summary>
        public abstract XmlDocument ValidateDocument(string xmlDoc);

        /// <summary>
        /// Whether documents of the protocol are handled here (by default the protocol's own).
        /// </summary>
        public virtual bool IsSupportedProtocolId(string protocolId)
        {
            return protocolId == ProtocolId;
        }

        /// <summary>
        /// The parsed document, with its communication reference where one is needed; result tells
        /// whether it is valid.
        /// </summary>
        protected abstract XmlDocument DefaultCheckDocument(string xmlDocument, bool commReferenceNeeded, out CoDIAException result, out string commReference);

        #endregion

        #region when a failure forces the connection down

        public virtual AbortResponseParameters FailOnErrorCreateAbortResponseParameters()
        {
            return new AbortResponseParameters();
        }

        /// <summary>
        /// By default the protocol's disconnect request.
        /// </summary>
        public virtual XmlDocument FailOnErrorCreateCloseRequestParameters(string commReference)
        {
            return CreateDocument(new CloseRequestParameters(), commReference);
        }

        #endregion
    }
}
