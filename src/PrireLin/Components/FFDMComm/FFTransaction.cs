/// <summary>
///   <para><c>PrireLin.Components.FFDMComm</c> provides the BrinoLin to foundation fieldbus mapping support.</para>
/// </summary>
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Components.FFDMComm.Transactions;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Infrastructure.Exceptions;

/// <summary>This namespace provides the BrinoLin to foundation fieldbus  mapping support.</summary>
namespace PrireLin.Components.FFDMComm
{
    namespace Transactions
    {
        /// <summary>FF transactions must implement these methods to evaluate a FF response</summary>
        public abstract class FFTransaction : DeviceTransactionBase
        {
            /// <summary>
            /// Subclasses turn a successful response into one value per parameter of
            /// CommRequest.Transaction. ProcessTransactionResponse calls this only for
            /// read-direction responses that are not FFErrorResponse, and it asserts that the
            /// result is not null.
            /// </summary>
            public abstract CoDIAValue[] GetResponseValues(TransactionResponseBase ffResponse);

			/// <summary>
			/// TransactionEntries2DeviceTransactions sets this to the id of the batch the
			/// transaction was created for. ProcessTransactionResponse asserts that an incoming
			/// response's requestId equals it, which catches responses matched to the wrong batch.
			/// </summary>
			public int RequestId { get; set; }

            /// <summary>
            /// Subclasses pass a request built by their static CreateRequest, because the request
            /// has to exist before this base constructor runs.
            /// </summary>
            protected FFTransaction(TransactionEntry t, FFRequest request) : base(t, request)
            {
            }

            /// <summary>
            /// retrieve the transaction info needed for both FmsRead and FmsWrite tansactions
            /// </summary>
            protected static void GetTransactionParams(TransactionEntry t, out ushort index, out byte subIndex, out bool mayFail)
            {
                // Both out values default to 0 when no command entry sets them, so a transaction
                // without an index command addresses index 0.
                index = 0;
                subIndex = 0;
                // Command entries are applied in order and a later entry of the same kind
                // overwrites an earlier one. For example, "index" followed by
                // "indexFromContextWithOffset" leaves the second result. Entries with any other
                // name are ignored.
                for (int i = 0; i < t.Transaction.Command.Length; i++) {
                    switch (t.Transaction.Command[i].name) {
                        case "subIndex":
                            // Convert.ToByte with the invariant culture throws OverflowException
                            // for configured values outside 0..255.
                            subIndex = Convert.ToByte(t.Transaction.Command[i].value, CultureInfo.InvariantCulture);
                            break;
                        case "subIndexFromContext":
                            // The FFSubIndex context value must be a U32Value or the cast throws.
                            // The byte cast keeps only the low 8 bits in an unchecked context, so
                            // 300 becomes 44.
                            subIndex = (byte)(((U32Value)t.TransactionContext["FFSubIndex"]).Value);
                            break;
                        case "index":
                            index = Convert.ToUInt16(t.Transaction.Command[i].value, CultureInfo.InvariantCulture);
                            // The "as" cast means a block offset that is not a U32Value leaves the
                            // configured index unchanged instead of throwing.
                            U32Value blockIndexOffset = (t.TransactionContext["FFBlockIndexOffset"] as U32Value);
                            if (blockIndexOffset != null) {
                                // This adds the block's offset to the configured relative index:
                                // index 5 with offset 1000 gives 1005. Compound assignment on
                                // ushort wraps past 65535 in an unchecked context.
                                index += (ushort)(blockIndexOffset).Value;
                            }
                            break;
                        case "indexFromContextWithOffset":
                            // The configured base is first shifted by the context's FFIndex and
                            // then by the block offset. Base 5, FFIndex 10 and block offset 1000
                            // give 1015. Either offset is skipped when it is not a U32Value.
                            index = Convert.ToUInt16(t.Transaction.Command[i].value, CultureInfo.InvariantCulture);
                            U32Value offset = (t.TransactionContext["FFIndex"] as U32Value);
                            if (offset != null) {
                                index += (ushort)(offset).Value;
                            }
                            U32Value blockOffset = (t.TransactionContext["FFBlockIndexOffset"] as U32Value);
                            if (blockOffset != null) {
                                index += (ushort)(blockOffset).Value;
                            }
                            break;
                    }
                }

                // see if we need to take FF errors as success
                if (t.TransactionContext.Contains("MayFail")) {
                    // The MayFail context entry must hold a boxed bool or the unboxing cast
                    // throws. The flag is passed unchanged into the FF request.
                    mayFail = (bool)t.TransactionContext["MayFail"];
                }
                else {
                    mayFail = false;
                }
            }
        }

