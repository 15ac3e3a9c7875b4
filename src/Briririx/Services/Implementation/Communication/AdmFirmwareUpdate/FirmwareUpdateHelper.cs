using System;
using System.Collections;
using System.IO;
using System.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.DataTypes;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
    /// <summary>
    /// Parses and checks firmware files and builds the parameter packets for the update sequence.
    /// The header holds the type string from offset 0, the header revision at 66, the size at
    /// 250..253 (least significant byte first), the file CRC low at 254 and high at 255, and the
    /// payload from 256.
    /// </summary>
    public abstract class FirmwareUpdateHelper
    {

        /// <summary>
        /// The offset to the firmware version field inside firmware file.
        /// </summary>
        private const int FWFILE_INDEX_FW_VERSION = 32;

        /// <summary>
        /// The offset to the header revision field inside firmware file.
        /// </summary>
        private const int FWFILE_INDEX_HEADER_REVISION = 66;

        /// <summary>
        /// The offset to the low byte of the header's CRC value.
        /// </summary>
        private const int FWFILE_INDEX_HEADERCRC_LOW = 249;

        /// <summary>
        /// The header length of the firmware update file format version 1.
        /// </summary>
        private const int FWFILE_HEADER_V1_SIZE = 256;

        /// <summary>
        /// The field length of the firmware version field of the firmware update file format version 1.
        /// </summary>
        private const int FWFILE_HEADER_V1_FWVERSION_SIZE = 20;

        /// <summary>
        /// The first offset to the size fields inside firmware file.
        /// </summary>
        private const int FWFILE_INDEX_SIZE_START = 250;

        /// <summary>
        /// The size of the size field inside firmware file.
        /// </summary>
        private const int FWFILE_INDEX_SIZE_LENGTH = 4;

        /// <summary>
        /// The offset of the high byte of the CRC value inside firmware file.
        /// </summary>
        private const int FWFILE_INDEX_CRC_HIGH = 255;

        /// <summary>
        /// The offset of the low byte of the CRC value inside firmware file.
        /// </summary>
        private const int FWFILE_INDEX_CRC_LOW = 254;

        /// <summary>
        /// The content of the type field of the ADM firmware update file.
        /// </summary>
        private const string FWFILE_TYPE_FIRMWARE = "FIRMWARE";

        /// <summary>
        /// The (high) block index to send the leave boot command package.
        /// </summary>
        private const ushort BLOCK_INDEX_LEAVEBOOT = 0xFFFE;

        /// <summary>
        /// The (high) block index to send the last firmware package with message data set .
        /// </summary>
        private const ushort BLOCK_INDEX_LAST = 0xFFFF;

        /// <summary>
        /// The name of the reset parameter.
        /// </summary>
        private const string PARAM_RESET_CMD = "C_RESET_CMD";

        /// <summary>
        /// The value of the reset parameter to reset the ADM.
        /// </summary>
        private const ushort PARAM_RESET_CMD_VALUE = 2;

        /// <summary>
        /// The name of the firmware block parameter.
        /// </summary>
        private const string PARAM_FIRMWARE_BLOCK = "FIRMWARE_BLOCK";

        public const string PARAM_VENDOR_NAME = "VENDOR_NAME";
        public const string PARAM_PRODUCT_CODE = "PRODUCT_CODE";
        public const string PARAM_SW_REVISION = "SW_REVISION";
        public const string PARAM_SERIAL_NUMBER = "SERIAL_NUMBER";
        public const string PARAM_SUPPORTED_LCIDS = "SUPPORTED_LCIDS";
        public const string PARAM_FIRMWARE_STATUS = "FIRMWARE_STATUS";

        public const string BOOT_DEVICE_TYPE_OLD = "ADM";
        public const string BOOT_DEVICE_TYPE_NEW = "BOOT";

        /// <summary>
        /// Calculate CRC16 value for byte array (init value 0).
        /// </summary>
        /// <param name="data">The data to calculate the checksum for.</param>
        /// <returns>CRC16 value.</returns>
        private static ushort CalcCrc(int startOffset, byte[] data)
        {
            // CRC-16 with init 0, taken least significant bit first. Each step equals shifting
            // right and XORing 0x8408 when the low bits of crc and data differ. Bytes before
            // startOffset are skipped, and an empty range gives 0.
            ushort crc = 0;
            for (int index = startOffset; index < data.Length; index++)
            {
                byte val = data[index];
                for (int i = 0; i < 8; i++)
                {
                    crc = (ushort)((((crc ^ (2064 * ((crc & 1) ^ (val & 1)))) >> 1) | (32768 * ((crc & 1) ^ (val & 1)))));
                    val >>= 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// Takes a array of bytes (char array in fact) and returns a string.
        /// </summary>
        /// <param name="data">The char array.</param>
        /// <param name="startIndex">The start index in the char array (bytes inside a byte array).</param>
        /// <param name="maxLen">Maximum string length.</param>
        /// <returns></returns>
        private static string GetStringFromByteArray(byte[] data, int startIndex, int maxLen)
        {
            ASCIIEncoding chEncoding = new ASCIIEncoding();
            // Returns the ASCII text up to the first zero byte within maxLen bytes. Without a zero
            // byte in that range the result is empty, never null.
            for (int i = startIndex; i < startIndex + maxLen && i < data.Length; i++)
            {
                if (data[i] == 0)
                {
                    return chEncoding.GetString(data, startIndex, i - startIndex);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A null file gives null. A conversion failure is reported through DbC.Fail and also
        /// yields null.
        /// </summary>
        private static MultiFirmwareFile ToMultiFile(AdmFirmwareFile file)
        {
            MultiFirmwareFile fwFile = null;

            if (file != null)
            {
                try
                {
                    fwFile = new MultiFirmwareFile(file);
                }
                catch (Exception ex)
                {
                    DbC.Fail(typeof (FirmwareUpdateHelper), "Failed to convert AdmFirmwareFile", ex);
                }
            }

            return fwFile;
        }

        /// <summary>
        /// The whole file is read into one buffer. If the open fails, result holds a
        /// CannotOpenFileException and null is returned.
        /// </summary>
        private static byte[] LoadFile(out CoDIAException result, string filePath)
        {
            FileStream f;
            try
            {
                f = File.OpenRead(filePath);
            }
            catch (Exception ex)
            {
                result = new CannotOpenFileException("Cannot open " + filePath, ex);
                return null;
            }

            byte[] fwData = new byte[f.Length];
            f.Read(fwData, 0, fwData.Length);
            f.Close();

            result = CoDIAException.Success;
            return fwData;
        }

        /// <summary>
        /// Creates a firmware file instance from a binary firmware file.
        /// </summary>
        /// <param name="result">Contains the exception if something went wrong.</param>
        /// <param name="filePath">The path to the firmware file or null, if <c>fwData</c> is used.</param>
        /// <param name="fwData">The binary firmware data or null, if <c>filePath</c> is used instead.</param>
        /// <returns></returns>
        public static MultiFirmwareFile GetFirmwareFile(out CoDIAException result, string filePath, byte[] fwData = null)
        {
            if (fwData == null)
            {
                fwData = LoadFile(out result, filePath);
                if (!result.IsSuccess())
                {
                    return null;
                }
            }

            MultiFirmwareFile multiFile;
            // The multi-file format is tried first. When it throws, its result is dropped and the
            // single-file parsers decide the final result.
            if (TryGetMultiFirmwareFile(out result, filePath, fwData, out multiFile))
            {
                return multiFile;
            }

            AdmFirmwareFile file = GetSingleFirmwareFile(out result, filePath, fwData);
            return ToMultiFile(file);
        }

        /// <summary>
        /// Creates a firmware file instance from a binary firmware file.
        /// </summary>
        /// <param name="result">Contains the exception if something went wrong.</param>
        /// <param name="filePath">The path to the firmware file or null, if <c>fwData</c> is used.</param>
        /// <param name="fwData">The binary firmware data or null, if <c>filePath</c> is used instead.</param>
        /// <returns></returns>
        public static AdmFirmwareFile GetSingleFirmwareFile(out CoDIAException result, string filePath, byte[] fwData = null)
        {
            if (fwData == null)
            {
                fwData = LoadFile(out result, filePath);
                if (!result.IsSuccess())
                {
                    return null;
                }
            }

            // Files shorter than the 256-byte header, or with a header revision other than 0, 0xFF
            // or 1, are rejected with a header error.
            if (fwData.Length >= FWFILE_HEADER_V1_SIZE)
            {
                // Both 0 and 0xFF select the old format.
                if (fwData[FWFILE_INDEX_HEADER_REVISION] == 0 || fwData[FWFILE_INDEX_HEADER_REVISION] == 0xFF)
                {
                    return GetFirmwareFileV0(out result, filePath, fwData);
                }
                if (fwData[FWFILE_INDEX_HEADER_REVISION] == 1)
                {
                    return GetFirmwareFileV1(out result, filePath, fwData);
                }
            }
            result = new FirmwareFileHeaderErrorException();
            return null;
        }

        private static bool TryGetMultiFirmwareFile(out CoDIAException result, string filePath, byte[] fwData, out MultiFirmwareFile file)
        {
            result = CoDIAException.Success;

            try
            {
                file = new MultiFirmwareFile(fwData, filePath);
            }
            catch (Exception ex)
            {
                file = null;
                result = new InvalidFirmwareFileException("Exception while reading firmware file", ex);
                return false;
            }

            return true;
        }

        private static AdmFirmwareFile GetFirmwareFileV1(out CoDIAException result, string filePath, byte[] fwData)
        {
            int dataLength = fwData.Length;

            // check file size
            int size = 0;
            // Walking from 253 down to 250 puts byte 253 at the top. For example, bytes 250..253 =
            // 00 04 00 00 give 0x400 = 1024.
            for (int i = FWFILE_INDEX_SIZE_START + FWFILE_INDEX_SIZE_LENGTH - 1; i >= FWFILE_INDEX_SIZE_START; i--)
            {
                size = (size << 8) + fwData[i];
            }
            // In version 1 the size counts only the payload, so a 1280-byte file must store 1024.
            if (size != dataLength - FWFILE_HEADER_V1_SIZE)
            {
                result = new FirmwareFileLengthMismatchException();
                return null;
            }

            // check file CRC
            ushort fileCrc = BitShifter.MakeWord(fwData[FWFILE_INDEX_CRC_HIGH], fwData[FWFILE_INDEX_CRC_LOW]);
            // The file CRC covers only the payload after the 256-byte header.
            ushort dataCrc = CalcCrc(FWFILE_HEADER_V1_SIZE, fwData);
            if (fileCrc != dataCrc)
            {
                result = new FirmwareFileCrcErrorException();
                return null;
            }

            // check header CRC
            byte[] header = new byte[FWFILE_INDEX_SIZE_START];
            Array.Copy(fwData, header, header.Length);
            // The first 250 bytes, which include the header CRC field at 249, must compute to 0.
            // Any other value rejects the header.
            dataCrc = CalcCrc(0, header);
            if (dataCrc != 0)
            {
                result = new FirmwareFileHeaderErrorException();
                return null;
            }

            // extract file type and device type
            string fileType = GetStringFromByteArray(fwData, 0, FWFILE_INDEX_SIZE_START);
            if (fileType == null)
            {
                result = new InvalidFirmwareFileException();
                return null;
            }
            // The type string must be exactly two space-separated words, device type then file
            // type, e.g. "DEV FIRMWARE". An empty string splits into one word and is rejected.
            string[] words = fileType.Split(' ');
            if (words.Length != 2)
            {
                result = new InvalidFirmwareFileException();
                return null;
            }

            // get other fields inside file header
            string deviceType = words[0];
            string fileType1 = words[1];
            // The version field is 20 bytes at offset 32. It is empty when no zero byte ends it
            // inside those 20 bytes.
            string firmwareRevision = GetStringFromByteArray(fwData, FWFILE_INDEX_FW_VERSION, FWFILE_HEADER_V1_FWVERSION_SIZE);
            string protocolRevision = string.Empty;

            result = CoDIAException.Success;
            return new AdmFirmwareFile(filePath, fileType1, deviceType, firmwareRevision, protocolRevision, fwData);
        }

        private static AdmFirmwareFile GetFirmwareFileV0(out CoDIAException result, string filePath, byte[] fwData)
        {
            // this is the old version of the firmware file format (without version field, header length is stored here)
            int dataLength = fwData.Length;

            // check file size
            int size = 0;
            for (int i = FWFILE_INDEX_SIZE_START + FWFILE_INDEX_SIZE_LENGTH - 1; i >= FWFILE_INDEX_SIZE_START; i--)
            {
                size = (size << 8) + fwData[i];
            }
            // In the old format the size counts the whole file, header included, so a 1280-byte
            // file must store 1280. No header CRC is checked here.
            if (size != dataLength)
            {
                result = new FirmwareFileLengthMismatchException();
                return null;
            }

            // check file CRC
            ushort fileCrc = BitShifter.MakeWord(fwData[FWFILE_INDEX_CRC_HIGH], fwData[FWFILE_INDEX_CRC_LOW]);
            ushort dataCrc = CalcCrc(FWFILE_HEADER_V1_SIZE, fwData);
            if (fileCrc != dataCrc)
            {
                result = new FirmwareFileCrcErrorException();
                return null;
            }

            // extract file type and device type
            string fileType = GetStringFromByteArray(fwData, 0, FWFILE_INDEX_SIZE_START);
            if (fileType == null)
            {
                result = new InvalidFirmwareFileException();
                return null;
            }
            string[] words = fileType.Split(' ');
            if (words.Length != 2)
            {
                result = new InvalidFirmwareFileException();
                return null;
            }

            string deviceType = words[0];
            string fileType1 = words[1];
            string firmwareRevision = string.Empty;
            string protocolRevision = string.Empty;

            // read the firmware revision and the protocol revision (if the file type is FIRMWARE)
            if (fileType1.Equals(FWFILE_TYPE_FIRMWARE))
            {
                // The payload is scanned for the device-type text followed by a zero byte. Two
                // zero-terminated strings follow it: the firmware revision, then the protocol
                // revision. If nothing matches, both stay empty.
                ASCIIEncoding chEncoding = new ASCIIEncoding();
                for (int i = FWFILE_HEADER_V1_SIZE; i < dataLength; i++)
                {
                    // A cheap first-byte filter before the string compare; fwData[0] is the first
                    // character of the device type.
                    if (fwData[i] != fwData[0])
                    {
                        continue;
                    }
                    if (i + deviceType.Length >= dataLength)
                    {
                        break;
                    }
                    fileType = chEncoding.GetString(fwData, i, deviceType.Length);
                    if (fileType.Equals(deviceType))
                    {
                        // we found the device type for the header block, get the length
                        i += deviceType.Length;
                        // A match not followed by a zero byte ends the search without revisions.
                        if (fwData[i] != 0)
                            break;
                        i++;

                        // extract revision
                        firmwareRevision = GetStringFromByteArray(fwData, i, FWFILE_HEADER_V1_SIZE);
                        // Skips the firmware revision and its terminator to reach the protocol
                        // revision.
                        int index = i + firmwareRevision.Length + 1;
                        protocolRevision = GetStringFromByteArray(fwData, index, FWFILE_HEADER_V1_SIZE);

                        break;
                    }
                }
            }
            
            result = CoDIAException.Success;
            return new AdmFirmwareFile(filePath, fileType1, deviceType, firmwareRevision, protocolRevision, fwData);
        }

        /// <summary>
        /// Accepts an empty device type from the device, an exact match, or a device reporting
        /// "ADM". Any other combination is incompatible.
        /// </summary>
        public static bool CheckValidDeviceFwfileCombination(out CoDIAException result, string commDeviceType, string fileDeviceType)
        {
            // allow firmwares with no vendor ID or firmwares from new bootloaders
            if (commDeviceType.Length != 0 && commDeviceType != fileDeviceType && commDeviceType != BOOT_DEVICE_TYPE_OLD)
            {
                result = new FirmwareNotCompatibleWithDeviceException();
                return false;
            }

            result = CoDIAException.Success;
            return true;
        }

        /// <summary>
        /// Creates firmware update transaction packets for the passed firmware file.
        /// </summary>
        /// <param name="fwFile">The file to send.</param>
        /// <returns>Transaction packet.</returns>
        public static DeviceParameterDescription[] GetFirmwareUpdatePackets(byte modbusAddress, string comPort, AdmFirmwareFile fwFile, int blockSize)
        {
            DbC.RequireParameterNotNull(typeof(FirmwareUpdateHelper), fwFile);

            // Sets the block size on the passed file, so later BlockCount and GetBlock calls on it
            // use this size.
            fwFile.BlockSize = blockSize;

            ushort numPackets = fwFile.BlockCount;
            // One slot more than the block count, for the closing packet with block number 0xFFFF.
            DeviceParameterDescription[] deviceParameters = new DeviceParameterDescription[numPackets + 1];
            for (ushort i = 0; i < numPackets; ++i)
            {
                // create comm context which contains the block number
                IDictionary context = CreateCommContextSystem(modbusAddress, comPort);
                context["Adm.FirmwareBlockNumber"] = new U16Value(i);

                byte[] block = fwFile.GetBlock(i);
                // Only the last block may be shorter than blockSize.
                DbC.Assert(typeof(FirmwareUpdateHelper), block.Length == blockSize || i == numPackets - 1, "Invalid firmware block size, expected " + blockSize + ", found " + block.Length);

	            context.Add("Adm.FirmwareData", new ByteArrayValue(block, false));

                DeviceParameterDescription parameter = new DeviceParameterDescription(PARAM_FIRMWARE_BLOCK, context, i);
                deviceParameters[ i ] = parameter;
            }

            //add last package with extra data

            IDictionary lastContext = CreateCommContextSystem(modbusAddress, comPort);
            // The closing packet carries no data and is marked by block number 0xFFFF. Its order
            // index numPackets places it right after the last data block.
            lastContext["Adm.FirmwareBlockNumber"] = new U16Value(BLOCK_INDEX_LAST);
            lastContext["MayFail"] = true;

            DeviceParameterValue lastParameter = new DeviceParameterValue(PARAM_FIRMWARE_BLOCK, lastContext, numPackets, new ByteArrayValue(new byte[0], false));
            deviceParameters[ numPackets ] = lastParameter;

            return deviceParameters;
        }

        public static DeviceParameterDescription[] GetLeaveBootParameter(byte modbusAddress, string comPort)
        {
            IDictionary context = CreateCommContextSystem(modbusAddress, comPort);
            // 0xFFFE marks the leave-boot command, sent with an empty data block.
            context["Adm.FirmwareBlockNumber"] = new U16Value(BLOCK_INDEX_LEAVEBOOT);
            context["MayFail"] = true;

            DeviceParameterValue lastParameter = new DeviceParameterValue(PARAM_FIRMWARE_BLOCK, context, BLOCK_INDEX_LEAVEBOOT, new ByteArrayValue(new byte[0], false));
            DeviceParameterDescription[] deviceParameters = new DeviceParameterDescription[1];
            deviceParameters[0] = lastParameter;

            return deviceParameters;
        }

        public static DeviceParameterDescription[] GetLastFirmwarePacketParameter(byte modbusAddress, string comPort)
        {
            IDictionary context = CreateCommContextSystem(modbusAddress, comPort);
            context["Adm.FirmwareBlockNumber"] = new U16Value(BLOCK_INDEX_LAST);
            context["MayFail"] = true;

            DeviceParameterDescription lastParameter = new DeviceParameterDescription(PARAM_FIRMWARE_BLOCK, context, BLOCK_INDEX_LAST);
            DeviceParameterDescription[] deviceParameters = new DeviceParameterDescription[1];
            deviceParameters[0] = lastParameter;

            return deviceParameters;
        }

        public static DeviceParameterValue[] GetResetParameter(byte modbusAddress, string comPort)
        {
            IDictionary context = CreateCommContextSystem(modbusAddress, comPort);
            context["MayFail"] = true;

            // Writes the value 2 to C_RESET_CMD.
            DeviceParameterValue resetParameter = new DeviceParameterValue(PARAM_RESET_CMD, context, 0, new U16Value(PARAM_RESET_CMD_VALUE));
            DeviceParameterValue[] deviceParameters = new DeviceParameterValue[1];
            deviceParameters[0] = resetParameter;

            return deviceParameters;
        }

        /// <summary>
        /// Addresses the system area of the device at modbusAddress on comPort. A new dictionary is
        /// created on every call.
        /// </summary>
        public static IDictionary CreateCommContextSystem(byte modbusAddress, string comPort)
        {
            IDictionary context = new ContextDictionary();
            context["Adm.ModbusAddress"] = new U8Value(modbusAddress);
            context["AlvatecPort.ComPort"] = new StringValue(comPort);
            context["Area"] = "System";
            return context;
        }

        /// <summary>
        /// True, if the device is an ADM bootloader according to the SW_REVISION parameter (which is "BOOT").
        /// </summary>
        public static bool IsAdmNewBootLoader(DeviceIdentificationInfo deviceIdent)
        {
            // FDH-Fix (FDH-1 reacts to ADM-Identification)
            if (deviceIdent.ProductCode == "FDH-1")
            {
                // FDH-1 is never taken for an ADM bootloader, even when it reports "BOOT".
                return false;
            }
            else
            {
                // Only an exact "BOOT" revision counts here.
                if(deviceIdent.SwRevision == BOOT_DEVICE_TYPE_NEW)
                    return true;
            }

            return false;
        }

        public static bool IsFdh1BootLoader(DeviceIdentificationInfo deviceIdent)
        {
            // For FDH-1 a revision containing "BOOT" anywhere, or the IsBootloader flag, is
            // enough.
            if (deviceIdent.ProductCode == "FDH-1" && (deviceIdent.SwRevision.Contains(BOOT_DEVICE_TYPE_NEW) || deviceIdent.IsBootloader))
            {
                return true;
            }

            return false;
        }

        public static bool IsAdmTimeout(CoDIAException readDeviceIdentificationResponse)
        {
            // Only an AlvatecCommunicationException with error 256 and exception code 1460 matches.
            // Any other type, including null, gives false.
            AlvatecCommunicationException alvatecException = readDeviceIdentificationResponse as AlvatecCommunicationException;

            // ADMTimeOut
            if (alvatecException != null && (alvatecException.ErrorCode == (ushort)AlleLix.AlvatecErrorCode.Device && alvatecException.ExceptionCode == (uint)AlleLix.AlvatecExceptionCode.System_ErrorTimeout))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True, if the exception was raised by an old ADM (timeout or unknown parameter).
        /// </summary>
        public static bool IsExceptionFromOldAdm(CoDIAException readDeviceIdentificationResponse)
        {
            // ADM-Unknown-Parameter, ADMTimeout
            if (IsAdmTimeout(readDeviceIdentificationResponse))
            {
                return true;
            }

            // Error 134 with exception code 4 is the second pattern taken as coming from an old
            // ADM.
            AlvatecCommunicationException alvatecException = readDeviceIdentificationResponse as AlvatecCommunicationException;

            // ADM-Unknown-Parameter
            if (alvatecException != null && (alvatecException.ErrorCode == 134 && alvatecException.ExceptionCode == 4))
            {
                return true;
            }

            return false;
        }
    }
}
