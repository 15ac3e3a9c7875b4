/*
 * Holds a firmware image together with its header strings and splits the data into fixed-size
 * blocks for transfer. BlockCount rounds the data length up to whole blocks, and GetBlock copies
 * out one block, where only the last may be shorter. The block size starts at 200 and is capped at
 * 248. Only code in the same assembly can create instances.
 */
using System.IO;
using BrinoLin.Infrastructure.DesignByContract;


namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
    public class AdmFirmwareFile
    {

        public const int DefaultBlockSize = 200;
        public const int MaxBlockSize = 248;

        private int _blockSize = DefaultBlockSize;


        public readonly string Filename = string.Empty;
        public readonly string FileType = string.Empty;
        public readonly string DeviceType = string.Empty;
        public readonly string FirmwareRevision = string.Empty;
        public readonly string ProtocolRevision = string.Empty;

        /// <summary>
        /// An empty array by default, so BlockCount and IsDataValid work on instances built without
        /// data.
        /// </summary>
        public readonly byte[] Data = new byte[0];

        internal AdmFirmwareFile()
        {}

        internal AdmFirmwareFile(string filename)
        {
            Filename = filename;
        }

        internal AdmFirmwareFile(string filename, string fileType, string deviceType, string firmwareRevision, string protocolRevision, byte[] fileData)
        {
            // Only this constructor expands the name to a full path; the one-argument constructor
            // keeps it as given.
            Filename = Path.GetFullPath(filename);
            FileType = fileType;
            DeviceType = deviceType;
            FirmwareRevision = firmwareRevision;
            ProtocolRevision = protocolRevision;
            Data = fileData;

            // These checks run with the default block size, because BlockSize cannot be set before
            // construction.
            DbC.Assert(this, BlockCount >= 0, "BlockCount must be positive or zero", null);
            DbC.Assert(this, BlockCount < 0xFFFD, "BlockCount must be < 0xFFFD", null);
        }
        
        public bool IsDataValid
        {
            get
            {
                return (Data != null && Data.Length > 0);
            }
        }

        public int BlockSize
        {
            get
            {
                return _blockSize;
            }
            set
            {
                DbC.Assert(this, _blockSize > 0 && _blockSize <= MaxBlockSize, "BlockSize must be positive and 248 max.", null);
                _blockSize = value;
            }
        }

        public ushort BlockCount
        {
            get
            {
                // Ceiling division: 450 bytes with block size 200 give (450 + 199) / 200 = 3
                // blocks, and empty data gives 0.
                int blockCount = ( Data.Length + (_blockSize - 1) ) / _blockSize;
                DbC.Assert(this, blockCount >= 0 && blockCount < 0xFFFD, "Invalid BlockCount: " + blockCount, null);
                DbC.Assert(this, blockCount * _blockSize >= Data.Length, "BlockCount is too low", null);
                DbC.Assert(this, blockCount * _blockSize < Data.Length + _blockSize, "BlockCount is too high", null);
                return (ushort)blockCount;
            }
        }

        public byte[] GetBlock(int index)
        {

            DbC.Assert(this, index < BlockCount, "invalid block index: " + index, null);

            int blockSize = _blockSize;

            // The last block takes the remainder; for 450 bytes, block 2 gets 450 - 2 * 200 = 50
            // bytes.
            if (index == BlockCount - 1)
            {
                blockSize = Data.Length - (index * blockSize);
            }

            DbC.Assert(this, blockSize >= 0, "blockSize must be positive or zero", null);
            DbC.Assert(this, blockSize <= MaxBlockSize, "blockSize must be <= 248", null);

            byte[] block = new byte[blockSize];
            for (int i = 0; i < blockSize; i++)
            {
                // Offsets use the full block size even for the last block, because that block
                // starts where the full blocks end.
                block[ i ] = Data[ index * _blockSize + i ];
            }

            return block;
        }
    }
}
