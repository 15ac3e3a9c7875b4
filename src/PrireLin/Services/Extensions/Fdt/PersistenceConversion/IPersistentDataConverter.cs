using System;
using System.IO;

namespace PrireLin.Services.Extensions.Fdt.PersistenceConversion
{
	/// <summary>
	/// Converts the data that an older DTM of the same ProgId saved in a frame project into the
	/// persistent data of the device application that the DTM now hosts.
	/// </summary>
	public interface IPersistentDataConverter
	{
		/// <summary>
		/// Reads the old data from the stream.
		/// </summary>
		/// <param name="stream">The data the frame loaded for the DTM.</param>
		/// <param name="deviceApplicationName">The device application the converted data is for.</param>
		/// <param name="persistStream">The converted persistent data.</param>
		/// <returns>null on success, else the error that stopped the conversion.</returns>
		Exception ConvertPersistData(Stream stream, out string deviceApplicationName, out byte[] persistStream);

		/// <summary>
		/// Reads the old data from the frame's property bag.
		/// </summary>
		Exception ConvertPersistData(Jigfdt.COMInterop.UCOMIPropertyBag stream, out string deviceApplicationName, out byte[] persistStream);
	}
}
