/*
 * Builds an encapsulated-interface Modbus read whose payload is produced and decoded by pluggable
 * classes. Initialize reads meiType and responsePrefixLength from the entry's commands, resolves
 * the request data generator and the response parser from the entry's _types, and fills the
 * request's MeiType and MeiData. GetResponseValues checks that the response carries the same MEI
 * type and hands its data to the parser stored during initialization, so Initialize must run
 * first.
 */
using System;
using BrinoLin.BasicDataTypes;
using CoDIA.DeviceCommunication.Contract;
using BrinoLin.Infrastructure.Text;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using AlleLix;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ModbusReadEncapsulated : ModbusTransaction, PrireLin.Infrastructure.Helper.IAllocatable
    {
        /// <summary>
        /// Resolved in Initialize; when the entry names no responseParserClass, it falls back to
        /// ModbusMEIStandardResponseParser.
        /// </summary>
        private Type _responseParserClass;
        /// <summary>
        /// Passed to the parser along with the response data; a value of zero counts as not
        /// configured.
        /// </summary>
        private int _responsePrefixLength;
        /// <summary>
        /// Sent in the request and compared with the response's MEI type; a value of zero counts as
        /// not configured.
        /// </summary>
        private byte _meiType;

        #region IAllocatable Members

        PrireLin.Infrastructure.Helper.IAllocatable PrireLin.Infrastructure.Helper.IAllocatable.CreateNewInstance()
        {
            return new ModbusReadEncapsulated();
        }

        #endregion

        public override void Initialize(TransactionEntry t)
        {
            // The base Initialize stores this zero-filled request first; MeiType and MeiData are
            // set on the same object further down, once the commands have been read.
            var req = new MBReadEncapsulatedReq(0, 0, 0, 0, 0);
            Initialize(t, req);

            for (int i = 0; i < t.Transaction.Command.Length; ++i)
            {
                switch (t.Transaction.Command[i].name)
                {
                    case "type":
                        break;
                    case "meiType":
                        // check for hex-representation string, 
                        // otherwise just convert it to Byte
                        if (t.Transaction.Command[i].value.IndexOf("0x", StringComparison.Ordinal) != -1)
                        {
                            // Convert.ToByte with base 16 accepts the 0x prefix, so "0x1F" yields
                            // 31; only a lowercase "0x" selects this path, so "0X1F" goes to the
                            // decimal parse.
                            _meiType = Convert.ToByte(t.Transaction.Command[i].value, 16);
                        }
                        else
                        {
                            _meiType = Convert.ToByte(t.Transaction.Command[i].value);
                        }
                        break;
                    case "responsePrefixLength":
                        _responsePrefixLength = Convert.ToInt32(t.Transaction.Command[i].value);
                        break;
                }
            }
            // Zero is treated as missing, so neither value can be configured as 0.
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, _meiType != 0, "meiType not found!");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, _responsePrefixLength != 0,
                                                             "responsePrefixLength not found!");

            var requestDataGeneratorClass = t.Transaction._types["requestDataGeneratorClass"] as Type;
            _responseParserClass = t.Transaction._types["responseParserClass"] as Type;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, requestDataGeneratorClass != null,
                                                             "requestDataGeneratorClass not found!");
            if (_responseParserClass == null) _responseParserClass = typeof (ModbusMEIStandardResponseParser);

            // MeiType is set before the generator runs. The generator gets the transaction context
            // and the entry, and builds the payload bytes, as ModbusReadFieldbusMonitorDataMEI
            // does.
            req.MeiType = _meiType;
            var reqGenerator = ConverterAllocationCache.GetGenericConverter(requestDataGeneratorClass) as
                               IModbusMEIRequestDataGenerator;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, reqGenerator != null,
                                                             new LazyString("Error creating IModbusMEIRequestDataGenerator instance: ", requestDataGeneratorClass));
            req.MeiData = reqGenerator.GenerateRequestData(t.TransactionContext, t);

            // Only these four MEI types mark the request as allowed to fail; for any other type
            // the flag is left untouched.
            if (_meiType == (byte)ModbusMeiType.DmaHistoryData || _meiType == (byte)ModbusMeiType.DmaHistoryDataV1 || _meiType == (byte)ModbusMeiType.DmaNodeData || _meiType == (byte)ModbusMeiType.DmaNodeAlarm)
            {
                TransactionRequest.MayFail = true;
            }
        }

        public override CoDIAValue[] GetResponseValues(ModbusResponse modbusResponse)
        {
            switch (modbusResponse.FunctionCode)
            {
                case MBFuncCode.EncapsulatedInterfaceTransport:
                {
                    var encResponse = (MBReadEncapsulatedRes) modbusResponse;
                    // A mismatch is reported through DbC.Fail, and parsing below goes on only if
                    // that call returns.
                    if (encResponse.MeiType != _meiType)
                    {
                        BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this,
                                                                       "mei type mismatch, expected " + _meiType +
                                                                       " but got " + encResponse.MeiType);
                    }
                    var responseParser = ConverterAllocationCache.GetGenericConverter(_responseParserClass) as
                                         IModbusMEIResponseParser;
                    BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, responseParser != null,
                                                                     new LazyString(
                                                                         "Error creating IModbusMEIResponseParser instance: ",
                                                                         _responseParserClass));
                    // The parser receives the raw MEI bytes, the configured prefix length and the
                    // current CommRequest.
                    return responseParser.Parse(encResponse.MeiData, _responsePrefixLength, CommRequest);
                }
                // A Modbus exception response is reported through DbC.Fail; after that, as with
                // any other function code, the method returns null.
                case MBFuncCode.ModbusException:
                    BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this,
                                                                   "HELP, MODBUS exception, what should I do?");
                    break;
            }
            return null;
        }
    }
}