        /// <summary>
        /// PrepareTransactionTypes selects this class for every read transaction except the one
        /// with id PD_TAG. It builds an FMS read request and decodes the returned bytes into
        /// parameter values.
        /// </summary>
        public sealed class FmsRead : FFTransaction
        {
            /// <summary>
            /// reference is the master server's running counter value, which identifies this
            /// request so that its response can be matched later.
            /// </summary>
            public FmsRead(TransactionEntry t, uint reference) : base(t, CreateRequest(t, reference))
            {
            }

            static FFRequest CreateRequest(TransactionEntry t, uint reference)
            {
                ushort index;
                byte subIndex;
                bool mayFail;
                GetTransactionParams(t, out index, out subIndex, out mayFail);

                // The arguments are in the order reference, mayFail, index, subIndex.
                return new FFFmsReadRequest(reference, mayFail, index, subIndex);
            }

            public override CoDIAValue[] GetResponseValues(TransactionResponseBase ffResponse)
            {
                // The response must be an FFFmsReadResponse. Any other type throws
                // InvalidCastException, which ProcessTransactionResponse catches and reports
                // through DbC.Fail.
                FFFmsReadResponse read = (FFFmsReadResponse)ffResponse;
                // The result is sized by the configured parameters, not by the response length, so
                // values[i] belongs to Parameters[i].
                CoDIAValue[] values = new CoDIAValue[CommRequest.Transaction.Parameters.Length];
                
                // convert response data to datatype of each requested parameter
                int source = 0;
                // Parameters are decoded back to back from read.Data in configured order, each one
                // starting where the previous one ended.
                for (int parameter = 0; parameter < CommRequest.Transaction.Parameters.Length; parameter++) {
                    Type dataType = CommRequest.Transaction.Parameters[parameter].deviceParameter._parameterclass.Tdatatype;
                    Type conversionType = CommRequest.Transaction.Parameters[parameter].deviceParameter._parameterclass.Tconversionclass;
                    // Converters come from a cache keyed by the parameter's conversion class type.
                    // A null result fails the next assertion.
                    IConvertDatatype converter = ConverterAllocationCache.GetDatatypeConverter(conversionType);
                    DbC.Assert(this, converter != null, "Error creating IConvertDatatype instance.");
                    // The converter's source type must equal the parameter's declared datatype,
                    // otherwise the decoded value would have the wrong type.
                    DbC.Assert(this, dataType == converter.GetSourceType(), "type mismatch!");

                    int noOfBytes;
                    // elementcount lets one parameter take several consecutive elements, such as
                    // an array parameter.
                    int noOfElements = CommRequest.Transaction.Parameters[parameter].deviceParameter._parameterclass.elementcount;
                    values[parameter] = converter.FromByteArray(read.Data, source, noOfElements, out noOfBytes);
                    // The offset advances by the bytes the converter reports as consumed. A 4-byte
                    // first parameter makes the second start at offset 4, so sizes need not be
                    // known here.
                    source += noOfBytes;
                }
                return values;
            }
        }

        /// <summary>
        /// PrepareTransactionTypes selects this class for write transactions. It serializes the
        /// values to write into one byte payload of an FMS write request, and it produces no
        /// response values.
        /// </summary>
        public sealed class FmsWrite : FFTransaction
        {
            public FmsWrite(TransactionEntry t, uint reference) : base(t, CreateRequest(t, reference))
            {
            }

