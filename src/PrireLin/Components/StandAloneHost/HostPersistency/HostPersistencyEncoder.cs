/*
 * Converts between a raw byte array and its stored form. Encode wraps the bytes in a
 * HostPersistencyContainer, which writes version, format and a zlib-compressed block into a new
 * MemoryStream, and then copies that stream out. Decode reads the same layout back from a
 * read-only stream over the input. Decode reports failure through its return value and
 * HasLoadingErrors instead of throwing, while Encode logs the failure and rethrows.
 */
using System;
using System.IO;
using BrinoLin.Infrastructure.DesignByContract;


namespace PrireLin.Components.StandAloneHost.HostPersistency
{
	/// <summary>
	/// Helper class to encode and decode host application persistency data
	/// </summary>
	internal class HostPersistencyEncoder
	{
		private readonly byte[] _Data;
		private bool _HasLoadingErrors;

		public HostPersistencyEncoder (byte[] data)
		{
			DbC.RequireParameterNotNull (this, data);
			_HasLoadingErrors = false;
			_Data = data;
		}

		public bool Decode (out byte[] data, out int encodingVersion, out int encodingFormat)
		{
			bool hasBeenSuccessfullyEncoded = false;
			// These defaults are what the caller receives when Load throws, because the out values
			// are assigned only after Load succeeds.
			data = new byte [0];
			encodingVersion = 0;
			encodingFormat = 0;
			MemoryStream encodedDataStream = new MemoryStream (_Data, false);
			HostPersistencyContainer decodedDataContainer = new HostPersistencyContainer (encodedDataStream);
			try 
			{
				decodedDataContainer.Load ();
				data = decodedDataContainer.PersistentDataContainer.Data;
				encodingVersion = decodedDataContainer.EncodingVersion;
				encodingFormat = decodedDataContainer.EncodingFormat;
				hasBeenSuccessfullyEncoded = true;
			}
			catch (Exception exc)
			{
				BrinoLin.Infrastructure.Logging.Log.Error (this, "Error during persistent data loading", exc);
			}
			encodedDataStream.Close();
			// HasLoadingErrors reflects only the most recent Decode call; Encode leaves it
			// unchanged.
			_HasLoadingErrors = !hasBeenSuccessfullyEncoded;
			return hasBeenSuccessfullyEncoded;
		}

		public void Encode (out byte[] data, int encodingVersion, int encodingFormat)
		{
			MemoryStream decodedDataStream = new MemoryStream ();
			HostPersistencyContainer decodedDataContainer = new HostPersistencyContainer (decodedDataStream, encodingVersion, encodingFormat);
			try
			{
				decodedDataContainer.PersistentDataContainer.Data = _Data;
				decodedDataContainer.Save ();
				// Rewind before copying, because Save leaves the position at the end of the
				// written data.
				decodedDataStream.Position = 0;
				data = new byte [decodedDataStream.Length];
				decodedDataStream.Read (data, 0, (int)decodedDataStream.Length);
			}
			catch (Exception exc)
			{
				BrinoLin.Infrastructure.Logging.Log.Error (this, "Error during persistent data loading", exc);
				PrireLin.Infrastructure.Exceptions.ExceptionHelper.PreserveFullStackTrace (exc);
				throw;
			}
			decodedDataStream.Close();
		}

		public bool HasLoadingErrors
		{
			get
			{
				return _HasLoadingErrors;
			}
		}
	}
}
