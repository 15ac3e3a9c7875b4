/*
 * Provides Profibus helpers: checking visible strings against a fixed character set, looking up
 * manufacturer details in an embedded XML table loaded on first use, and a family of diagnosis
 * block classes. Each diagnosis block starts with a header byte whose top two bits give the block
 * type and whose low six bits give the block length, header included. DiagnosisBlock.TryParse
 * tries the device-, channel- and module-related parsers in turn. Each one cuts the block out of a
 * buffer at an offset with ExtractBlockData and checks its type and length, and the device-related
 * parser returns the PA profile subtype when its marker bytes match.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Infrastructure.Helper;
#pragma warning disable 1591

// ReSharper disable CheckNamespace
namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    public static class ProfibusHelper
    {	
        /// <summary>
        /// The pattern is anchored at both ends, so every character of the string must belong to
        /// the set; IsValidVisibleString handles null and empty input before matching.
        /// </summary>
        public static readonly Regex VisibleStringRegex = new Regex (@"^[a-zA-z0-9 =#;,:´`_\.\-\+\*\/\<\>\(\)\[\]\{\}\!\$\%\&\?\^\|\'\@@\\]*$");

        /// <summary>
        /// Generic function. Should be replaced by a Profibus specific function (if any).
        /// </summary>
        /// <param name="value">value to validate as string</param>
        /// <param name="acceptEmptyValue">indicates whether an empty string value is regarded as valid value</param>
        /// <returns>true if value is a valid Visible String, false otherwise</returns>
        public static bool IsValidVisibleString (string value, bool acceptEmptyValue = true)
        {
            // Null or empty input is valid exactly when empty values are accepted.
            if (String.IsNullOrEmpty (value))
            {
                return acceptEmptyValue;
            }

            return VisibleStringRegex.IsMatch (value);
        }

        /// <summary>
        /// Returns the manufacturer needed
        /// </summary>
        /// <param name="manufacturerId"></param>
        /// <returns></returns>
        public static ManufacturerInfo GetManufacturerInfo (uint manufacturerId)
        {
            // The table is loaded once from the embedded resource and kept in _manufacturerIdTable
            // for all later lookups.
            if (_manufacturerIdTable == null)
            {
                _manufacturerIdTable = new ExtendedXmlDocument (
                    ResourceManager.GetEmbeddedResourceFromAssembly ("Profibus.GeneratedPBData.Man_ID_Table.xml"));
            }

            // The ID is formatted as decimal text, so manufacturerId 42 selects the Manufacturer
            // element with ID "42"; only its ManufacturerInfo child is read.
            XmlNode manufacturerNode =
                _manufacturerIdTable.SelectSingleNode (
                    String.Format (@"/default:Man_ID_Table/default:Manufacturer[@ID=""{0}""]/default:ManufacturerInfo", manufacturerId));

            if (manufacturerNode != null)
            {
                // Name and web URL are optional: each stays null when its node or attribute is
                // absent, and the result is still returned.
                String manufacturerName = null;
                XmlNode manufacturerNameNode = manufacturerNode.SelectSingleNode (@"default:ManufacturerName", _manufacturerIdTable.NamespaceManager);
                if (manufacturerNameNode != null)
                {
                    manufacturerName = manufacturerNameNode.InnerText;
                }
                
                String webUrl = null;
                XmlNode webUrlNode =
                    manufacturerNode.SelectSingleNode (@"default:Info[@Tag=""web_url""]", _manufacturerIdTable.NamespaceManager);
                if (webUrlNode != null)
                {
                    // The URL comes from the URI attribute of the Info element tagged web_url, not
                    // from the element's text.
                    XmlAttribute uri = webUrlNode.Attributes["URI"];
                    if (uri != null)
                    {
                        webUrl = uri.Value;
                    }
                }

                return new ManufacturerInfo (manufacturerId, manufacturerName, webUrl);
            }

            // An ID that is not in the table yields null rather than an exception.
            return null;
        }

        /// <summary>
        /// Filled lazily by GetManufacturerInfo and shared by all callers.
        /// </summary>
        private static ExtendedXmlDocument _manufacturerIdTable; 

        /// <summary>
        /// Immutable result of GetManufacturerInfo; Name and WebUrl may be null.
        /// </summary>
        public class ManufacturerInfo
        {
            public readonly uint ID; 
            public readonly string Name;
            public readonly string WebUrl;

            public ManufacturerInfo (uint id, string name, string webUrl)
            {
                ID = id;
                Name = name;
                WebUrl = webUrl;
            }
        }

        /// <summary>
        /// Base for parsed or built diagnosis blocks; Data holds the whole block including the
        /// header byte, and Size holds its length in bytes.
        /// </summary>
        public class DiagnosisBlock
        {
            public Byte Size { get; private set; }
            public Byte[] Data { get; private set; }

            /// <summary>
            /// Parsing constructor: an explicit size wins, otherwise the size comes from the
            /// header's low six bits, and an empty array gives size 0. The array is stored as
            /// given, not copied.
            /// </summary>
            protected DiagnosisBlock (byte[] data, byte? size = null)
            {
                DbC.RequireParameterNotNull (this, data);
                Data = data;
                if (size != null) Size = size.Value;
                else if (data.Length > 0) Size = BlockSizeFromBlockHeader (data [0]);
                else Size = 0;
            }

            /// <summary>
            /// Building constructor: allocates blockSize bytes and writes only the type into the
            /// header's top two bits, leaving derived classes to OR in the size bits; blockType 1
            /// gives header 0x40.
            /// </summary>
            protected DiagnosisBlock (Byte blockType, Byte blockSize)
            {
                DbC.Require (this, blockType <= 3, "Invalid blockType");
                DbC.Require (this, blockSize >= 1, "Invalid blockSize");
                Size = blockSize;
                Data = new byte[blockSize];
                Data [0] = (byte) (blockType << 6);
            }

            /// <summary>
            /// Header 0x44 gives size 4; the six bits limit sizes to 0 through 63.
            /// </summary>
            public static Byte BlockSizeFromBlockHeader (byte headerByte)
            {
                return (byte) (headerByte & 0x3F);
            }

            /// <summary>
            /// Header 0x44 gives type 1; results range from 0 to 3.
            /// </summary>
            public static Byte BlockTypeFromBlockHeader (byte headerByte)
            {
                return (byte) ((headerByte & 0xC0) >> 6);
            }

            /// <summary>
            /// Copies the block starting at offset out of the buffer; fails when fewer bytes remain
            /// than the header claims, or when the header claims zero bytes.
            /// </summary>
            protected static bool ExtractBlockData (byte [] data, int offset, byte blockSize, out byte[] blockData)
            {
                var remaining = data.Length - offset;

                if (blockSize > 0 && blockSize <= remaining)
                {
                    // When the block spans the whole buffer from offset 0, the same array is
                    // returned without copying, so the block shares storage with the caller's
                    // buffer.
                    if (offset == 0 && blockSize == remaining)
                        blockData = data;
                    else
                    {
                        // Otherwise the block is copied: a 10-byte buffer with offset 6 and size 4
                        // copies bytes 6 through 9.
                        blockData = new byte[blockSize];
                        Array.Copy (data, offset, blockData, 0, blockSize);
                    }
                    return true;
                }
                blockData = null;
                return false;
            }

            /// <summary>
            /// Each parser accepts a different header type (device 0, module 1, channel 2), so at
            /// most one matches, and a type 3 header makes this return false.
            /// </summary>
            public static bool TryParse (byte[] data, int offset, out DiagnosisBlock diagnosisBlock)
            {
                DiagnosisBlockDeviceRelated diagnosisBlockDeviceRelated;
                if (DiagnosisBlockDeviceRelated.TryParse (data, offset, out diagnosisBlockDeviceRelated))
                {
                    diagnosisBlock = diagnosisBlockDeviceRelated;
                    return true;
                }

                DiagnosisBlockChannelRelated diagnosisBlockChannelRelated;
                if (DiagnosisBlockChannelRelated.TryParse (data, offset, out diagnosisBlockChannelRelated))
                {
                    diagnosisBlock = diagnosisBlockChannelRelated;
                    return true;
                }

                DiagnosisBlockModuleRelated diagnosisBlockModuleRelated;
                if (DiagnosisBlockModuleRelated.TryParse (data, offset, out diagnosisBlockModuleRelated))
                {
                    diagnosisBlock = diagnosisBlockModuleRelated;
                    return true;
                }

                diagnosisBlock = null;
                return false;
            }

            /// <summary>
            /// Replaces the buffer and sets Size to its length; the header's size bits are not
            /// changed here.
            /// </summary>
            protected void SetData (byte[] data)
            {
                Data = data;
                Size = (byte) (data != null ? data.Length : 0);
            }
        }

        /// <summary>
        /// Type 0 block: header, alarm/status byte, slot number and specifier, followed by optional
        /// user data, for at most 63 bytes in total.
        /// </summary>
        public class DiagnosisBlockDeviceRelated : DiagnosisBlock
        {
            public const byte Type = 0;
            public const byte MinimumBlockSize = 4;
            public const byte MaximumBlockSize = 63;

            protected DiagnosisBlockDeviceRelated (byte[] data, byte? size = null) : 
                base (data, size) { }

            /// <summary>
            /// blockSize must be 4 to 63 and includes the four fixed bytes; with blockSize 6 the
            /// header becomes 0x06 and two zeroed user bytes follow.
            /// </summary>
            protected DiagnosisBlockDeviceRelated (
                byte blockSize, bool isStatusBlock, byte alarmStatusType, byte slotNumber, byte alarmStatusSpecifier) :
                base (Type, blockSize)
            {
                DbC.Assert (this, blockSize >= MinimumBlockSize && blockSize <= MaximumBlockSize, "Invalid blockSize");
                Data [0] |= blockSize;
                // Bit 7 set marks a status block and clear marks an alarm; the low seven bits hold
                // the alarm or status type, which is ORed in as given.
                Data [1] = (byte) ((isStatusBlock ? 0x80 : 0x00) | alarmStatusType);
                Data [2] = slotNumber;
                Data [3] = alarmStatusSpecifier;
            }

            /// <summary>
            /// IsAlarmBlock and IsStatusBlock read the same bit, so exactly one of them is true.
            /// </summary>
            public bool IsAlarmBlock
            {
                get { return (Data [1] & 0x80) == 0x00; }
            }

            public bool IsStatusBlock
            {
                get { return (Data [1] & 0x80) != 0x00; }
            }

            public bool IsManufacturerSpecificType
            {
                get
                {
                    var alarmStatusType = (byte) (Data [1] & 0x7F);
                    // Only types 0x20 through 0x7E in the low seven bits count as manufacturer
                    // specific.
                    return alarmStatusType >= 0x20 && alarmStatusType <= 0x7E;
                }
            }

            public byte SlotNumber
            {
                get { return Data [2]; }
            }

            public byte Specifier
            {
                get { return Data [3]; }
            }

            /// <summary>
            /// The remaining part of diagnosis block data starting after the mandatory fixed header data.
            /// </summary>
            public byte [] DiagUserData
            {
                get
                {
                    byte[] blockData;

                    // Slices by Size, not Data.Length: Size 4 gives an empty array and Size 10
                    // copies six bytes from offset 4; the result is always a fresh array.
                    if (Size == MinimumBlockSize)
                    {
                        blockData = new byte[0];
                    }
                    else
                    {
                        blockData = new byte[Size - MinimumBlockSize];
                        Array.Copy (Data, MinimumBlockSize, blockData, 0, blockData.Length);
                    }
                    return blockData;
                }
                set
                {
                    if (value == null) value = new byte[0];
                    // At most 59 bytes, which keeps the block within the 63-byte limit of the six
                    // size bits.
                    DbC.Require (this, value.Length <= MaximumBlockSize - MinimumBlockSize, "Invalid DiagUserData length");
                    // The new length is the four fixed bytes plus the user data.
                    var dataLength = (byte) (MinimumBlockSize + value.Length);
                    // The buffer is replaced only when the length changes; the new buffer keeps
                    // the first four bytes, SetData updates Size, and the header keeps its type
                    // bits but takes the new size. Setting four bytes on a type 0 block gives
                    // length 8 and header 0x08.
                    if (Data.Length != dataLength)
                    {
                        var data = new byte[dataLength];
                        // The fixed header bytes are kept when the buffer is replaced, and the
                        // header's size bits are rewritten.
                        if (Data != null && Data.Length > 0)
                            Array.Copy (Data, data, Math.Min (Data.Length, MinimumBlockSize));
                        SetData (data);
                        Data [0] = (byte) ((Data [0] & 0xC0) | dataLength);
                    }
                    // User data is written after the four fixed bytes; an empty value leaves only
                    // those fixed bytes.
                    if (value.Length > 0)
                        Array.Copy (value, 0, Data, MinimumBlockSize, value.Length);
                }
            }

            /// <summary>
            /// Accepts type 0 blocks of 4 to 63 bytes.
            /// </summary>
            private static bool TryParseLocal (byte[] blockData)
            {
                var blockType = BlockTypeFromBlockHeader (blockData[0]);
                if (blockType == Type && blockData.Length >= MinimumBlockSize && blockData.Length <= MaximumBlockSize)
                    return true;
                return false;
            }

            /// <summary>
            /// Protected wrapper so the PA subtype can reuse this check from its own
            /// TryParseInternal.
            /// </summary>
            protected static bool TryParseInternal (byte[] blockData)
            {
                return TryParseLocal (blockData);
            }

            public static bool TryParse (byte[] data, int offset, out DiagnosisBlockDeviceRelated diagnosisBlock)
            {
                // Null data or an offset past the end fails without reading anything.
                if (data != null && offset < data.Length)
                {
                    var blockSize = BlockSizeFromBlockHeader (data[offset]);
                    byte[] blockData;
                    // The header at offset gives the size, and the extracted block must then pass
                    // the type and length check.
                    if (ExtractBlockData (data, offset, blockSize, out blockData) && TryParseInternal (blockData))
                    {
                        DiagnosisBlockPAProfileDiagnosis pa;
                        // A device-related block whose marker bytes match is returned as the PA
                        // profile subtype instead, which takes its size from the header again.
                        if (DiagnosisBlockPAProfileDiagnosis.TryParseInternal (blockData, out pa))
                        {
                            diagnosisBlock = pa;
                            return true;
                        }

                        // Otherwise a plain device-related block keeps the header size.
                        diagnosisBlock = new DiagnosisBlockDeviceRelated (blockData, blockSize);
                        return true;
                    }
                }

                diagnosisBlock = null;
                return false;
            }
        }

        /// <summary>
        /// Type 2 block that must be exactly three bytes long.
        /// </summary>
        public class DiagnosisBlockChannelRelated : DiagnosisBlock
        {
            public const byte Type = 2;
            public const byte FixedBlockSize = 3;

            protected DiagnosisBlockChannelRelated (byte[] data, byte? size = null) : 
                base (data, size) { }

            private static bool TryParseLocal (byte[] blockData)
            {
                var blockType = BlockTypeFromBlockHeader (blockData[0]);
                // Header 0x83 (type 2, size 3) passes, while 0x84 is rejected because the
                // extracted block is four bytes long.
                if (blockType == Type && blockData.Length == FixedBlockSize)
                    return true;
                return false;
            }

            protected static bool TryParseInternal (byte[] blockData)
            {
                return TryParseLocal (blockData);
            }

            public static bool TryParse (byte[] data, int offset, out DiagnosisBlockChannelRelated diagnosisBlock)
            {
                if (data != null && offset < data.Length)
                {
                    var blockSize = BlockSizeFromBlockHeader (data[offset]);
                    byte[] blockData;
                    if (ExtractBlockData (data, offset, blockSize, out blockData) && TryParseInternal (blockData))
                    {
                        diagnosisBlock = new DiagnosisBlockChannelRelated (blockData, blockSize);
                        return true;
                    }
                }

                diagnosisBlock = null;
                return false;
            }
        }

        /// <summary>
        /// Type 1 block of 2 to 63 bytes.
        /// </summary>
        public class DiagnosisBlockModuleRelated : DiagnosisBlock
        {
            public const byte Type = 1;
            public const byte MinimumBlockSize = 2;
            public const byte MaximumBlockSize = 63;

            protected DiagnosisBlockModuleRelated (byte[] data, byte? size = null) : 
                base (data, size) { }

            private static bool TryParseLocal (byte[] blockData)
            {
                var blockType = BlockTypeFromBlockHeader (blockData[0]);
                // Header 0x42 with two bytes is the shortest module block accepted.
                if (blockType == Type && blockData.Length >= MinimumBlockSize && blockData.Length <= MaximumBlockSize)
                    return true;
                return false;
            }

            protected static bool TryParseInternal (byte[] blockData)
            {
                return TryParseLocal (blockData);
            }

            public static bool TryParse (byte[] data, int offset, out DiagnosisBlockModuleRelated diagnosisBlock)
            {
                if (data != null && offset < data.Length)
                {
                    var blockSize = BlockSizeFromBlockHeader (data[offset]);
                    byte[] blockData;
                    if (ExtractBlockData (data, offset, blockSize, out blockData) && TryParseInternal (blockData))
                    {
                        diagnosisBlock = new DiagnosisBlockModuleRelated (blockData, blockSize);
                        return true;
                    }
                }

                diagnosisBlock = null;
                return false;
            }
        }

        /// <summary>
        /// Device-related block whose bytes 1 and 2 are 0xFE and 0x00; its user data starts with a
        /// 32-bit diagnosis value, followed by optional extended data.
        /// </summary>
        public class DiagnosisBlockPAProfileDiagnosis : DiagnosisBlockDeviceRelated
        {
            /// <summary>
            /// Hides the base value: four fixed bytes plus four diagnosis bytes make 8.
            /// DiagUserData and the base parse check still use the base constant 4.
            /// </summary>
            public new const byte MinimumBlockSize = 8;

            protected DiagnosisBlockPAProfileDiagnosis (byte[] data, byte? size = null) :
                base (data, size) { }

            public uint Diagnosis
            {
                // Reads the first four user-data bytes with BitConverter, so byte order follows
                // the platform, which is little-endian on common hardware.
                get { return BitConverter.ToUInt32 (DiagUserData, 0); }
                // Replaces all user data with the four value bytes, so any extended data is
                // dropped and the block becomes 8 bytes long.
                set { DiagUserData = BitConverter.GetBytes (value); }
            }

            public byte[] ExtDiagData
            {
                get
                {
                    var diagUserData = DiagUserData;
                    // Returns the user data after the diagnosis value; a block of 8 bytes or fewer
                    // yields an empty array.
                    if (diagUserData.Length > 4)
                    {
                        var extDiagData = new byte[diagUserData.Length - 4];
                        Array.Copy (diagUserData, 4, extDiagData, 0, extDiagData.Length);
                        return extDiagData;
                    }

                    return new byte[0];
                }
            }

            /// <summary>
            /// Tests only the marker bytes, so callers must already have checked that the block is
            /// long enough.
            /// </summary>
            private static bool TryParseLocal (byte[] blockData)
            {
                return blockData [1] == 0xFE && blockData [2] == 0x00;
            }

            /// <summary>
            /// Full check for direct parsing: the device-related type and length check runs first,
            /// which guarantees bytes 1 and 2 exist, then the markers.
            /// </summary>
            protected static new bool TryParseInternal (byte[] blockData)
            {
                return DiagnosisBlockDeviceRelated.TryParseInternal (blockData) && TryParseLocal (blockData);
            }

            /// <summary>
            /// Used by the device-related parser after its own check has passed, so only the
            /// markers are tested here.
            /// </summary>
            internal static bool TryParseInternal (byte[] blockData, out DiagnosisBlockPAProfileDiagnosis diagnosisBlock)
            {
                if (TryParseLocal (blockData))
                {
                    diagnosisBlock = new DiagnosisBlockPAProfileDiagnosis (blockData);
                    return true;
                }

                diagnosisBlock = null;
                return false;
            }

            /// <summary>
            /// Parses a PA block directly; unlike the device-related parser, it returns false
            /// instead of a plain block when the markers differ.
            /// </summary>
            public new static bool TryParse (byte[] data, int offset, out DiagnosisBlockPAProfileDiagnosis diagnosisBlock)
            {
                if (data != null && offset < data.Length)
                {
                    var blockSize = BlockSizeFromBlockHeader (data[offset]);
                    byte[] blockData;
                    if (ExtractBlockData (data, offset, blockSize, out blockData) && TryParseInternal (blockData))
                    {
                        diagnosisBlock = new DiagnosisBlockPAProfileDiagnosis (blockData, blockSize);
                        return true;
                    }
                }

                diagnosisBlock = null;
                return false;
            }
        }
    }
}
// ReSharper restore CheckNamespace
