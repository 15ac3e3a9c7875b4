using System.IO;

namespace AlleLix
{
	/// <summary>
	/// This class contains a factory method. This method returns a
	/// BinaryReader that reads little endian values that have been
	/// stored using big endian.
	/// </summary>
	public class BigEndianBinaryReaderFactory
	{
		/// <summary>
		/// The returned reader swaps byte order for integers, but throws NotSupportedException for
		/// float, double and decimal on little-endian hosts.
		/// </summary>
		public static BinaryReader CreateBigEndianBinaryReader(Stream stream)
		{
			return new EndianBinaryReader(stream, Endianness.BigEndian);
		}
	} // class BigEndianBinaryReaderFactory
}
