// Stand-in for the ADM's oscilloscope (part of the ADM stand-in, ModbusDevice.cs), in the registers
// 007's configuration gives (numbered there): C_OSZI_START in holding register 100 (segment in bits
// 0-1, run bit 2), the record settings in 101-106 (measurement: amplitude index in bits 0-1, record
// length index in bits 8-15; trigger events; trigger address, 0xFFFF all; trigger level, 0..255
// spanning the range; pretrigger in ms, 0xFFFF automatic; trigger timeout in s, 0 none), the
// recording's state and results in input registers 100-110 (D_OSZI_STATE, trigger result, trigger
// address, trigger position, byte count, the measurement setting recorded with, the trigger
// position and byte count in 32 bits, high word first, the measurement trigger result) and the
// recorded bytes answered to MEI type 199 (offset high, low, length, scaling; an extended request
// carries the offset in 4 more bytes, the filter flag and the additional data flag): the block's
// offset high and low and its length, then its bytes; the additional data (22 bytes) is the
// trigger's FF bus time (1/32 ms since 1972-01-01 UTC in the first 8 of 18 bytes, high byte
// first) and the internal master's state (enabled, primary mode, ADC correction factor: none, 0).
// The segment's bus is the stand-in's own: no field device answers, so the link master probes the
// node addresses 20-247 in turn, one every 2 ms since the server's start (a probe node telegram:
// preamble 0x55, start delimiter, frame control 0x82 (chosen here), the address, end delimiter,
// Manchester coded at 31.25 kbit/s, +-0.25 V). A run bit written arms a recording of 32768 samples
// (two bytes each, big-endian, 0..65535 spanning -range..+range, range half the amplitude's Vpp;
// a sample every (record length index + 1) us): it triggers at once without trigger events, on the
// first rise past the trigger level (input level), or at the end of a probe to the trigger address
// (probe node) or a slot time (256 us) later (missing probe response); other events never come on
// this bus. The state is triggering until then (trigger timeout: timeout), recording until the
// samples after the trigger are taken, then recorded; the pretrigger samples come before the
// trigger (half the samples when automatic). The run bit cleared stops it: state 0, no data. The
// 16-bit byte count is 0: the whole buffer (65536 bytes, the 32-bit count), more than it holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace AdmDevice
{
	internal static partial class ModbusDevice
	{
		private const ushort OsziStart = 100, OsziMeasurement = 101, OsziTriggerEvent = 102, OsziTriggerAddress = 103,
			OsziTriggerLevel = 104, OsziPretrigger = 105, OsziTimeout = 106, FieldbusType = 23;
		private const ushort OsziState = 100, OsziTriggerResult = 101, OsziResultAddress = 102, OsziTriggerPosition = 103,
			OsziByteCount = 104, OsziRecordedMeasurement = 105, OsziTriggerPosition32 = 106, OsziByteCount32 = 108, OsziMeasurementTriggerResult = 110;
		private const byte ReadOsziData = 199;
		private const ushort RunBit = 4, NoTriggerEvent = 0, ProbeNodeToAddress = 0x0002, MissingProbeResponse = 0x0020, InputLevel = 0x8000;
		private const int OsziSamples = 32768, TelegramSymbols = 40;
		private const double BitTime = 32, ProbeInterval = 2000, SlotTime = 256, SignalVolts = 0.25;
		private static readonly double[] AmplitudeVpp = { 0.625, 1.25, 2.29, 4.0 };
		private static readonly DateTime BusStart = DateTime.UtcNow;

		/// <summary>A recording of an ADM: its times in us since the bus's start.</summary>
		private sealed class OsziRecording
		{
			public double Started, Trigger = double.PositiveInfinity, FirstSample, SampleTime, Range, Timeout;
			public ushort Result, Address, Measurement;
			public int Pretrigger;
			public byte[] Data;
		}

		private static readonly Dictionary<string, OsziRecording> OsziRecordings = new Dictionary<string, OsziRecording>();

		private static double Now()
		{
			return (DateTime.UtcNow - BusStart).TotalMilliseconds * 1000;
		}

		/// <summary>The probed address of the telegram of the probe cycle.</summary>
		private static int ProbedAddress(long cycle)
		{
			return 20 + (int)(cycle % 228);
		}

		/// <summary>The bus signal at the time (us): the telegram of its probe cycle, then quiet.</summary>
		private static double BusSignal(double time)
		{
			if (time < 0)
				return 0;
			long cycle = (long)(time / ProbeInterval);
			double phase = time - cycle * ProbeInterval;
			int symbol = (int)(phase / BitTime);
			if (symbol >= TelegramSymbols)
				return 0;
			// '1'/'0' Manchester (high then low / low then high), '+'/'-' the delimiters' N+/N-
			string bits = "01010101" + "1+-10-+0" + "10000010" + Convert.ToString(ProbedAddress(cycle), 2).PadLeft(8, '0') + "1+-+-101";
			bool firstHalf = phase - symbol * BitTime < BitTime / 2;
			switch (bits[symbol])
			{
				case '+': return SignalVolts;
				case '-': return -SignalVolts;
				case '1': return firstHalf ? SignalVolts : -SignalVolts;
				default: return firstHalf ? -SignalVolts : SignalVolts;
			}
		}

		/// <summary>
		/// The first trigger at or after the start by the events set (infinity where none comes),
		/// with its result and address.
		/// </summary>
		private static void FindTrigger(OsziRecording r, ushort[] holding)
		{
			ushort events = holding[OsziTriggerEvent], address = holding[OsziTriggerAddress];
			if (events == NoTriggerEvent)
			{
				r.Trigger = r.Started;
				return;
			}
			if ((events & InputLevel) != 0)
			{
				double level = ((holding[OsziTriggerLevel] & 0xFF) / 255.0 * 2 - 1) * r.Range;
				for (double t = r.Started; t < r.Started + 2 * ProbeInterval && t < r.Trigger; t++)
				{
					if (BusSignal(t) > level && BusSignal(t - 1) <= level)
					{
						r.Trigger = t;
						r.Result = InputLevel;
					}
				}
			}
			if ((events & (ProbeNodeToAddress | MissingProbeResponse)) != 0 && holding[FieldbusType] == 0)
			{
				for (long cycle = (long)Math.Ceiling(r.Started / ProbeInterval); cycle < (long)(r.Started / ProbeInterval) + 230; cycle++)
				{
					if (address != 0xFFFF && address != ProbedAddress(cycle))
						continue;
					double end = cycle * ProbeInterval + TelegramSymbols * BitTime;
					ushort result = (events & ProbeNodeToAddress) != 0 ? ProbeNodeToAddress : MissingProbeResponse;
					if (result == MissingProbeResponse)
						end += SlotTime;
					if (end < r.Trigger)
					{
						r.Trigger = end;
						r.Result = result;
						r.Address = (ushort)ProbedAddress(cycle);
					}
					break;
				}
			}
		}

		/// <summary>
		/// A write of the ADM's holding registers: a run bit written arms a new recording with the
		/// settings as they are, a run bit cleared stops the recording.
		/// </summary>
		private static void OsziCommand(string key, int start, int count)
		{
			if (start > OsziStart || start + count <= OsziStart)
				return;
			ushort[] holding = Of(key + "H"), input = Of(key + "I");
			lock (OsziRecordings)
			{
				OsziRecordings.Remove(key);
				input[OsziState] = 0;
				if ((holding[OsziStart] & RunBit) == 0)
					return;
				ushort measurement = holding[OsziMeasurement];
				OsziRecording r = new OsziRecording
				{
					Started = Now(),
					Measurement = measurement,
					SampleTime = (measurement >> 8) + 1,
					Range = AmplitudeVpp[measurement & 3] / 2,
					Timeout = holding[OsziTimeout] == 0 ? double.PositiveInfinity : holding[OsziTimeout] * 1e6
				};
				FindTrigger(r, holding);
				r.Pretrigger = holding[OsziPretrigger] == 0xFFFF ? OsziSamples / 2 : (int)Math.Min(OsziSamples - 1, holding[OsziPretrigger] * 1000 / r.SampleTime);
				r.FirstSample = r.Trigger - r.Pretrigger * r.SampleTime;
				OsziRecordings[key] = r;
				input[OsziState] = 1;
			}
		}

		/// <summary>
		/// Puts the state of the ADM's recording as it is now into its input registers, and its
		/// results and samples once recorded.
		/// </summary>
		private static void OsziUpdate(string key)
		{
			ushort[] input = Of(key + "I");
			lock (OsziRecordings)
			{
				OsziRecording r;
				if (!OsziRecordings.TryGetValue(key, out r) || r.Data != null || input[OsziState] == 4)
					return;
				double now = Now();
				if (now < r.Trigger)
				{
					input[OsziState] = (ushort)(now - r.Started > r.Timeout ? 4 : 1);
					return;
				}
				if (now < r.FirstSample + OsziSamples * r.SampleTime)
				{
					input[OsziState] = 2;
					return;
				}
				r.Data = new byte[2 * OsziSamples];
				for (int i = 0; i < OsziSamples; i++)
				{
					double v = Math.Max(-r.Range, Math.Min(r.Range, BusSignal(r.FirstSample + i * r.SampleTime)));
					int raw = (int)Math.Min(65535, Math.Round((v / r.Range + 1) * 32768));
					r.Data[2 * i] = (byte)(raw >> 8);
					r.Data[2 * i + 1] = (byte)raw;
				}
				input[OsziTriggerResult] = r.Result;
				input[OsziResultAddress] = r.Address;
				input[OsziTriggerPosition] = (ushort)r.Pretrigger;
				input[OsziByteCount] = 0;
				input[OsziRecordedMeasurement] = r.Measurement;
				input[OsziTriggerPosition32 + 1] = (ushort)r.Pretrigger;
				input[OsziByteCount32] = (ushort)(r.Data.Length >> 16);
				input[OsziByteCount32 + 1] = (ushort)r.Data.Length;
				input[OsziMeasurementTriggerResult] = 0;
				input[OsziState] = 3;
			}
		}

		/// <summary>
		/// A block of the recorded bytes (MEI type 199); an offset past them is the exception
		/// illegal data address (2), and so is any block while nothing is recorded.
		/// </summary>
		private static XElement OsziData(XElement request, string key, byte[] mei)
		{
			if (mei.Length < 4)
				return Exception(request, "MBReadEncapsulatedReq", IllegalDataValue);
			int offset = mei.Length >= 10 ? mei[4] << 24 | mei[5] << 16 | mei[6] << 8 | mei[7] : mei[0] << 8 | mei[1];
			byte[] data;
			double trigger;
			lock (OsziRecordings)
			{
				OsziRecording r;
				data = OsziRecordings.TryGetValue(key, out r) ? r.Data : null;
				trigger = r == null ? 0 : r.Trigger;
			}
			if (data != null && mei.Length >= 10 && mei[9] != 0)
			{
				// the additional data: the trigger's bus time, no internal master
				ulong busTime = (ulong)(((BusStart - new DateTime(1972, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds + trigger / 1000) * 32);
				data = new byte[22];
				for (int i = 0; i < 8; i++)
					data[i] = (byte)(busTime >> (56 - 8 * i));
				offset = 0;
				mei[2] = (byte)data.Length;
			}
			if (data == null || offset >= data.Length)
				return Exception(request, "MBReadEncapsulatedReq", IllegalDataAddress);
			int length = Math.Min(mei[2], data.Length - offset);
			byte[] answer = new[] { mei[0], mei[1], (byte)length }.Concat(data.Skip(offset).Take(length)).ToArray();
			return Response(request, "MBReadEncapsulatedRes", "EncapsulatedInterfaceTransport",
				new XElement(Ns + "meiType", ReadOsziData), new XElement(Ns + "meiData", Convert.ToBase64String(answer)));
		}
	}
}
