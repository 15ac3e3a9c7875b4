using System;
using System.Collections;
using System.Text;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Services.CommonLibrary
{
  /// <summary>
  /// An Adm Fieldbus frame, which can be parsed.
  /// </summary>
  public class AdmFieldbusFrame
  {
    /// <summary>
    /// Current data status.
    /// </summary>
    /// <remarks>ADM Fieldbus frames can contain various errors we record here.</remarks>
    public enum AtdFrameStatus : byte
    {
      /// <summary>The frame is OK.</summary>
      Normal,
      /// <summary>Used to distinguish two frames with the same TS and count.</summary>
      Inverted,
      /// <summary>ADM detected a CRC error.</summary>
      CrcError,
      /// <summary>Bus error (wire broken, noise on the fieldbus)</summary>
      TelegramError,
      /// <summary>This node responded with too many data octets</summary>
      LengthError,
      /// <summary>This node responded with too many data octets</summary>
      OverrunError,
      /// <summary>All "original" frames written to ADM memory have this status</summary>
      AdmOverrun = 0x85,
      /// <summary>Only valid for artificial frames created by this class.</summary>
      Invalid = 0xFF
    }

    /// <summary>
    /// Byte offsets of the five header fields in the raw stream; Add compares _numParsed against
    /// these, so reordering them changes the parse order.
    /// </summary>
    private const int indexCount = 0;
    private const int indexTSLow = 1;
    private const int indexTSHigh = 2;
    private const int indexStatus = 3;
    private const int indexLen = 4;
    private bool _errorFrame;
    private byte _counter;
    private byte _timestampLow;
    private byte _timestampHigh;
    private byte _status;
    private byte _dataLen;
    private ushort _timestamp;
    private ulong _longCounter;
    private ulong _longTimestamp;
    readonly private ArrayList _data = new ArrayList();
    private uint _numParsed;

    /// <summary>
    /// Empty constructor. will create an effectively empty and invalid data frame.
    /// </summary>
    public AdmFieldbusFrame()
    {
    }

    /// <summary>
    /// Create a data frame from other data.
    /// </summary>
    /// <param name="counter">Counter value</param>
    /// <param name="timestamp">Time value</param>
    /// <param name="status">Frame status</param>
    /// <param name="data">Data</param>
    public AdmFieldbusFrame(byte counter, ushort timestamp, byte status, byte[] data)
    {
      // Marks the header as already read, so Add would treat any further byte as data and
      // PartialBuffer emits all five header bytes.
      _numParsed = indexLen + 1;	// all 5 fields (count, ts, status, len) read
      _longCounter = _counter = counter;
      _longTimestamp = _timestamp = timestamp;
      _timestampLow = (byte)(timestamp & 0xFF);
      _timestampHigh = (byte)(timestamp >> 8);
      _status = status;
      // Any status above Inverted (CrcError, TelegramError, LengthError, OverrunError, AdmOverrun,
      // or an unknown value) counts as an error frame.
      if (_status > (byte)AtdFrameStatus.Inverted) _errorFrame = true;
      // Throws if data is null; _dataLen is truncated to a byte, so arrays longer than 255 give a
      // wrong Len.
      _data = new ArrayList(data);
      _dataLen = (byte)data.Length;
    }

    /// <summary>
    /// Returns true if this frame is a "Fieldbus identifier" response.
    /// </summary>
    /// <remarks>This is the case if the background stack processes this frame and transmits a
    /// standard response. This is important for some Fieldbuses, at least the one we deal
    /// with requires frames from us at certain time intervals.
    /// </remarks>
    /// <param name="masterAddress">FF Master Address</param>
    /// <param name="nodeAddress">FF Node Address</param>
    /// <param name="tag">Identification String "Tag"</param>
    /// <param name="devID">Identification String "DevID"</param>
    /// <returns>true iff frame is FF identification response</returns>
    public bool IsFFIdentResponse(out byte masterAddress, out byte nodeAddress, out string tag, out string devID)
    {
      // Offsets for the 76-byte layout; the 80-byte layout shifts them, since it has a four-byte
      // prefix.
      const int indexMasterAddress = 1;
      const int indexNodeAddress = 3;
      const int indexType = 2;
      const int indexFunc = 4;
      const int indexMember = 5;
      const int indexServIndex = 7;
      const int indexStartTag = 10;
      const int indexStartDevID = 44;

      int _masterAddress = indexMasterAddress;
      int _nodeAddress = indexNodeAddress;
      int _type = indexType;
      int _func = indexFunc;
      int _member = indexMember;
      int _servIndex = indexServIndex;
      int _startTag = indexStartTag;
      int _startDevID = indexStartDevID;

      // The Asset Management Packet sometimes has a preceding
      // "128 5 2 0"
      if (_dataLen == 76 || _dataLen == 80)
      {
        // In the 80-byte layout the master address and type move by 2, and everything from the
        // node address onward moves by 4.
        if (_dataLen == 80)
        {
          _masterAddress += 2;
          _type += 2;
          _nodeAddress += 4;
          _func += 4;
          _member += 4;
          _servIndex += 4;
          _startTag += 4;
          _startDevID += 4;
        }

        // Data builds a new array on each call, so it is read once here for the header check.
        byte[] arr = Data;
        if (arr[_type] == 2 &&	// type
            arr[_func] == 2 &&	// function
            arr[_member] == 128 + 2 &&	// member
            arr[_servIndex] == 128 + 66	// service index
            )
        {
          try
          {
            byte[] arrB = Data;
            masterAddress = arrB[_masterAddress];
            nodeAddress = arrB[_nodeAddress];
            // Tag and DevID are fixed 32-byte ASCII fields; padding bytes are kept in the strings.
            tag = Encoding.ASCII.GetString(arrB, _startTag, 32);
            devID = Encoding.ASCII.GetString(arrB, _startDevID, 32);
            return true;
          }
          catch (Exception)
          {
            // Ignore out of bounds
          }
        }
      }
      // Out parameters must be assigned on every path that returns false, including after a caught
      // exception.
      masterAddress = 0;
      nodeAddress = 0;
      tag = null;
      devID = null;
      return false;
    }

    /// <summary>
    /// Adjust this frame (update long clock and count) based on the previous frame.
    /// </summary>
    /// <remarks>
    /// <para>The FD Server has limited memory, too. It retains only 8 Bit counters and 16 Bit
    /// timestamps (which are then automatically wrapped). This class internally handles wrapping,
    /// thus effectively providing you with a 64 bit timestamp and counter.
    /// </para><para>
    /// Note That this method should only be called by consumers of data frames, not anyone
    /// else (as no backwards compatibility of the API is guaranteed).
    /// </para>
    /// </remarks>
    /// <param name="previousFrame">Previous frame</param>
    public void Adjust(AdmFieldbusFrame previousFrame)
    {
      // Offset = wraps already accumulated by the previous frame plus one more wrap if the 8-bit
      // counter went backwards. Example: previous long 300 (raw 44), current raw 10 gives 10 + 256
      // + 256 = 522.
      ulong counterOffset = 0;
      if (previousFrame._longCounter != previousFrame._counter)
        counterOffset += previousFrame._longCounter - previousFrame._counter;
      // An unchanged raw value counts as no wrap, and at most one wrap is detected between
      // consecutive frames.
      if (previousFrame._counter > _counter)
        counterOffset += 256;
      _longCounter = _counter + counterOffset;

      // Same scheme for the 16-bit timestamp. Example: previous long 70000 (raw 4464), current raw
      // 100 gives 100 + 65536 + 65536 = 131172.
      ulong tsOffset = 0;
      if (previousFrame._longTimestamp != previousFrame._timestamp)
        tsOffset += previousFrame._longTimestamp - previousFrame._timestamp;
      if (previousFrame._timestamp > _timestamp)
        tsOffset += 65536;
      _longTimestamp = _timestamp + tsOffset;
    }
    /// <summary>
    /// Frame Counter.
    /// </summary>
    /// <remarks>
    /// The frame counter is an 8 bit counter, number of frames received from the fieldbus.
    /// </remarks>
    public byte Counter { get { return _counter; } }
    /// <summary>
    /// Frame Long Counter.
    /// </summary>
    /// <remarks>
    /// <para>The frame counter is a 64 bit counter, number of frames received from the fieldbus. It is
    /// a 64 bit construction overcoming the wrap around limits.</para>
    /// </remarks>
    public ulong LongCounter { get { return _longCounter; } }
    /// <summary>
    /// Frame Timestamp. The ADM server provides 16 bit timestamps for data entries.
    /// </summary>
    public ushort TimeStamp { get { return _timestamp; } }
    /// <summary>
    /// Frame Long Timestamp.
    /// </summary>
    /// <remarks>
    /// <para>The ADM server provides 16 bit timestamps for data entries. This class overcomes the
    /// limitations by using a 64 bit constructions for this value.</para>
    /// <para>Use this instead of LongCounter to identify frames without gaps.</para>
    /// </remarks>
    public ulong LongTimeStamp { get { return _longTimestamp; } }
    /// <summary>
    /// Frame status as it came from the fieldbus.
    /// </summary>
    /// <remarks>
    /// <para>Contains errors and/or warnings.</para>
    /// <para>Please use <c>Status</c> instead.</para>
    /// </remarks>
    public byte StatusByte { get { return _status; } }
    /// <summary>
    /// Frame status as it came from the fieldbus.
    /// </summary>
    /// <remarks>Contains errors and/or warnings.</remarks>
    public AtdFrameStatus Status
    {
      get
      {
        // A getter with a side effect: it also sets the error flag, which keeps ErrorFrame
        // consistent with the status.
        if (_status > (byte)AtdFrameStatus.Inverted) _errorFrame = true;
        // Values inside the enum's gap (6 to 0x84) and values above 0x85 other than 0xFF come back
        // as Invalid.
        if (Enum.IsDefined(typeof(AtdFrameStatus), _status))
          return (AtdFrameStatus)_status;
        return AtdFrameStatus.Invalid;
      }
    }
    private string StatusString
    {
      get
      {
        AtdFrameStatus status = Status;
        if (status == AtdFrameStatus.Invalid)
        {
          // Example: status 0x07 gives "Invalid(0x07)".
          string statusStr = _status.ToString("X");
          if (statusStr.Length == 1) statusStr = "0" + statusStr;	// Hex string always has two chars
          return "Invalid(0x" + statusStr + ")";
        }
        return status.ToString();
      }
    }
    /// <summary>
    /// Length of data in the data frame.
    /// </summary>
    /// <remarks>
    /// <para>The length as detected during parsing this AdmFieldbusFrame.</para>
    /// <para>Usually the same as Data.Length except for partial data frames.</para>
    /// </remarks>
    public byte Len { get { return _dataLen; } }
    /// <summary>
    /// The data byte buffer containing the fieldbus data.
    /// </summary>
    public byte[] Data { get { return (byte[])_data.ToArray(typeof(byte)); } }
    /// <summary>
    /// Return partial contents as a byte buffer.
    /// </summary>
    /// <remarks>
    /// <para>This is different from the normal ADM protocol which would set the lenth to 'zero' and end at
    /// the status field - instead, we provide the entire data buffer and the data length field.</para>
    /// </remarks>
    public byte[] PartialBuffer
    {
      get
      {
        ArrayList arrayList = new ArrayList();
        // Only the header bytes already received are emitted, so a frame cut off mid-header yields
        // just its prefix followed by no data.
        if (_numParsed > indexCount) arrayList.Add(_counter);
        if (_numParsed > indexTSLow) arrayList.Add(_timestampLow);
        if (_numParsed > indexTSHigh) arrayList.Add(_timestampHigh);
        if (_numParsed > indexStatus) arrayList.Add(_status);
        if (_numParsed > indexLen) arrayList.Add(_dataLen);
        arrayList.AddRange(_data);
        return (byte[])arrayList.ToArray(typeof(byte));
      }
    }
    /// <summary>
    /// Add a shiny new byte to this frame.
    /// </summary>
    /// <remarks>
    /// <para>Use parser to build frames.</para>
    /// </remarks>
    /// <param name="datum">Character to add to this frame</param>
    /// <returns>Returns true iff we now have all data that makes the frame complete</returns>
    public bool Add(byte datum)
    {
      // _numParsed is the index of the incoming byte; the first five bytes fill the header and
      // every later byte is data.
      switch (_numParsed)
      {
        case indexCount:
          _longCounter = _counter = datum;
          break;
        case indexTSLow:
          _timestampLow = datum;
          break;
        case indexTSHigh:
          _timestampHigh = datum;
          // The timestamp is little-endian and is composed only after the high byte arrives.
          // Example: low 0x34, high 0x12 gives 0x1234.
          _longTimestamp = _timestamp = (ushort)((_timestampHigh << 8) | _timestampLow);
          break;
        case indexStatus:
          if (datum > (byte)AtdFrameStatus.Inverted) _errorFrame = true;
          _status = datum;
          break;
        case indexLen:
          _dataLen = datum;
          break;
        default:	// all other accidents...
          // 4 + 256 caps the byte index at 260, which means at most 255 data bytes, matching the
          // byte-sized length field.
          DbC.Assert(this, _numParsed > indexLen && _numParsed <= 4 + 256, "Invalid state: " + _numParsed);
          // Adding a byte after the frame is complete violates the contract; with Len 0 the first
          // data byte already fails.
          DbC.Assert(this, _data.Count < _dataLen, "Already received all data: " + _dataLen);
          _data.Add(datum);
          break;
      }
      // This advances even for header bytes, so Complete becomes true immediately after the length
      // byte when Len is 0.
      ++_numParsed;
      return Complete;
    }
    /// <summary>Returns true if this frame has an error status.</summary>
    public bool ErrorFrame { get { return _errorFrame; } }
    /// <summary>Returns true if this frame is complete.</summary>
    public bool Complete { get { return ((_numParsed > 4) && ((_dataLen == 0) || (_data.Count == _dataLen))); } }

    /// <summary>
    /// Translate a byte array to a string representation.
    /// </summary>
    /// <remarks>
    /// <para>Example: [ 1, 2, 3 ] ==> "01 02 03"
    /// </para></remarks>
    /// <param name="arr">Byte array to convert</param>
    /// <returns>Byte array as string</returns>
    public static string ByteArray2HexString(byte[] arr)
    {
      string[] hexStr = new string[arr.Length];
      for (int index = 0; index < arr.Length; ++index)
      {
        hexStr[index] = arr[index].ToString("X");
        // Pads single-digit values to two characters; an empty array gives "".
        if (hexStr[index].Length == 1) hexStr[index] = "0" + hexStr[index];
      }
      return string.Join(" ", hexStr);
    }

    /// <summary>Return the content of this frame as a human-readable string</summary>
    /// <returns>A human readable string</returns>
    public override string ToString()
    {
      return "AdmFieldbusFrame(Count=" + _counter + ", TS=" + _timestamp +
        ", Status: " + StatusString + ", Len: " + _dataLen + ", [" +
        ByteArray2HexString(Data) + "])";
    }
  }
}