            private static FFRequest CreateRequest(TransactionEntry t, uint reference)
            {
                ushort index;
                byte subIndex;
                bool mayFail;
                GetTransactionParams(t, out index, out subIndex, out mayFail);

                // Only a WriteTransactionEntry carries ParameterValue, so the assertion guards the
                // cast that follows.
                DbC.Assert(typeof(FmsWrite), t is WriteTransactionEntry, "wrong TransactionEntry type");
                WriteTransactionEntry wt = (WriteTransactionEntry)t;
                DeviceParameterValue[] data = wt.ParameterValue;
                DbC.Assert(typeof(FmsWrite), data.Length > 0, "FmsWrite contains no parameters");
                DbC.Assert(typeof(FmsWrite), data.Length == t.Transaction.Parameters.Length, "Parameters Length different!");
                // Several parameters may only be written together with subIndex 0. A subindex is
                // allowed only when exactly one parameter is written.
                DbC.Assert(typeof(FmsWrite), data.Length == 1 || (data.Length > 1 && subIndex == 0), "When more than one Parameters is given then no SubIndex shall be set!");

                // convert the data
                ArrayList writeData = new ArrayList();
                // Parameter bytes are appended in parameter order, mirroring the read-side
                // decoding order. A 2-byte and then a 4-byte encoding give a 6-byte payload.
                for (int parameterIndex = 0; parameterIndex < data.Length; parameterIndex++) {
                    Type converterType = t.Transaction.Parameters[parameterIndex].deviceParameter._parameterclass.Tconversionclass;
                    IConvertDatatype converter = ConverterAllocationCache.GetDatatypeConverter(converterType);
                    DbC.Assert(typeof(FmsWrite), converter != null, "Error creating conversion class instance.");
                    // Each parameter's own conversion class encodes its value, so parameters in
                    // one payload may have different encodings.
                    writeData.AddRange(converter.ToByteArray(data[parameterIndex].Data));
                }

                // ArrayList.ToArray(typeof(byte)) copies the collected boxed bytes into a typed
                // byte[] for the request.
                return new FFFmsWriteRequest(reference, mayFail, index, subIndex, (byte[])writeData.ToArray(typeof(byte)));
            }

            public override CoDIAValue[] GetResponseValues(TransactionResponseBase ffResponse)
            {
                // ProcessTransactionResponse calls GetResponseValues only for read-direction
                // transactions, so reaching this method is a contract violation. null is returned
                // after DbC.Fail.
                DbC.Fail(this, "No response values for FmsWrite");
                return null;
            }
        }

        ///<summary>
        ///The exception that is thrown when a foundation fieldbus transaction fails.
        ///</summary>
        [Serializable]
        public class FFCommunicationException : TransactionManagementException
        {
            /// <summary>
            /// These keys must be identical in GetObjectData and the serialization constructor, or
            /// deserialization cannot find the stored error class and code.
            /// </summary>
            private const string _serializeErrorClassName = "FFCommunicationException_errorClass";
            private const string _serializeErrorCodeName = "FFCommunicationException_errorCode";

            ///<summary>The foundation fieldbus error class</summary>
            public readonly sbyte ErrorClass;
            ///<summary>The foundation fieldbus error code</summary>
            public readonly sbyte ErrorCode;

            /// <summary>
            /// The message is fixed here, while the class and code keep the fieldbus-specific
            /// reason for callers.
            /// </summary>
            public FFCommunicationException(sbyte errorClass, sbyte errorCode) : base("FF transaction failed")
            {
                this.ErrorClass = errorClass;
                this.ErrorCode = errorCode;
            }

            /// <summary>
            /// The parameterless and message-only constructors leave ErrorClass and ErrorCode at 0.
            /// </summary>
            public FFCommunicationException() { }

            public FFCommunicationException(string msg) : base(msg) { }

            public FFCommunicationException(string msg, sbyte errorClass, sbyte errorCode) : base(msg)
            {
                this.ErrorClass = errorClass;
                this.ErrorCode = errorCode;
            }

            public FFCommunicationException(string msg, Exception inner) : base(msg, inner) { }

            /// <summary>
            ///   Serialization Constructor required for .Net serialization support
            /// </summary>
            protected FFCommunicationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
            {
                // These read back the two values that GetObjectData stored under the same keys,
                // which restores the readonly fields after deserialization.
                ErrorClass = info.GetSByte(_serializeErrorClassName);
                ErrorCode = info.GetSByte(_serializeErrorCodeName);
            }

