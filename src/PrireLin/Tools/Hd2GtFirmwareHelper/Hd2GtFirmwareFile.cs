using System;
using System.IO;
using System.Text;

namespace PrireLin.Tools.Hd2GtFirmwareHelper
{
	/// <summary>
	/// Reads a diagnostic gateway (HD2-GT) firmware file. The file is a 256-byte header followed
	/// by the image, laid out like the other firmware images of the suite: NUL-padded ASCII
	/// signature (32 bytes at 0), version (20 bytes at 0x20), software number (12 bytes at 0x36),
	/// CRC-16 of the first 248 header bytes (little-endian at 248) and image length
	/// (little-endian at 250). The whole file is what the gateway is sent.
	/// </summary>
	public class Hd2GtFirmwareFile
	{
		private const int HeaderLength = 256;
		private const int CrcOffset = 248;
		private const int SizeOffset = 250;
		private const string SignaturePrefix = "HD2-GT ";

		/// <param name="filename">Firmware file.</param>
		/// <param name="checkCrc">Whether the header CRC is checked; IsCrcOK stays true when not.</param>
		public Hd2GtFirmwareFile(string filename, bool checkCrc)
		{
			this.FileType = Hd2GtFileType.Err_noFile;
			this.IsCrcOK = false;
			this.SoftwareNumber = string.Empty;
			this.Version = string.Empty;

			try
			{
				this.FileContent = File.ReadAllBytes(filename);
			}
			catch (Exception)
			{
				return;
			}

			this.FileType = Hd2GtFileType.unknown;
			byte[] data = this.FileContent;
			if (data.Length <= HeaderLength || BitConverter.ToUInt32(data, SizeOffset) != data.Length - HeaderLength)
			{
				return;
			}
			string signature = Encoding.ASCII.GetString(data, 0, 32).TrimEnd('\0');
			if (signature == SignaturePrefix + "APPLICATION")
			{
				this.FileType = Hd2GtFileType.Application;
			}
			else if (signature == SignaturePrefix + "FIRMWARE")
			{
				this.FileType = Hd2GtFileType.Firmware;
			}
			else
			{
				return;
			}

			this.IsCrcOK = !checkCrc || Crc16(data, CrcOffset) == BitConverter.ToUInt16(data, CrcOffset);
			this.Version = Encoding.ASCII.GetString(data, 0x20, 0x14).TrimEnd('\0');
			this.SoftwareNumber = Encoding.ASCII.GetString(data, 0x36, 0x0c).TrimEnd('\0');
		}

		public Hd2GtFileType FileType { get; private set; }

		public bool IsCrcOK { get; private set; }

		public string SoftwareNumber { get; private set; }

		public string Version { get; private set; }

		/// <summary>
		/// The whole file; null when it could not be read.
		/// </summary>
		public byte[] FileContent { get; private set; }

		/// <summary>
		/// CRC-16 (reflected polynomial 0x8408, start 0) over the first length bytes.
		/// </summary>
		private static ushort Crc16(byte[] data, int length)
		{
			ushort crc = 0;
			for (int i = 0; i < length; i++)
			{
				byte b = data[i];
				for (int n = 0; n < 8; n++)
				{
					crc = ((b ^ crc) & 1) != 0 ? (ushort)((crc >> 1) ^ 0x8408) : (ushort)(crc >> 1);
					b = (byte)(b >> 1);
				}
			}
			return crc;
		}
	}
}
