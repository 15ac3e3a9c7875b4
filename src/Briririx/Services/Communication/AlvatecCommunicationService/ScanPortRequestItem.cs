using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Scans the given ports for devices (ScanPort); with ReadTags the tags of the devices found are read as well.
	/// </summary>
	[Serializable()]
	public class ScanPortRequestItem : AlvatecRequestBase
	{
		public readonly ScanPortSettings[] Settings;
		public readonly bool ReadTags;

		public ScanPortRequestItem(ScanPortSettings[] settings, bool readTags)
		{
			Settings = settings;
			ReadTags = readTags;
		}
	}
}