            /// <summary>
            ///   Implement the getObjectData function of the ISerializable interface to allow new
            ///   members to be serialized when we add new members to the class
            /// </summary>
            public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
                                               System.Runtime.Serialization.StreamingContext context)
            {
                // The codes are added to the same SerializationInfo that the base then fills with
                // the standard exception data.
                info.AddValue(_serializeErrorClassName, this.ErrorClass);
                info.AddValue(_serializeErrorCodeName, this.ErrorCode);
                base.GetObjectData(info, context);
            }


            /// <summary>
            /// This gives, for example, "FFCommunicationException: FF transaction failed Error
            /// Class: 3 Error Code: -2". Unlike the default Exception.ToString, it contains no
            /// stack trace or inner exception.
            /// </summary>
            public override string ToString()
            {
                StringBuilder retVal = new StringBuilder("FFCommunicationException: ");
                retVal.Append(this.Message);
                retVal.Append(" Error Class: ");
                retVal.Append(ErrorClass);
                retVal.Append(" Error Code: ");
                retVal.Append(ErrorCode);
                return retVal.ToString();
            }
        }

        public sealed partial class GetPDtag : FFTransaction
        {
            /// <summary>
            /// PrepareTransactionTypes selects this class for the read transaction with id PD_TAG.
            /// Its request comes from CreateRequest.
            /// </summary>
            public GetPDtag(TransactionEntry t, uint reference) : base(t, CreateRequest(t, reference))
            {
            }

