/*
 * Stores a byte payload after a PersistentDataHeader on the shared stream, compressing it with
 * zlib on Save and decompressing it on Load. Save records the compression type, raw size and
 * compressed size in the header, writes the header, then writes the compressed bytes. Load reads
 * the header, reads exactly CompressedDataSize bytes and restores _Data according to the stored
 * compression type. Any failure during Load is wrapped in a HostException.
 */
using System;
using System.IO;
using ComponentAce.Compression.Libs.zlib;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Components.StandAloneHost.HostPersistency
{
	/// <summary>
	/// Helper class to store and restore persistency data and header
	/// </summary>
	internal class PersistentDataContainer : PersistencyStream
	{
		private byte [] _Data;
		private readonly PersistentDataHeader _PersistentDataHeader;

		public PersistentDataContainer (MemoryStream stream) : base (stream)
		{
			_PersistentDataHeader = new PersistentDataHeader (stream);
			_Data = new byte [] {};
		}

		public override void Load ()
		{
			try
			{
				_PersistentDataHeader.Load ();
				// The header's compressed size tells how many payload bytes follow it on the
				// stream.
				_Data = ReadArray (_PersistentDataHeader.CompressedDataSize);
				CompressionType compressionType = CompressionType.NoCompression;
				try
				{
					// An enum cast accepts any int, so stored values that are not recognised are
					// reported by the default branch of DecompressData.
					compressionType = (CompressionType) _PersistentDataHeader.CompressionType;
				}
				catch (Exception exc)
				{
					DbC.Fail (this, "Unknown compression type found. It is not supported.", exc);
				}
				DecompressData (compressionType);
				
			}
			catch (Exception exc)
			{
				throw new HostException ("Cannot load embedded persistent data header", exc);
			}
		}

		public override void Save ()
		{
			_PersistentDataHeader.CompressionType = Convert.ToInt32 ((int)(CompressionType.DefaultZIP));
			_PersistentDataHeader.RawDataSize = _Data.Length;
			try
			{
				CompressData (CompressionType.DefaultZIP);
				// Taken after compression because _Data now holds the compressed bytes;
				// RawDataSize was recorded before that.
				_PersistentDataHeader.CompressedDataSize = _Data.Length;
				_PersistentDataHeader.Save ();
			}
			catch (Exception exc)
			{
				DbC.Fail (this, "Cannot save embedded persistent data header", exc);
			}
			// The payload follows the header directly, which is the layout Load expects.
			WriteArray (_Data);
		}

		/// <summary>
		/// Both directions use ZOutputStream. Given a compression level it deflates the bytes
		/// written to it, and without one it inflates them. finish flushes the remaining output
		/// before the result is copied back into _Data.
		/// </summary>
		private void compressDecompressDefauZIPData (bool compress)
		{
			MemoryStream memStream = new MemoryStream ();
			ZOutputStream ozStream;
			if (compress)
				ozStream = new ZOutputStream (memStream, zlibConst.Z_DEFAULT_COMPRESSION);
			else
				ozStream = new ZOutputStream (memStream);
			
			ozStream.Write (_Data, 0, _Data.Length);
			ozStream.finish ();
			memStream.Flush ();
			memStream.Position = 0;
			_Data = new byte [memStream.Length];
			memStream.Read (_Data, 0, (int)memStream.Length);
			ozStream.Close ();
			memStream.Close ();
		}

		private void CompressData (CompressionType compressionType)
		{
			CompressionType type = compressionType;
			switch (type)
			{
				case CompressionType.DefaultZIP :
					compressDecompressDefauZIPData (true);
					return;
				
				default :
					DbC.Fail (this, "Unknown data compression Format. It is not supported");
					return;
			}
		}

		private void DecompressData (CompressionType compressionType)
		{
			switch (compressionType)
			{
				case CompressionType.DefaultZIP:
					compressDecompressDefauZIPData (false);
					break;
				case CompressionType.NoCompression:
					break;
				default :
					DbC.Fail (this, "Unknown data compression Format. It is not supported");
					break;
			}
		}

		public byte [] Data
		{
			get
			{
				return _Data;
			}
			set
			{
				_Data = value;
			}
		}
	}
}
