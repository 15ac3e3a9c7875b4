/*
 * Frames a stored payload as two Int32 values, an encoding version and an encoding format,
 * followed by the block written by PersistentDataContainer. Both objects work on one shared
 * MemoryStream. The container reads or writes its two integers first and then passes the current
 * stream position on to the inner container. Failures inside the inner container are reported
 * through DbC.Fail with the original exception attached.
 */
using System;
using System.IO;
using BrinoLin.Infrastructure.DesignByContract;


namespace PrireLin.Components.StandAloneHost.HostPersistency
{
	/// <summary>
	/// Helper class to store persistent information about host application.
	/// </summary>
	internal class HostPersistencyContainer : PersistencyStream
	{
		private int _EncodingVersion;
		private int _EncodingFormat;
		private PersistentDataContainer _PersistentDataContainer;

		/// <summary>
		/// Used for decoding: version and format stay zero until Load reads them from the stream.
		/// </summary>
		public HostPersistencyContainer (MemoryStream stream) : base (stream)
		{
			_PersistentDataContainer = new PersistentDataContainer (stream);
		}
		public HostPersistencyContainer (MemoryStream stream, int encodingVersion, int encodingFormat) : base (stream)
		{
			_EncodingVersion = encodingVersion;
			_EncodingFormat = encodingFormat;
			_PersistentDataContainer = new PersistentDataContainer (stream);
		}

		public int EncodingVersion
		{
			get
			{
				return _EncodingVersion;
			}
		}

		public int EncodingFormat
		{
			get
			{
				return _EncodingFormat;
			}
		}

		public PersistentDataContainer PersistentDataContainer
		{
			get
			{
				return _PersistentDataContainer;
			}
		}

		public override void Load ()
		{
			// These reads must follow the order Save writes in, because the inner header starts
			// directly after the second integer.
			_EncodingVersion = ReadInt32 ();
			_EncodingFormat = ReadInt32 ();
			try
			{
				_PersistentDataContainer.Load ();
			}
			catch (Exception exc)
			{
				DbC.Fail (this, "Cannot load embedded persistent data", exc);
			}
		}

		public override void Save ()
		{
			WriteInt32 (_EncodingVersion);
			WriteInt32 (_EncodingFormat);
			try
			{
				_PersistentDataContainer.Save ();
			}
			catch (Exception exc)
			{
				DbC.Fail (this, "Cannot save embedded persistent data", exc);
			}
		}
	}
}
