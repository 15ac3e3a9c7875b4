using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    #region Profinet UDP protocol
    public static class ProfinetSupport
    {
        private static readonly byte[] SupervisorCMInitiatorObjectId = new byte[] { 0xde, 0xa0, 0x00, 0x00, 0x6c, 0x97, 0x11, 0xd1, 0x82, 0x71, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private static readonly byte[] UUID_IO_DeviceInterface = new byte[] { 0x01, 0x00, 0xa0, 0xde, 0x97, 0x6c, 0xd1, 0x11, 0x82, 0x71, 0x00, 0xa0, 0x24, 0x42, 0xdf, 0x7d };
        private static readonly byte[] PROFINETIOConstantValue = new byte[] { 0x00, 0x00, 0xa0, 0xde, 0x97, 0x6c, 0xd1, 0x11, 0x82, 0x71 };
        private static readonly byte[] UUID_EPMv4_Interface = new byte[] { 0x08, 0x83, 0xaf, 0xe1, 0x1f, 0x5d, 0xc9, 0x11, 0x91, 0xa4, 0x08, 0x00, 0x2b, 0x14, 0xa0, 0xfa };

        private const uint MAX_READ_TELEGRAM_PAYLOAD_LENGTH = 1392;

        public enum WellKnownIndexes : ushort
        {
            IndexTrigger = 0xfbff,
        }

        public class ConnectionData
        {
            internal readonly Guid Aruuid;
            /// <summary>
            /// A new activity UUID is drawn per instance. Every reply must echo it, so a reply
            /// meant for another ConnectionData is rejected.
            /// </summary>
            internal readonly Guid RpcActivity = Guid.NewGuid();
            internal readonly ushort ManufacturerId;
            internal readonly ushort DeviceTypeId;
            internal readonly ushort LocalIndex;
            internal readonly ushort SessionKey;
            internal readonly IPAddress Ip;
            internal readonly uint UdpRetries;
            internal readonly TimeSpan UdpTimeout;
            /// <summary>
            /// Both sequence numbers are advanced only by the request builders. Callers must
            /// capture them before building a request, because the reply is checked against the
            /// value the request was sent with.
            /// </summary>
            internal uint RpcSequenceNumber = 0;
            internal ushort PnioSequenceNumber = 0;
            internal readonly Socket Socket;
            public readonly uint ConnectionTimeoutMs;

            private ConnectionData(ushort manufacturerId, ushort deviceTypeId, ushort localIndex, ushort sessionKey, Guid aruuid, IPAddress ip, uint udpRetries, TimeSpan udpTimeout)
            {
                ManufacturerId = manufacturerId;
                DeviceTypeId = deviceTypeId;
                LocalIndex = localIndex;
                Aruuid = aruuid;
                SessionKey = sessionKey;
                UdpRetries = udpRetries;
                UdpTimeout = udpTimeout;
                Ip = ip;
                // Worked example with the defaults of the connecting constructor: 6 s timeout and
                // 1 retry give 6000 * (1 + 1) * 2 = 24000 ms. The connect request later sends this
                // as 240 units of 100 ms.
                ConnectionTimeoutMs = (uint)UdpTimeout.TotalMilliseconds * (UdpRetries + 1) * 2;
                Socket = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            }

            /// <summary>
            /// This constructor creates a fresh AR-UUID and leaves the socket unconnected.
            /// OpenConnection connects it later if it is not yet bound.
            /// </summary>
            public ConnectionData(ushort manufacturerId, ushort deviceTypeId, ushort localIndex, ushort sessionKey, IPAddress ip, uint udpRetries, TimeSpan udpTimeout) : this(manufacturerId, deviceTypeId, localIndex, sessionKey, Guid.NewGuid(), ip, udpRetries, udpTimeout)
            {
            }

            /// <summary>
            /// This constructor is used for the supervisor connect. The AR-UUID stays Guid.Empty
            /// and the session key stays 0, so the connect request and the check of its reply both
            /// expect these values. Only this constructor connects the socket itself, and it
            /// rethrows if that fails.
            /// </summary>
            public ConnectionData(ushort manufacturerId, ushort deviceTypeId, ushort localIndex, IPAddress ip, uint udpRetries = 1, uint udpTimeoutSec = 6) : this(manufacturerId, deviceTypeId, localIndex, 0, Guid.Empty, ip, udpRetries, TimeSpan.FromSeconds(udpTimeoutSec))
            {
                try
                {
                    Socket.Connect(Ip, RPC_SERVER_RPC_PORT);
                }
                catch (Exception ex)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "Unable to create/bind/connect socket", ex);
                    throw;
                }
            }
        }

        private enum EProfinetBlockType : ushort
        {
            ARBlockReq = 0x0101,
            ARBlockRes = 0x8101,
            IODReleaseReq = 0x0114,
            IODReadReq = 0x0009,
            IODReadRes = 0x8009,
            IODWriteReq = 0x0008,
            IODWriteRes = 0x8008,
        }

        private enum EProfinetFunctionNum : ushort //opnum from DCE/RPC
        {
            Connect = 0x0,
            Disconnect = 0x1,
            Read = 0x2,
            Write = 0x3,
            ReadImplicit = 0x5,
        }

        private const int RPC_SERVER_RPC_PORT = 0x00C000/*49152*/; //well known rpc server port according to "PROFINET - Alarms and time" V1.0 Bit04 on page 9, according to "RPC-Based PNIO"
        private const int RPC_SERVER_PNIO_PORT = 0x008898/*34964*/; //well known PNIO endpoint mapper port

        private static byte[] CreatePnioSupervisorConnectRequest(ConnectionData connection, string stationName)
        {
            var stationNameBytes = Encoding.ASCII.GetBytes(stationName);
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.BigEndian);

            writer.Write((ushort)0x0006); //AR-Type(2Bytes): 0x0006 Supervisor AR with device as target
            writer.Write(connection.Aruuid.ToByteArray()); //AR-UUID(16Bytes): '00000000-0000-0000-0000-000000000000' for connect
            // A Guid.Empty AR-UUID marks a fresh connect, and the session key then has to be 0.
            if (connection.Aruuid == Guid.Empty)
            {
                writer.Write((ushort)0x0000); //Session Key(2Bytes): ..for connect
            }
            else
            {
                writer.Write(connection.SessionKey); //Session Key(2Bytes): static session key given from device during connect
            }
            for (int i = 0; i < 6; i++) //CM Initiator MAC address(6Bytes): zero for Supervisor Connect
                writer.Write((byte)0);
            writer.Write(SupervisorCMInitiatorObjectId); //CM Initiator Object-UUID(16Bytes)
            writer.Write(0x00000111u); //AR Properties(4Bytes)
            // The timeout factor is in units of 100 ms and is truncated to 16 bits. For 24000 ms
            // it is 240.
            writer.Write((ushort)(connection.ConnectionTimeoutMs / 100)); //CM Initiator Activity Timeout Factor(2Bytes): in units of 100ms
            writer.Write((ushort)34962); //CM Initiator UDP RT Port(2Bytes)
            writer.Write((ushort)stationNameBytes.Length); //CM Initiator Station Name Length(2Bytes)
            writer.Write(stationNameBytes); //CM Initiator Station Name
            // The literal 0x0101 is the ARBlockReq type, and the opnum 0x0 below is Connect.
            var payload = CreatePnioBlock(0x0101, m.ToArray(), 0x01, 0x00);

            return CreatePnioRpcCall(connection, 0x0, payload);
        }

        private static byte[] CreatePnioSupervisorDisconnectRequest(ConnectionData connection)
        {
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.BigEndian);

            writer.Write((ushort)0); //Reserved
            writer.Write(connection.Aruuid.ToByteArray()); //AR-UUID(16Bytes): '00000000-0000-0000-0000-000000000000' for connect
            writer.Write(connection.SessionKey); //Session Key(2Bytes) same as in prev communication (request/connect)
            writer.Write((ushort)0); //Control command: "Reserved"
            writer.Write((ushort)4); //Control block properties: 4=abort
            writer.Write((ushort)0); //responder reason

            // The literal 0x0114 is the IODReleaseReq type, and the opnum 0x01 below is
            // Disconnect.
            var payload = CreatePnioBlock(0x0114, m.ToArray(), 0x01, 0x00);

            return CreatePnioRpcCall(connection, 0x01, payload);
        }

        /// <summary>
        /// The same block is used for the normal read and the implicit read; only the RPC opnum
        /// differs. The cap on the expected reply length is passed down as the array maximum, e.g.
        /// a 4000-byte read announces 1392.
        /// </summary>
        private static byte[] CreatePnioReadRequest(ConnectionData connection, ProfinetReadRequest read, EProfinetFunctionNum functionNum = EProfinetFunctionNum.Read)
        {
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.BigEndian);

            writer.Write(connection.PnioSequenceNumber);
            writer.Write(connection.Aruuid.ToByteArray()); //AR-UUID(16Bytes)
            writer.Write(read.Api);
            writer.Write(read.Slot);
            writer.Write(read.Subslot);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(read.Index);
            writer.Write(read.Length);
            // Six reserved 32-bit words (24 bytes) pad the request header. Together with the
            // fields above, the block body is 2+16+4+2+2+2+2+4+24 = 58 bytes.
            for (int reserved = 0; reserved < 6; reserved++)
                writer.Write((uint)0); //reserved
            var payload = CreatePnioBlock(0x0009, m.ToArray(), 0x01, 0x00);
            // The PNIO sequence number advances once per built request, after the block has been
            // written with the old value. The reply is matched against that old value.
            connection.PnioSequenceNumber++;
            //there is a device bug in v3-v4 firmware which seems to allow reading
            //in blocks of 1392 bytes only, so for larger numbers, split the request.
            //fortunately, requests seem to be run in series, so we only have to artificially
            //constrain the expected reply length here...
            return CreatePnioRpcCall(connection, (ushort)functionNum, payload, Math.Min(MAX_READ_TELEGRAM_PAYLOAD_LENGTH, read.Length));
        }

        private static byte[] CreatePnioWriteRequest(ConnectionData connection, ProfinetWriteRequest write)
        {
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.BigEndian);

            writer.Write(connection.PnioSequenceNumber);
            writer.Write(connection.Aruuid.ToByteArray()); //AR-UUID(16Bytes)
            writer.Write(write.Api);
            writer.Write(write.Slot);
            writer.Write(write.Subslot);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(write.Index);
            // The record data length is the length of Data alone. The data itself follows the
            // block, so the block length written by CreatePnioBlock covers only the header fields.
            writer.Write((uint)write.Data.Length);
            for (int reserved = 0; reserved < 6; reserved++)
                writer.Write((uint)0); //reserved
            var iodWriteRequestHeader = CreatePnioBlock(0x0008, m.ToArray(), 0x01, 0x00);
            //create another memory stream for merging the two streams
            MemoryStream memory = new MemoryStream();
            writer = new EndianBinaryWriter(memory, Endianness.BigEndian);
            // The header block must come first and the raw record data right after it, both inside
            // one RPC body.
            writer.Write(iodWriteRequestHeader);
            writer.Write(write.Data);
            connection.PnioSequenceNumber++;

            return CreatePnioRpcCall(connection, 0x03, memory.ToArray());
        }

        private static byte[] CreatePnioBlock(ushort blockType, byte[] payload, byte versionHigh, byte versionLow)
        {
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.BigEndian);

            writer.Write(blockType);
            // BlockLength counts the two version bytes plus the payload, but not the type and
            // length fields. Example: a 58-byte payload gives 60.
            writer.Write((ushort)(payload.Length + 2 /* rest header size */)); //BlockLength(2Bytes): calculated: length of block (w/o type and block length's)
            writer.Write(versionHigh); //VersionHigh(1Byte): 0x01
            writer.Write(versionLow); //VersionLow (1Byte): 0x00
            //---------------------------------------------------------------------------//
            writer.Write(payload);

            return m.ToArray();
        }

        /// <summary>
        /// The array header is little-endian, unlike the big-endian PNIO block it wraps. It adds 20
        /// bytes in front of the payload.
        /// </summary>
        private static byte[] CreatePnioArrayHeader(byte[] payload, uint maxArraySize = 0)
        {
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.LittleEndian);

            var maxCount = maxArraySize;
            // A maximum of 0 means "use the payload length". A caller-given maximum only changes
            // the announced maxima, never the actual length fields.
            if (maxCount == 0)
            {
                maxCount = (uint)payload.Length;
            }

            writer.Write(maxCount); //ArgsMaximum(4Bytes)
            writer.Write((uint)payload.Length); //ArgsLength(4Bytes)
            writer.Write(maxCount); //MaximumCount(4Bytes)
            writer.Write((uint)0); //Offset(4Bytes)
            writer.Write((uint)payload.Length); //ActualCount(4Bytes)
            //---------------------------------------------------------------------------//
            writer.Write(payload);
            return m.ToArray();
        }

        private static byte[] CreatePnioRpcCall(ConnectionData connection, ushort operationNum, byte[] rpcPayload, uint maxArraySize = 0)
        {
            var array = CreatePnioArrayHeader(rpcPayload, maxArraySize);
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.LittleEndian);
            //---------------------------- RPC header 80Byte (check Wireshark for grouping) ---------------------------//
            writer.Write((byte)4); //VersionMajor: 4  (fixed)
            writer.Write((byte)0); //VersionMinor: 0  (fixed)
            writer.Write((byte)0x28); //MsgType: REQUEST  (fixed)
            writer.Write((byte)0); //Flags 1(fixed)
            writer.Write((byte)0x10); //Flags 2: (RPC endianess): Integer Big: abCD;Float IEEE:2 ({0x10,0x00}.Reverse())
            writer.Write((byte)0); //Flags 3: (fixed)
            writer.Write((byte)0); //Flags 4: (fixed)
            writer.Write((byte)0); // 16 Byte integer and floating point represenation of the object..drep[3]: 0x00  (fixed)
            writer.Write(PROFINETIOConstantValue); //ObjectUUID(first 10Byte): PNIO Constant value
            // These six bytes complete the object UUID after the 10 constant bytes, in the order
            // local index, device type, manufacturer, each high byte first. The reply check and
            // the EPM lookup parser read them in this same order.
            writer.Write(BitShifter.HiByte(connection.LocalIndex)); //PNIO LocalIndex MSB
            writer.Write(BitShifter.LoByte(connection.LocalIndex)); //PNIO LocalIndex LSB
            writer.Write(BitShifter.HiByte(connection.DeviceTypeId)); //PNIO DeviceTypeId MSB
            writer.Write(BitShifter.LoByte(connection.DeviceTypeId)); //PNIO DeviceTypeId LSB
            writer.Write(BitShifter.HiByte(connection.ManufacturerId)); //PNIO ManufacturerId MSB
            writer.Write(BitShifter.LoByte(connection.ManufacturerId)); //PNIO ManufacturerId LSB
            writer.Write(UUID_IO_DeviceInterface); //ServerInterfaceUUID(16Byte): device's UUID_IO_DeviceInterface
            writer.Write(connection.RpcActivity.ToByteArray()); //RPCActivityUuid(16Byte): activity UUID (selected by client)
            writer.Write((uint)0); //ServerBootTime(4Bytes): zero if no local activity
            writer.Write((uint)1); //InterfaveVersion(4Bytes): 0x00000001
            writer.Write(connection.RpcSequenceNumber); //SequenceNumber(4Bytes): unique ID per Activity increasing by 1
            writer.Write(operationNum); //OpNum(2Bytes): 0x0000..connect; 0x0001..release; 0x0002..read; 0x0003..write request
            writer.Write((ushort)65535); //InterfaceHint(2Bytes): fixed predefined constant value
            writer.Write((ushort)65535); //ActivityHint(2Bytes): fixed predefined constant value
            // FragmentLength is the length of the body only, i.e. array header plus payload, e.g.
            // 20 + 62 = 82 for a 62-byte block. It is truncated to 16 bits.
            writer.Write((ushort)array.Length);//FragmentLength (pnio + body)
            writer.Write((ushort)0); //Fragment number: zero for first fragment
            writer.Write((byte)0); //AuthProto: zero = authentication not being applied
            writer.Write((byte)0); //SerialHigh: zero
            //-------------------------- RPC header end ------------------------------//
            //--------------------------  body ------------------------------//
            writer.Write(array);
            // The RPC sequence number is bumped only after the request bytes are complete, so the
            // sent value is the one the caller captured beforehand.
            connection.RpcSequenceNumber++;
            return m.ToArray();
        }

        private static ProfinetErrorResponse CreateErrorResponse(ProfinetRequest relatedRequest, string descriptor)
        {
            return new ProfinetErrorResponse(relatedRequest, 0x80, 0xc3, 0x00, descriptor);
        }

        private static ProfinetResponse ParseResponseBytes(byte[] response, ConnectionData connection, uint rpcSequenceNumber, ushort pnioSequenceNumber, ProfinetRequest relatedRequest, EProfinetFunctionNum expectedOpNum)
        {
            MemoryStream m = new MemoryStream(response);

            // The RPC header is checked first. It leaves the stream positioned at the PNIO status
            // bytes.
            string error = ParseRpcHeaderResponseBytes(m, connection, rpcSequenceNumber, expectedOpNum);
            if (!String.IsNullOrEmpty(error)) return CreateErrorResponse(relatedRequest, error);

            EndianBinaryReader reader = new EndianBinaryReader(m, Endianness.LittleEndian);

            byte major = reader.ReadByte();
            byte minor = reader.ReadByte();
            byte messageType = reader.ReadByte();
            byte flags1 = reader.ReadByte();

            // All four status bytes are tested. Any nonzero value returns the first three bytes
            // as the error codes.
            if (major != 0 || minor != 0 || messageType != 0 || flags1 != 0) //PNIO status reports an error
            {
                return new ProfinetErrorResponse(relatedRequest, messageType, minor, major, null);
            }

            UInt32 argsLength = reader.ReadUInt32(); //Alle empfangenen args
            reader.ReadUInt32(); //MaxAvailableCount == ActualCount
            reader.ReadUInt32(); //ArgsOffset
            UInt32 actualCount = reader.ReadUInt32(); //empfangene args ohne ev header
            // Both counts must agree, and the stream must hold at least that many bytes, before
            // any block field is read.
            if (argsLength != actualCount)
                return CreateErrorResponse(relatedRequest, "PNIO: argsLength != actualCount");
            if (m.Length - m.Position < actualCount)
                return CreateErrorResponse(relatedRequest, "PNIO: Not enough bytes in stream (actualCount)");

            //PNIO
            reader = new EndianBinaryReader(m, Endianness.BigEndian);

            UInt16 blockType = reader.ReadUInt16();
            UInt16 blockLength = reader.ReadUInt16();
            if (m.Length - m.Position < blockLength)
                return CreateErrorResponse(relatedRequest, "PNIO: Not enough bytes in stream (block)");
            if (reader.ReadByte() != 0x01)
                return CreateErrorResponse(relatedRequest, "PNIO: Block Version High != 1");
            reader.ReadByte(); //Version low, not checked
            if (reader.ReadUInt16() != pnioSequenceNumber)
                return CreateErrorResponse(relatedRequest, "PNIO: Sequence number does not match to request");
            // The reply must name the same AR, API, slot, subslot and index as the request.
            // Otherwise it is treated as belonging to another request.
            if (!ArrayUtils.ArrayEquals(reader.ReadBytes(16), connection.Aruuid.ToByteArray()))
                return CreateErrorResponse(relatedRequest, "PNIO: ARUUID does not match to request");
            if (reader.ReadUInt32() != relatedRequest.Api)
                return CreateErrorResponse(relatedRequest, "PNIO: API does not match to request");
            if (reader.ReadUInt16() != relatedRequest.Slot)
                return CreateErrorResponse(relatedRequest, "PNIO: Slot does not match to request");
            if (reader.ReadUInt16() != relatedRequest.Subslot)
                return CreateErrorResponse(relatedRequest, "PNIO: Subslot does not match to request");
            // These two bytes are skipped without a check.
            reader.ReadBytes(2);
            if (reader.ReadUInt16() != relatedRequest.Index)
                return CreateErrorResponse(relatedRequest, "PNIO: Index does not match to request");

            if (expectedOpNum == EProfinetFunctionNum.Read)
            {
                //Record data read
                int length = reader.ReadInt32(); //RecordDataLength
                //AdditionalValue1(2Bytes)
                //AdditionalValue2(2Bytes)
                //reserve(20Bytes)
                reader.ReadUInt16();
                reader.ReadUInt16();
                reader.ReadBytes(20);
                if (m.Length - m.Position < length)
                    return CreateErrorResponse(relatedRequest, "PNIO: Not enough bytes in stream (read)");
                if (blockType != (ushort)EProfinetBlockType.IODReadRes)
                    return CreateErrorResponse(relatedRequest, "PNIO: Response block type does not match to request (read)");
                // The record data length comes from the reply and can be smaller than the
                // requested length.
                return new ProfinetReadResponse(relatedRequest, reader.ReadBytes(length));
            }
            // An implicit read is parsed like a normal read and also expects an IODReadRes block.
            if (expectedOpNum == EProfinetFunctionNum.ReadImplicit)
            {
                //implicit read data
                int length = reader.ReadInt32(); //RecordDataLength
				
				//AdditionalValue1(2Bytes)
                //AdditionalValue2(2Bytes)
                //reserve(20Bytes)
                reader.ReadUInt16();
                reader.ReadUInt16();
                reader.ReadBytes(20);
                if (m.Length - m.Position < length)
                    return CreateErrorResponse(relatedRequest, "PNIO: Not enough bytes in stream (ReadImplicit)");
                if (blockType != (ushort)EProfinetBlockType.IODReadRes)
                    return CreateErrorResponse(relatedRequest, "PNIO: Response block type does not match to request (read implicit)");
                return new ProfinetReadResponse(relatedRequest, reader.ReadBytes(length));
            }
            else
            {
                //Record data write response
                if (blockType != (ushort)EProfinetBlockType.IODWriteRes)
                    return CreateErrorResponse(relatedRequest, "PNIO: Response block type does not match to request (write)");
                return new ProfinetWriteResponse(relatedRequest);
            }
        }

        private static string ParseConnectResponseBytes(byte[] response, ConnectionData connection, uint rpcSequenceNumber)
        {
            MemoryStream m = new MemoryStream(response);
            var error = ParseRpcHeaderResponseBytes(m, connection, rpcSequenceNumber, EProfinetFunctionNum.Connect);
            if (!String.IsNullOrEmpty(error)) return error;

            EndianBinaryReader reader = new EndianBinaryReader(m, Endianness.LittleEndian);

            // The connect reply is read like the other replies but has its own status check,
            // taking the whole 4-byte status as one little-endian value.
            UInt32 pnioResult = reader.ReadUInt32(); //PNIOStatus: 0 no error..other: error reading failed
            if (pnioResult != 0) return "PNIO error code: " + pnioResult;
            UInt32 argsLength = reader.ReadUInt32(); //Alle empfangenen args
            reader.ReadUInt32(); //MaxAvailableCount == ActualCount
            reader.ReadUInt32(); //ArgsOffset
            UInt32 actualCount = reader.ReadUInt32(); //empfangene args ohne ev header
            if (argsLength != actualCount)
                return "PNIO: argsLength != actualCount (" + argsLength + " != " + actualCount + ")";
            if (m.Length - m.Position < actualCount)
                return "PNIO: Not enough bytes in stream (actualCount) - got " + (m.Length - m.Position) + " expected " + actualCount;
            //PNIO
            reader = new EndianBinaryReader(m, Endianness.BigEndian);

            //BlockType has to be ARBlockRes
            if (reader.ReadUInt16() != (ushort)EProfinetBlockType.ARBlockRes)
                return "PNIO: Not ARBlockRes block";
            //BlockLength
            UInt16 blockLength = reader.ReadUInt16(); //Block length
            if (m.Length - m.Position < blockLength)
                return "PNIO: Not enough bytes in stream (blockLength) - got " + (m.Length - m.Position) + " expected " + blockLength;
            //Version High (should be 0x01)
            if (reader.ReadByte() != 0x01)
                return "PNIO: Block Version High != 1";
            reader.ReadByte(); //Version low not checked
            //ARType has to be supervisor
            if (reader.ReadUInt16() != 0x06)
                return "PNIO: ARType != supervisor";
            //ARUUID has to be same as from request
            if (!ArrayUtils.ArrayEquals(reader.ReadBytes(16), connection.Aruuid.ToByteArray()))
                return "PNIO: ARUUID mismatch";
            // The session key is compared with the value held in the connection, which is 0 for a
            // connection made by the connecting constructor.
            if (reader.ReadUInt16() != connection.SessionKey)
                return "PNIO: Session key mismatch";

            // The responder MAC address and the UDP port after it are read but not checked.
            reader.ReadBytes(6);
            //CMResponderMACAdd 6 can be checked if tool e.g. ping is used earlier with UDP
            reader.ReadUInt16(); //can be checked against request but maybe not needed for supervisor connect

            return null;
        }

        private static string ParseRpcHeaderResponseBytes(MemoryStream m, ConnectionData connection, uint rpcSequenceNumber, EProfinetFunctionNum opNum)
        {
            //RPC first
            EndianBinaryReader reader = new EndianBinaryReader(m, Endianness.LittleEndian);
            // Replies shorter than 72 bytes are rejected before any field is read.
            if (m.Length - m.Position < 72)
                return "RPC: Not enough bytes in RPC header (72)";

            byte rpcVersionMajor = reader.ReadByte();
            byte rpcVersionMinor = reader.ReadByte();
            // The reply is only accepted with 2 in this byte, while requests write 0 in the same
            // position.
            if (rpcVersionMinor != 0x02)
                return "RPC: Packet version != 2";

            byte rpcMessageType = reader.ReadByte();

            byte rpcFlags1 = reader.ReadByte();
            reader.ReadBytes(3);
            byte rpcSerialHigh = reader.ReadByte();

            //PNIO constant
            if (!ArrayUtils.ArrayEquals(reader.ReadBytes(10), PROFINETIOConstantValue))
                return "RPC: Interface UUID does not start with PNIO constant";

            // The object UUID must carry the same local index, device type and manufacturer as the
            // connection, byte by byte.
            if (reader.ReadByte() != BitShifter.HiByte(connection.LocalIndex))
                return "RPC: Interface UUID local index mismatch";
            if (reader.ReadByte() != BitShifter.LoByte(connection.LocalIndex))
                return "RPC: Interface UUID local index mismatch";

            if (reader.ReadByte() != BitShifter.HiByte(connection.DeviceTypeId))
                return "RPC: Interface UUID device type id mismatch";
            if (reader.ReadByte() != BitShifter.LoByte(connection.DeviceTypeId))
                return "RPC: Interface UUID device type id mismatch";

            if (reader.ReadByte() != BitShifter.HiByte(connection.ManufacturerId))
                return "RPC: Interface UUID manufacturer id mismatch";
            if (reader.ReadByte() != BitShifter.LoByte(connection.ManufacturerId))
                return "RPC: Interface UUID manufacturer id mismatch";

            if (!ArrayUtils.ArrayEquals(reader.ReadBytes(16), UUID_IO_DeviceInterface))
                return "RPC: UUID_IO_DeviceInterface mismatch";
            if (!ArrayUtils.ArrayEquals(reader.ReadBytes(16), connection.RpcActivity.ToByteArray()))
                return "RPC: RpcActivity mismatch";
            reader.ReadUInt32();
            reader.ReadUInt32();

            //interesting data for all PNIO (see CreatePnioRpcCall for source)
            if (reader.ReadUInt32() != rpcSequenceNumber)
                return "RPC: RPC SequenceNumber mismatch";
            if (reader.ReadUInt16() != (ushort)opNum)
                return "RPC: RPC OpNum mismatch";

            reader.ReadUInt16(); //Interface Hint
            reader.ReadUInt16(); //Activity Hint
            UInt16 fragmentLength = reader.ReadUInt16(); //FragmentLength
            reader.ReadUInt16(); //Fragment number
            reader.ReadByte(); //AuthProto
            reader.ReadByte(); //Serial Low

            // FragmentLength from the reply must fit into the rest of the datagram before the body
            // is parsed.
            if (m.Length - m.Position < fragmentLength)
                return "RPC: Not enough bytes in stream (fragment len)";

            return null;
        }

        public static bool OpenConnection(ConnectionData connection, string localStationName, out string errorMessage)
        {
            // A Socket reports IsBound after a successful Connect, so a connection made by the
            // connecting constructor is not connected a second time.
            if (!connection.Socket.IsBound)
            {
                try
                {
                    connection.Socket.Connect(connection.Ip, RPC_SERVER_RPC_PORT);
                }
                catch (Exception ex)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "Unable to create/bind/connect socket", ex);
                    errorMessage = ex.Message;
                    return false;
                }
            }

            // The sequence number is captured before the request is built, because
            // CreatePnioRpcCall increments it during building.
            var rpcSeq = connection.RpcSequenceNumber;
            var request = CreatePnioSupervisorConnectRequest(connection, localStationName);
            // The connect uses a fixed 1 s timeout and a single attempt, not the UdpRetries and
            // UdpTimeout of the connection.
            var response = SendReceiveWithTimeoutInternal(request, connection.Socket, TimeSpan.FromSeconds(1), out errorMessage);
            if (response.Length > 0)
            {
                // An empty or null parse result means the connect succeeded. Any text is the
                // failure reason.
                errorMessage = ParseConnectResponseBytes(response, connection, rpcSeq);
                return String.IsNullOrEmpty(errorMessage);
            }
            // With no reply, errorMessage keeps the text set by the send routine.
            return false;
        }

        public static void CloseConnection(ConnectionData connection)
        {
            var request = CreatePnioSupervisorDisconnectRequest(connection);
            byte[] response = SendReceiveWithTimeoutWithUdpRetries(connection, request, out _);
            // The socket is closed only when the device answered the release. With no answer it
            // stays open and can be used for another attempt.
            if (response.Length > 0)
            {
                connection.Socket.Close();
            }
        }

        public static ProfinetResponse ImplicitRead(ConnectionData connection, ProfinetReadRequest read)
        {
            // Both numbers are captured before building, because CreatePnioReadRequest and
            // CreatePnioRpcCall each advance one of them.
            uint rpcSeq = connection.RpcSequenceNumber;
            ushort pnioSeq = connection.PnioSequenceNumber;
            var request = CreatePnioReadRequest(connection, read, EProfinetFunctionNum.ReadImplicit);

            byte[] response = SendReceiveWithTimeoutWithUdpRetries(connection, request, out var errorMessage);
            if (response.Length > 0)
            {
                return ParseResponseBytes(response, connection, rpcSeq, pnioSeq, read, EProfinetFunctionNum.ReadImplicit);
            }
            else
            {
                return CreateErrorResponse(read, errorMessage);
            }
        }

        public static ProfinetResponse ProfinetRequest(ConnectionData connection, ProfinetRequest request, out bool noResponse)
        {
            // noResponse stays true unless bytes were received. It becomes false even if the reply
            // then fails validation, and it stays true for an unsupported request type, for which
            // null is returned.
            noResponse = true;
            uint rpcSeq = connection.RpcSequenceNumber;
            ushort pnioSeq = connection.PnioSequenceNumber;
            byte[] data;
            EProfinetFunctionNum opNum;
            if (request is ProfinetReadRequest)
            {
                data = CreatePnioReadRequest(connection, request as ProfinetReadRequest);
                opNum = EProfinetFunctionNum.Read;
            }
            else if (request is ProfinetWriteRequest)
            {
                data = CreatePnioWriteRequest(connection, request as ProfinetWriteRequest);
                opNum = EProfinetFunctionNum.Write;
            }
            else
            {
                BrinoLin.Infrastructure.Logging.Log.Error(typeof(ProfinetSupport), "Unknown request: " + request, null);
                return null;
            }

            byte[] response = SendReceiveWithTimeoutWithUdpRetries(connection, data, out var errorMessage);
            if (response.Length > 0)
            {
                noResponse = false;
                return ParseResponseBytes(response, connection, rpcSeq, pnioSeq, request, opNum);
            }
            else
            {
                return CreateErrorResponse(request, errorMessage);
            }
        }

        private static byte[] SendReceiveWithTimeoutWithUdpRetries(ConnectionData connection, byte[] sendData, out string errorMessage)
        {
            errorMessage = string.Empty;
            // There are UdpRetries + 1 attempts in total, e.g. 2 attempts for UdpRetries = 1. Each
            // retry resends the identical bytes, so the sequence numbers the reply is checked
            // against still match.
            for (int i = 0; i < connection.UdpRetries + 1; i++)
            {
                var result = SendReceiveWithTimeoutInternal(sendData, connection.Socket, connection.UdpTimeout, out errorMessage);
                if (result.Length > 0)
                {
                    return result;
                }
                else if (i < connection.UdpRetries)
                {
                    BrinoLin.Infrastructure.Logging.Log.Debug(typeof(ProfinetSupport), "No UDP response, retry!", null);
                }
            }
            //no response received
            return new byte[0];
        }

        private static byte[] SendReceiveWithTimeoutInternal(byte[] sendData, Socket socket, TimeSpan timeout, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                BrinoLin.Infrastructure.Logging.Log.Debug(typeof(ProfinetSupport), "Send: " + PrireLin.Infrastructure.Helper.StringUtils.ArrayToStringBuilder(sendData), null);
                socket.Send(sendData);
                DateTime start = DateTime.Now;
                // The wait polls every 1 ms until data is pending or the timeout elapses.
                // Available is the size of the pending data, so the whole datagram is read into a
                // buffer of exactly that size.
                while ((socket.Available == 0) && (DateTime.Now - start < timeout))
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (socket.Available > 0)
                {
                    byte[] result = new byte[socket.Available];
                    socket.Receive(result);
                    BrinoLin.Infrastructure.Logging.Log.Debug(typeof(ProfinetSupport), "Receive: " + PrireLin.Infrastructure.Helper.StringUtils.ArrayToStringBuilder(result), null);
                    return result;
                }
                else
                {
                    BrinoLin.Infrastructure.Logging.Log.Debug(typeof(ProfinetSupport), "No response", null);
                    // RemoteEndPoint is valid here only because the socket was connected, and Send
                    // on a connected socket needs no address.
                    errorMessage = "No PNIO response from device - is IP address correct? " + socket.RemoteEndPoint;
                    return new byte[0];
                }
            }
            catch (SocketException ex)
            {
                BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "Exception during Profinet send/receive: ", ex);
                errorMessage = ex.Message;
                return new byte[0];
            }
        }

        /// <summary>
        /// This EPMv4 lookup is built by hand and is independent of any connection. It uses
        /// sequence number 0 and opnum 2, which the response parser expects back.
        /// </summary>
        private static byte[] CreateEpmV4Lookup()
        {
            MemoryStream m = new MemoryStream();
            EndianBinaryWriter writer = new EndianBinaryWriter(m, Endianness.LittleEndian);
            //---------------------------- RPC header 80Byte (check Wireshark for grouping) ---------------------------//
            writer.Write((byte)4); //VersionMajor: 4 (fixed)
            writer.Write((byte)0); //VersionMinor: 0 (fixed)
            writer.Write((byte)0x28); //MsgType: REQUEST (fixed)
            writer.Write((byte)0); //Flags 1(fixed)
            writer.Write((byte)0x10); //Flags 2: (RPC endianess): Integer Big: abCD;Float IEEE:2 ({0x10,0x00}.Reverse())
            writer.Write((byte)0); //Flags 3: (fixed)
            writer.Write((byte)0); //Flags 4: (fixed)
            writer.Write((byte)0); // 16 Byte integer and floating point represenation of the object..drep[3]: 0x00 (fixed)
            writer.Write(Guid.Empty.ToByteArray()); //ObjectUUID
            writer.Write(UUID_EPMv4_Interface); //ServerInterfaceUUID(16Byte): device's UUID_EPMv4_Interface
            writer.Write(Guid.NewGuid().ToByteArray()); //RPCActivityUuid(16Byte)
            writer.Write((uint)0); //ServerBootTime(4Bytes)
            writer.Write((uint)3); //InterfaveVersion(4Bytes)
            writer.Write((uint)0); //SequenceNumber(4Bytes)
            writer.Write((ushort)2); //OpNum(2Bytes)
            writer.Write((ushort)65535); //InterfaceHint(2Bytes)
            writer.Write((ushort)65535); //ActivityHint(2Bytes)
            // The fixed FragmentLength of 76 has to match the body written below. Changing the
            // body means changing this value.
            writer.Write((ushort)76); //FragmentLength
            writer.Write((ushort)0); //Fragment number
            writer.Write((byte)0); //AuthProto
            writer.Write((byte)0); //Serial Low
            //-------------------------- Body ------------------------------//
            writer.Write((UInt32)0); //MaximumCount
            writer.Write((UInt32)1); //Offset
            writer.Write(Guid.Empty.ToByteArray()); //ObjectUUID
            writer.Write((UInt32)2); //Interface reference
            //Endpoint port_any
            writer.Write(Guid.Empty.ToByteArray()); //ObjectUUID
            writer.Write((UInt16)0);
            writer.Write((UInt16)0);
            writer.Write((UInt32)1);
            writer.Write(new byte[20]);
            //--------------------------------------------------------------//
            writer.Write((UInt32)1); //ActualCount
            return m.ToArray();
        }

        /// <summary>
        /// Any failure leaves all three outputs at 0 and returns false. Exceptions from short or
        /// malformed data are caught here.
        /// </summary>
        private static bool ParseEpmV4LookupResponseBytes(byte[] response, out ushort manufacturerId, out ushort deviceTypeId, out ushort localIndex)
        {
            manufacturerId = 0;
            deviceTypeId = 0;
            localIndex = 0;
            try
            {
                MemoryStream m = new MemoryStream(response);

                EndianBinaryReader readerLe = new EndianBinaryReader(m, Endianness.LittleEndian);
                // Both readers share one stream and its position. The big-endian reader takes over
                // at the tower data without a separate seek.
                EndianBinaryReader readerBe = new EndianBinaryReader(m, Endianness.BigEndian);
                if (m.Length - m.Position < 72)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: not enough bytes", null);
                    return false;
                }

                readerLe.ReadByte();
                if (readerLe.ReadByte() != 2)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: wrong packet type", null);
                    return false;
                }
                readerLe.ReadByte();
                readerLe.ReadByte();
                var endianness = readerLe.ReadByte();
                // A 0 in this byte means the sender uses big-endian integers, so the little-endian
                // reader is replaced for the rest of the header.
                if (endianness == 0)
                {
                    //response is in big endian, update readers
                    readerLe = new EndianBinaryReader(m, Endianness.BigEndian);
                }
                readerLe.ReadBytes(2);
                readerLe.ReadByte();
                var objectUuid = readerLe.ReadBytes(16);
                var nilGuid = Guid.Empty;
                if (!ArrayUtils.ArrayEquals(objectUuid, nilGuid.ToByteArray()))
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: object UUID != Guid.Empty", null);
                    return false;
                }
                readerLe.ReadBytes(16);
                readerLe.ReadBytes(16);
                readerLe.ReadUInt32();
                readerLe.ReadUInt32();
                var seqNo = readerLe.ReadUInt32();
                // The request was sent with sequence number 0 and opnum 2, so the reply must echo
                // both.
                if (seqNo != 0)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: sequence number mismatch", null);
                    return false;
                }
                var opNo = readerLe.ReadUInt16();
                if (opNo != 2)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: operation number mismatch", null);
                    return false;
                }
                readerLe.ReadUInt16();
                readerLe.ReadUInt16();
                var fraglen = readerLe.ReadUInt16();
                readerLe.ReadUInt16();
                readerLe.ReadByte();
                readerLe.ReadByte();
                if (m.Length - m.Position < fraglen)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: framgment length mismatch", null);
                    return false;
                }
                //body
                readerLe.ReadBytes(20);
                // Exactly one entry with max count 1, offset 0 and actual count 1 is accepted. Any
                // other lookup result is refused.
                var numEntries = readerLe.ReadUInt32();
                if (numEntries != 1)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: NumEntries != 1", null);
                    return false;
                }
                var maxCount = readerLe.ReadUInt32();
                if (maxCount != 1)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: MaxCount != 1", null);
                    return false;
                }
                var offset = readerLe.ReadUInt32();
                if (offset != 0)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: Offset != 0", null);
                    return false;
                }
                var actualCount = readerLe.ReadUInt32();
                if (actualCount != 1)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "EPMv4 response: ActualCount != 1", null);
                    return false;
                }
                //TOWER
                readerLe.ReadBytes(10);
                localIndex = readerBe.ReadUInt16();
                deviceTypeId = readerBe.ReadUInt16();
                manufacturerId = readerBe.ReadUInt16();
                return true;
            }
            catch (Exception ex)
            {
                BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "Exception while parsing EPM response", ex);
                return false;
            }
        }

        public static bool GetDeviceInfo(IPAddress ip,out ushort manufacturerId, out ushort deviceTypeId, out ushort localIndex)
        {
            manufacturerId = 0;
            deviceTypeId = 0;
            localIndex = 0;
            byte[] result = null;
            try
            {
                byte[] req = CreateEpmV4Lookup();
                // The lookup is sent both to the endpoint mapper port and to the RPC port, because
                // either may answer.
                var epmPort = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                epmPort.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                epmPort.Connect(ip, RPC_SERVER_PNIO_PORT);
                var rpcPort = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                rpcPort.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                // With ReuseAddress, the second socket binds to the first one's local endpoint, so
                // both requests leave from one local port and a reply on either socket is seen.
                rpcPort.Bind(epmPort.LocalEndPoint);
                rpcPort.Connect(ip, RPC_SERVER_RPC_PORT);
                rpcPort.Send(req);
                epmPort.Send(req);

                DateTime start = DateTime.Now;
                // The wait ends after at most 2 s, or as soon as either socket has data.
                while ((epmPort.Available == 0 && rpcPort.Available == 0) && (DateTime.Now - start < TimeSpan.FromSeconds(2)))
                {
                    System.Threading.Thread.Sleep(1);
                }
                // The endpoint mapper reply wins when both sockets have data, and the other reply
                // is dropped when the sockets close.
                if (epmPort.Available > 0)
                {
                    result = new byte[epmPort.Available];
                    epmPort.Receive(result);
                }
                else if (rpcPort.Available > 0)
                {
                    result = new byte[rpcPort.Available];
                    rpcPort.Receive(result);
                }
                epmPort.Close();
                rpcPort.Close();
                // The sockets are closed before this check, so no socket is left open on a
                // timeout. An exception before the Close calls skips them.
                if (result == null)
                {
                    BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "GetDeviceInfo: no response", null);
                    return false;
                }
            }
            catch (Exception ex)
            {
                BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "Communication exception while reading device info (RPC EPMv4)", ex);
                return false;
            }
            return ParseEpmV4LookupResponseBytes(result, out manufacturerId, out deviceTypeId, out localIndex);
        }

        /// <summary>
        /// On any failure, the outputs keep their defaults or the fields already read. The return
        /// value, not the outputs, shows success.
        /// </summary>
        public static bool ParseIm0(byte[] data, out ushort manufacturerId, out string orderId, out string serial, out ushort hardwareRevision, out char revisionPrefix, out Version version, out ushort profileId, out ushort profileSpecificType)
        {
            manufacturerId = 0;
            orderId = String.Empty;
            serial = String.Empty;
            hardwareRevision = 0;
            revisionPrefix = ' ';
            version = new Version();
            profileId = 0;
            profileSpecificType = 0;
            try
            {
                MemoryStream m = new MemoryStream(data);
                EndianBinaryReader reader = new EndianBinaryReader(m, Endianness.BigEndian);
                // The block must be type 0x20, at least 56 bytes long, and have version high 1 or
                // more. A longer block is accepted and its extra bytes are ignored.
                if (reader.ReadUInt16() != 0x20) //IM0 block type
                    return false;
                if (reader.ReadUInt16() < 56) //block length
                    return false;
                if (reader.ReadByte() < 1) //block version high
                    return false;
                reader.ReadByte(); //block version low
                manufacturerId = reader.ReadUInt16();
                // The fixed-width text fields are decoded as they are, so any padding bytes stay
                // in the strings.
                orderId = Encoding.UTF8.GetString(reader.ReadBytes(20)); //ASCII
                serial = Encoding.UTF8.GetString(reader.ReadBytes(16)); //ASCII
                hardwareRevision = reader.ReadUInt16();
                // The character width read here depends on the reader's encoding.
                revisionPrefix = reader.ReadChar();
                byte vMajor = reader.ReadByte();
                byte vMinor = reader.ReadByte();
                byte vIncrement = reader.ReadByte();
                ushort vRevCounter = reader.ReadUInt16();
                // The 16-bit revision counter becomes the Revision part of the Version, and the
                // increment becomes the Build part.
                version = new Version(vMajor, vMinor, vIncrement, vRevCounter);
                profileId = reader.ReadUInt16();
                profileSpecificType = reader.ReadUInt16();
                return true;
            }
            catch (Exception ex)
            {
                BrinoLin.Infrastructure.Logging.Log.Warn(typeof(ProfinetSupport), "Exception while parsing I&M0 response", ex);
                return false;
            }
        }
    }
    #endregion
}
