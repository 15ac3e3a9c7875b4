using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Runtime.Serialization;

using PrireLin.Tools.FirmwareFileFramework;
using PrireLin.Tools.FirmwareFileFramework.Asn1;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;

namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
    #region Exceptions

    /// <summary>
    /// exception class <see cref="CannotOpenFileException"/>.
    /// </summary>
    [Serializable]
    public class CannotOpenFileException : FirmwareFileException
    {
        // constructors:

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public CannotOpenFileException()
            : base("Cannot open file.")
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public CannotOpenFileException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public CannotOpenFileException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// standard ctor (serialization ...)
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        protected CannotOpenFileException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }

    /// <summary>
    /// exception class <see cref="WrongFileSizeException"/>.
    /// </summary>
    [Serializable]
    public class WrongFileSizeException : FirmwareFileException
    {
        // constructors:

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public WrongFileSizeException()
            : base("Invalid firmware file (wrong file size)")
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public WrongFileSizeException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public WrongFileSizeException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// standard ctor (serialization ...)
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        protected WrongFileSizeException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }

    /// <summary>
    /// exception class <see cref="FirmwareFileLengthMismatchException"/>.
    /// </summary>
    [Serializable]
    public class FirmwareFileLengthMismatchException : InvalidFirmwareFileException
    {
        // constructors:

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareFileLengthMismatchException()
            : base("Invalid firmware file (internal length error).")
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareFileLengthMismatchException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public FirmwareFileLengthMismatchException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// standard ctor (serialization ...)
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        protected FirmwareFileLengthMismatchException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }

    /// <summary>
    /// exception class <see cref="FirmwareFileCrcErrorException"/>.
    /// </summary>
    [Serializable]
    public class FirmwareFileCrcErrorException : FirmwareFileException
    {
        // constructors:

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareFileCrcErrorException()
            : base("Invalid firmware file (internal CRC error).")
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareFileCrcErrorException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public FirmwareFileCrcErrorException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// standard ctor (serialization ...)
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        protected FirmwareFileCrcErrorException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }

    /// <summary>
    /// exception class <see cref="InvalidFirmwareFileException"/>.
    /// </summary>
    [Serializable]
    public class InvalidFirmwareFileException : FirmwareFileException
    {
        // constructors:

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public InvalidFirmwareFileException()
            : base("Invalid firmware file.")
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public InvalidFirmwareFileException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public InvalidFirmwareFileException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// standard ctor (serialization ...)
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        protected InvalidFirmwareFileException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }

    /// <summary>
    /// exception class <see cref="FirmwareUpdateCanceledException"/>.
    /// </summary>
    [Serializable]
    public class FirmwareUpdateCanceledException : FirmwareDownloadException
    {
        // constructors:

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareUpdateCanceledException()
            : base("Firmware update canceled.")
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareUpdateCanceledException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public FirmwareUpdateCanceledException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// standard ctor (serialization ...)
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        protected FirmwareUpdateCanceledException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }

    /// <summary>
    /// exception class <see cref="FirmwareNotCompatibleWithDeviceException"/>.
    /// </summary>
    [Serializable]
    public class FirmwareNotCompatibleWithDeviceException : FirmwareDownloadException
    {
        // constructors:

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareNotCompatibleWithDeviceException()
            : base("Firmware file is not compatible to detected device.")
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        public FirmwareNotCompatibleWithDeviceException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// standard ctor calling base ctor.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="inner"></param>
        public FirmwareNotCompatibleWithDeviceException(string msg, Exception inner)
            : base(msg, inner)
        {
        }

        /// <summary>
        /// standard ctor (serialization ...)
        /// </summary>
        /// <param name="si"></param>
        /// <param name="sc"></param>
        protected FirmwareNotCompatibleWithDeviceException(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
        }
    }

    #endregion

    /// <summary>
    /// a container for a firmware file
    /// </summary>
    public class MultiFirmwareFile
    {
        /// <summary>
        /// list with different firmware files (multilanguage)
        /// </summary>
        public List<CultureSpecificFirmwareFile> FirmwareFiles { get; private set; }

        /// <summary>
        /// name of the firmware file for GUI info
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// firmware file type from meta data
        /// </summary>
        public string FileType
        {
            get
            {
                // All metadata properties read only the first inner file. CheckFiles requires the
                // others to agree on these fields.
                AdmFirmwareFile f = GetSafeAdmFirmwareFile();

                return (f == null) ? string.Empty : f.FileType;
            }
        }

        /// <summary>
        /// device type from meta data
        /// </summary>
        public string DeviceType
        {
            get
            {
                AdmFirmwareFile f = GetSafeAdmFirmwareFile();

                return (f == null) ? string.Empty : f.DeviceType;
            }
        }

        /// <summary>
        /// firmware revision from meta data
        /// </summary>
        public string FirmwareRevision
        {
            get
            {
                AdmFirmwareFile f = GetSafeAdmFirmwareFile();

                return (f == null) ? string.Empty : f.FirmwareRevision;
            }
        }

        /// <summary>
        /// protocol revision from meta data
        /// </summary>
        public string ProtocolRevision
        {
            get
            {
                AdmFirmwareFile f = GetSafeAdmFirmwareFile();

                return (f == null) ? string.Empty : f.ProtocolRevision;
            }
        }

        /// <summary>
        /// true if chunk data is valid
        /// </summary>
        public bool IsDataValid
        {
            get
            {
                AdmFirmwareFile f = GetSafeAdmFirmwareFile();

                // With no inner file this gives false rather than throwing.
                return (f != null) && f.IsDataValid;
            }
        }

        /// <summary>
        /// internal def ctor
        /// </summary>
        public MultiFirmwareFile()
        {
            this.Filename = "";
            FirmwareFiles = new List<CultureSpecificFirmwareFile>();
        }

        /// <summary>
        /// internal ctor for in memory creation of zip file
        /// </summary>
        /// <param name="filePath"></param>
        internal MultiFirmwareFile(string filePath)
        {
            // A null path becomes "" so that later string use is always possible.
            this.Filename = filePath ?? "";
            FirmwareFiles = new List<CultureSpecificFirmwareFile>();
        }

        /// <summary>
        /// ctor from data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filePath"></param>
        internal MultiFirmwareFile(byte[] data, string filePath)
            : this(filePath)
        {
            MemoryStream ms = new MemoryStream(data);
            Firmware firmware;
            try
            {
                // The stream is closed in finally even if parsing throws. The Firmware object is
                // used only after that, so its Chunks must not depend on the open stream.
                firmware = new Firmware(ms, null);
            }
            finally
            {
                ms.Close();
            }

            foreach (FirmwareChunk chk in firmware.Chunks)
            {
                // Only chunks of type 256 hold per-language firmware files. All other chunk types
                // are ignored here.
                if (chk.Type == 256)
                {
                    GenericChunk genericChunk = chk as GenericChunk;
                    if (genericChunk == null) throw new InvalidFirmwareFileException("MultiFirmwareFile: Invalid firmware chunk type!");
                    if (genericChunk.MetaData == null) throw new InvalidFirmwareFileException("MultiFirmwareFile: Meta Data is missing!");

                    // Metadata key 65536 must hold a UTF-8 string. Its value is passed as the
                    // culture description of this inner file.
                    Asn1Utf8String cc = genericChunk.MetaData.GetItemValueByKey((UInt64)65536) as Asn1Utf8String;
                    if (cc == null) throw new InvalidFirmwareFileException("MultiFirmwareFile: Meta Data invalid!");

                    FirmwareFiles.Add(new CultureSpecificFirmwareFile(Filename, cc.Value, genericChunk.Data));
                }
            }
            // A packed file that holds no type-256 chunk fails here with "No inner files" instead
            // of yielding an empty container.
            CoDIAException ex = CheckFiles();
            if (!ex.IsSuccess()) throw ex;

        }

        /// <summary>
        /// singleton container unpacked from an old style firmware file
        /// </summary>
        /// <param name="file"></param>
        internal MultiFirmwareFile(AdmFirmwareFile file)
        {
            // This ctor leaves Filename null, unlike the path ctors, so FirmwareFiles[0] gets null
            // as its culture list.
            FirmwareFiles = new List<CultureSpecificFirmwareFile>(1);
            FirmwareFiles.Add(new CultureSpecificFirmwareFile((CultureInfo[])null, file));
            CoDIAException ex = CheckFiles();
            if (!ex.IsSuccess()) throw ex;
        }

        /// <summary>
        /// get first firmware file for meta data queries
        /// </summary>
        /// <returns>may be null!</returns>
        private AdmFirmwareFile GetSafeAdmFirmwareFile()
        {
            // Each guard allows the metadata properties to return defaults instead of throwing on
            // an empty container.
            if (FirmwareFiles != null && FirmwareFiles.Count > 0 && FirmwareFiles[0] != null)
            {
                AdmFirmwareFile f = FirmwareFiles[0].GetFirmwareFile();

                return f;
            }

            return null;
        }

        /// <summary>
        /// get list of languages for every firmware file
        /// </summary>
        /// <returns></returns>
        public CultureInfo[][] GetSupportedLanguages()
        {
            List<CultureInfo[]> result = new List<CultureInfo[]>();

            if (FirmwareFiles != null)
            {
                // There is one entry per inner file, in FirmwareFiles order, so index i matches
                // FirmwareFiles[i].
                foreach (CultureSpecificFirmwareFile file in FirmwareFiles)
                    result.Add(file.GetCultureInfos());
            }

            return result.ToArray();
        }

        /// <summary>
        /// loop through all inner files to check internal consistency of meta data...
        /// </summary>
        /// <returns></returns>
        private CoDIAException CheckFiles()
        {
            // An empty container is returned as an error, not thrown. The callers decide whether
            // to throw.
            if (FirmwareFiles == null || FirmwareFiles.Count == 0)
                return new InvalidFirmwareFileException("No inner files");

            CoDIAException ex = CoDIAException.Success;

            // One file has nothing to compare against. The loop also visits index 0, which
            // trivially matches itself.
            if (FirmwareFiles.Count > 1)
            {
                CultureSpecificFirmwareFile cf = FirmwareFiles[0];
                AdmFirmwareFile f = cf.GetFirmwareFile();

                // The first mismatch wins: fields are checked in the order DeviceType, FileType,
                // FirmwareRevision, ProtocolRevision, and the loop stops at the first differing
                // file.
                foreach (CultureSpecificFirmwareFile cfn in FirmwareFiles)
                {
                    AdmFirmwareFile fn = cfn.GetFirmwareFile();
                    if (fn.DeviceType != f.DeviceType)
                    {
                        string s = @"DeviceType mismatch: first: """ + f.DeviceType + @"""; current: """ + fn.DeviceType + @""" (" + fn.Filename + @").";
                        Log.Warn(this, s);
                        ex = new InvalidFirmwareFileException(s);
                        break;
                    }
                    else if (fn.FileType != f.FileType)
                    {
                        string s = @"FileType mismatch: first: """ + f.FileType + @"""; current: """ + fn.FileType + @""" (" + fn.Filename + @").";
                        Log.Warn(this, s);
                        ex = new InvalidFirmwareFileException(s);
                        break;
                    }
                    else if (fn.FirmwareRevision != f.FirmwareRevision)
                    {
                        string s = @"FirmwareRevision mismatch: first: """ + f.FirmwareRevision + @"""; current: """ + fn.FirmwareRevision + @""" (" + fn.Filename + @").";
                        Log.Warn(this, s);
                        ex = new InvalidFirmwareFileException(s);
                        break;
                    }
                    else if (fn.ProtocolRevision != f.ProtocolRevision)
                    {
                        string s = @"ProtocolRevision mismatch: first: """ + f.ProtocolRevision + @"""; current: """ + fn.ProtocolRevision + @""" (" + fn.Filename + @").";
                        Log.Warn(this, s);
                        ex = new InvalidFirmwareFileException(s);
                        break;
                    }
                }
            }

            // This is CoDIAException.Success when all inner files agree, so callers must test
            // IsSuccess rather than null.
            return ex;
        }
    }
}
