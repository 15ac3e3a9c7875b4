using System;
using System.IO;
using System.Xml.Serialization;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// Result of an FDH-1 failure margin test, stored as XML in the project's documents. It keeps the
	/// snapshot taken with the test as serialized snapshot XML.
	/// </summary>
	[Serializable]
	public class Fdh1FailureMarginReport
	{
		/// <summary>
		/// The snapshot (serialized DMA logging report) the failure margin report is shown with.
		/// </summary>
		public string Snapshot;

		/// <summary>
		/// What the test varied: jitter alone, or noise and jitter.
		/// </summary>
		public enum EFailureMarginMode
		{
			Jitter,
			NoiseAndJitter
		}

		/// <summary>
		/// The rating of a margin, from none to the worst (see GetWorse).
		/// </summary>
		public enum EFailureMarginResult
		{
			NoValue,
			Good,
			Warning
		}

		/// <summary>
		/// The margins one field device passed.
		/// </summary>
		[Serializable]
		public class Device
		{
			public byte Address;
			public double MaxJitterPass;
			public ushort MinSignalPass;
			public ushort MaxNoisePass31_25;
			public ushort MaxNoisePass125;
			public EFailureMarginResult MaxJitterPassResult;
			public EFailureMarginResult MinSignalPassResult;
			public EFailureMarginResult MaxNoisePass31_25Result;
			public EFailureMarginResult MaxNoisePass125Result;
			public EFailureMarginResult Result;
		}

		public EFailureMarginMode Mode;
		public EFailureMarginResult Result;
		public double JitterGoodDelta;
		public double JitterExcellentDelta;
		public ushort SignalGoodDelta;
		public ushort SignalExcellentDelta;
		public ushort Noise31_25GoodLimit;
		public ushort Noise31_25ExcellentLimit;
		public ushort Noise125GoodLimit;
		public ushort Noise125ExcellentLimit;
		public double SnapshotMaxJitter;
		public ushort SnapshotMinSignal;
		public double MaxJitterPassLowLimit;
		public double MaxJitterPassGoodLimit;
		public ushort MinSignalPassLowLimit;
		public ushort MinSignalPassGoodLimit;
		public Device[] Devices = new Device[0];

		/// <summary>
		/// The worse of two ratings.
		/// </summary>
		public static EFailureMarginResult GetWorse(EFailureMarginResult a, EFailureMarginResult b)
		{
			return a > b ? a : b;
		}

		public static string Serialize(Fdh1FailureMarginReport report)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Fdh1FailureMarginReport));
			using (StringWriter writer = new StringWriter())
			{
				serializer.Serialize(writer, report);
				return writer.ToString();
			}
		}

		public static Fdh1FailureMarginReport Deserialize(string serializedReport)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Fdh1FailureMarginReport));
			using (StringReader reader = new StringReader(serializedReport))
			{
				return (Fdh1FailureMarginReport)serializer.Deserialize(reader);
			}
		}
	}
}
