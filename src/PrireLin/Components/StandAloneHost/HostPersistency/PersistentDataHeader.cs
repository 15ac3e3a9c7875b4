/*
 * Reads and writes a fixed header of three 32-bit integers through the PersistencyStream base.
 * Load and Save use the same order (raw size, compressed size, compression type), so a saved
 * header loads back field for field.
 */
using System.IO;

namespace PrireLin.Components.StandAloneHost.HostPersistency
{
	internal enum CompressionType
    {
		NoCompression,
		DefaultZIP
    }

	// PersistentDataHeader contains the size of the rawdata (uncompressed), the size of the 
	// compressed data and the type of the compression.

	internal class PersistentDataHeader : PersistencyStream
	{
		int _CompressedDataSize = 0;
		int _RawDataSize = 0;
		/// <summary>
		/// Stored as an int rather than the enum; it defaults to NoCompression, so a header saved
		/// without setting a type records 0.
		/// </summary>
		int _CompressionType = (int)PrireLin.Components.StandAloneHost.HostPersistency.CompressionType.NoCompression;

		public PersistentDataHeader( MemoryStream stream ) : base( stream )
		{
		}

		public override void Load()
		{
			_RawDataSize = ReadInt32();
			_CompressedDataSize = ReadInt32();
			_CompressionType = ReadInt32();
		}

		public override void Save()
		{
			WriteInt32( _RawDataSize );
			WriteInt32( _CompressedDataSize );
			WriteInt32( _CompressionType );
		}

		/// <summary>
		/// Write-only, so the raw size read by Load is not exposed by any getter here.
		/// </summary>
		public int RawDataSize
		{
			set { _RawDataSize = value; }
		}

		public int CompressedDataSize
		{
			get { return _CompressedDataSize; }
			set { _CompressedDataSize = value; }
		}

		public int CompressionType
		{
			get { return _CompressionType; }
			set { _CompressionType = value; }
        }
	}
}