            public override CoDIAValue[] GetResponseValues(TransactionResponseBase ffResponse)
            {
                // The response must be an FFSmIdentifyResponse. Another type throws
                // InvalidCastException, which the caller catches and reports.
                FFSmIdentifyResponse read = (FFSmIdentifyResponse)ffResponse;
                CoDIAValue[] values = new CoDIAValue[CommRequest.Transaction.Parameters.Length];
                for (int parameter = 0; parameter < CommRequest.Transaction.Parameters.Length; parameter++) {
                    // Every configured parameter receives the same tag, encoded as UTF-8 bytes, so
                    // two parameters both get a copy of the tag.
                    values[parameter] = new ByteArrayValue(Encoding.UTF8.GetBytes(read.Tag), false);
                }
                return values;
            }
        }
    }

    /// <summary>
    /// These attributes declare the transaction management and messaging services this port needs
    /// under the names "Default" and "Messaging".
    /// </summary>
    [RequiredService("Default", typeof(ITransactionManagementServer))]
    [RequiredService("Messaging", typeof(IMessagingServer))]
    public class StaticMainPort : DeviceModelCommStaticMainPortBase
    {
        #region Constants

        /// <summary>
        /// The string identifying the LowPriorityTransactionsPerCycle configuration attribute.
        /// </summary>
        public const string LowPriorityTransactionsPerCycleKey = "LowPriorityTransactionsPerCycle";

        #endregion Constants

        /// <summary>
        /// This reads the low-priority batch size from configuration, creates the FF master server
        /// with the FF error user interaction, and then applies the configured minimum delay
        /// between cyclic transactions.
        /// </summary>
        protected override DMCommMasterServer InstantiateMasterServer()
        {
            int lowPriorityTransactionsPerCycle = base.GetInt32ConfigAttribute(LowPriorityTransactionsPerCycleKey);
            FFDMCommMasterServer retVal = new FFDMCommMasterServer(
                base.SequenceDomain,
                base.ResourceManager, 
                lowPriorityTransactionsPerCycle, 
                new FFTransactionErrorUserInteraction());
            // The configured value is in milliseconds. For example, 250 becomes a TimeSpan of 0.25
            // seconds.
            uint cycleDelay = base.GetUInt32ConfigAttribute("CyclicTransactionsMinimumDelayMS");
            retVal.CyclicTransactionsMinimumDelay = TimeSpan.FromMilliseconds(cycleDelay);
            return retVal;
        }
    }

    /// <summary>
    /// This server maps configured transactions to FF transaction classes, numbers their requests,
    /// and checks each response against its request. It then converts error responses to exceptions
    /// and read responses to values.
    /// </summary>
    public class FFDMCommMasterServer : DMCommMasterServer
    {
        /// <summary>
        /// This is the dictionary key that PrepareTransactionTypes writes into Transaction._types
        /// and that TransactionEntries2DeviceTransactions reads to choose the class to instantiate.
        /// </summary>
        const string TypeKey = "type";
        /// <summary>
        /// This is used only to turn an error response's description key into the message of the
        /// FFCommunicationException.
        /// </summary>
        readonly BrinoLin.Infrastructure.Localization.IResourceManager _resourceManager;

        /// <summary>
        /// This is a running request reference, starting at 1 and incremented for each created
        /// transaction. ProcessTransactionResponse compares the response's reference with it.
        /// </summary>
        protected uint _reference = 1;
        public FFDMCommMasterServer(string sequenceDomainName, 
                                    BrinoLin.Infrastructure.Localization.IResourceManager resourceManager,
                                    int lowPriorityTransactionsPerCycle,
                                    ITransactionErrorUserInteraction transactionErrorUI)
            : base(sequenceDomainName, 1, lowPriorityTransactionsPerCycle, transactionErrorUI)
        {
            this._resourceManager = resourceManager;
        }

        /// <summary>
        /// Manage transaction object updates when configuration changes have occurred.
        /// The transaction read/write methods and parameters may have changed.
        /// </summary>
        protected override void PrepareTransactionTypes(Transaction t)
        {
            /*
             * This is the place where an official transaction name is assigned
             * to an object implementing this functionality. Which objects are
             * to be used can be configured here.
             */
            t._types = new HybridDictionary();
            
            // Read transactions with id PD_TAG use GetPDtag, other reads use FmsRead, and writes
            // use FmsWrite. A transaction that is neither read nor write gets an empty dictionary,
            // so no type is found for it later.
            if (t.IsRead) {
                if (t.id == "PD_TAG") {
                    t._types.Add(TypeKey, typeof(GetPDtag));
                }
                else {
                    t._types.Add(TypeKey, typeof(FmsRead));
                }
            } else if (t.IsWrite) {
                t._types.Add(TypeKey, typeof(FmsWrite));
            }
        }

        /// <summary>Convert transactions to the internal format</summary>
        protected override DeviceTransactionBase[] TransactionEntries2DeviceTransactions(TransactionEntry[] transactions, int transactionId)
        {
            // The result is parallel to the input: retVal[i] is built from transactions[i].
            DeviceTransactionBase[] retVal = new DeviceTransactionBase[transactions.Length];
            for (int i = 0; i < transactions.Length; i++) {
                TransactionEntry entry = transactions[i];
                DbC.Assert(this, entry != null, "TransactionEntries2DeviceTransactions: TransactionEntry is null");
                FFTransaction t = null;
                // A HybridDictionary returns null for a missing key, so Activator.CreateInstance
                // then throws and the catch below reports it.
                Type type = (Type)entry.Transaction._types[TypeKey];
                try {
                    // Activator needs a constructor taking (TransactionEntry, uint), which the
                    // three FF classes provide. The post-increment passes the current value, so
                    // the first transaction gets reference 1 and the next gets 2.
                    t = (FFTransaction)Activator.CreateInstance(type, new object[] { entry, _reference++ });
                    t.RequestId = transactionId;
                }
                catch (Exception ex) {
                    // If creation fails, DbC.Fail reports it and the slot keeps the null assigned
                    // above.
                    DbC.Fail(this, ex.Message, ex);
                }
                retVal[i] = t;
            }
            return retVal;
        }

        /// <summary>Process the response of one transaction. Called as a callback from DMComm.</summary>
        protected override CoDIAException ProcessTransactionResponse(int requestId, TransactionResponseBase transactionResponse, DeviceTransactionBase devTrans, out CoDIAValue[] values)
        {
            LogTrace.Trace(this, "ExecuteTransactionResponse");
            FFTransaction fft = (FFTransaction)devTrans;
            Log.Debug(this, "Processing FFResponse: "+transactionResponse+"; matching to FFTransaction: "+fft.TransactionRequest,null);
            // Responses must arrive for the same batch id and the same reference as the request.
            // Either mismatch means responses are being matched to the wrong transaction.
            DbC.Assert(this, fft.RequestId == requestId, "wrong transaction response order: Got request ID "+requestId+" instead of "+fft.RequestId);
            DbC.Assert(this, fft.TransactionRequest.Reference == transactionResponse.Reference, "wrong reference response order: Got reference " + transactionResponse.Reference + " instead of " + fft.TransactionRequest.Reference);

            LogTrace.Trace(this, "Response for Transaction " + fft.CommRequest.Transaction.id);

            // see if it is an error response
            values = null;
            // Success is the default. A write response that is not an error therefore returns
            // Success with values left null.
            CoDIAException retVal = CoDIAException.Success;
            // An error response takes precedence over parsing, so values stay null and the FF
            // error class and code are carried in the returned exception.
            if (transactionResponse is FFErrorResponse) {
                FFErrorResponse err = (FFErrorResponse) transactionResponse;
                // The error description is a resource key, localized here to form the message.
                retVal = new FFCommunicationException(
                    _resourceManager.GetString(err.ErrorDescription),
                    err.ErrorClass, err.ErrorCode);
            }
            // if below is true parse response
            else if (fft.CommRequest.Direction == TransactionEntry.TransactionDirection.Read) {
                // Parse the response
                try {
                    // Parsing depends on the concrete transaction class. Any exception is caught
                    // and reported with both the request and the response for diagnosis.
                    values = fft.GetResponseValues(transactionResponse);
                }
                catch (Exception e) {
                    DbC.Fail(this, "Exception while parsing response for request: " + fft.TransactionRequest + "; Response: "+transactionResponse, e);
                }
                // A successful read must yield values. Only FmsWrite returns null, and it is never
                // reached here because its direction is Write.
                DbC.Assert(this, values != null, "no response?");
            }
            return retVal;
        }

		#region Convert{Open/Close/Abort}...Parameters methods ----------------
        /// <summary>
        /// Open response parameters pass through unchanged; FF adds nothing to them.
        /// </summary>
        public override BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenResponseParameters ConvertOpenResponseParameters(BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenRequestParameters relatedRequestParameters, BrinoLin.Infrastructure.Exceptions.CoDIAException result, BrinoLin.Services.Application.Communication.ConnectionHandle handle, BrinoLin.Services.Application.Communication.CommunicationManagementService.OpenResponseParameters responseParameters)
        {
            return responseParameters;
        }

        /// <summary>
        /// Close response parameters pass through unchanged.
        /// </summary>
        public override BrinoLin.Services.Application.Communication.CommunicationManagementService.CloseResponseParameters ConvertCloseResponseParameters(BrinoLin.Services.Application.Communication.CommunicationManagementService.CloseRequestParameters relatedRequestParameters, BrinoLin.Infrastructure.Exceptions.CoDIAException result, BrinoLin.Services.Application.Communication.ConnectionHandle handle, BrinoLin.Services.Application.Communication.CommunicationManagementService.CloseResponseParameters responseParameters)
        {
            return responseParameters;
        }

        /// <summary>
        /// The device-model abort parameters are already AbortRequestParameters and are returned as
        /// is.
        /// </summary>
        public override BrinoLin.Services.Application.Communication.CommunicationManagementService.AbortRequestParameters ConvertAbortRequestParameters(DeviceModelCommunicationAbortRequestParameters parameters)
        {
            return parameters;
        }

        /// <summary>
        /// Abort response parameters pass through unchanged.
        /// </summary>
        public override BrinoLin.Services.Application.Communication.CommunicationManagementService.AbortResponseParameters ConvertAbortResponseParameters(BrinoLin.Services.Application.Communication.CommunicationManagementService.AbortRequestParameters relatedRequestParameters, BrinoLin.Infrastructure.Exceptions.CoDIAException result, BrinoLin.Services.Application.Communication.ConnectionHandle handle, BrinoLin.Services.Application.Communication.CommunicationManagementService.AbortResponseParameters responseParameters)
        {
            return responseParameters;
        }
        
        protected override BrinoLin.Services.Application.Communication.CommunicationManagementService.AbortResponseParameters CreateAbortNotificationParametersFromOpenRequestParameters(DeviceModelCommunicationOpenRequestParameters openParameters)
        {
            // The abort notification is always a new, empty FFAbortResponseParameters, whatever
            // the open parameters were.
            return new FFAbortResponseParameters();
        }
        #endregion
    }
}
