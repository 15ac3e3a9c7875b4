using System;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>
	/// The values a snapshot entry holds of one field device, keyed by its node address.
	/// </summary>
	[Serializable]
	public class FieldDeviceValue
	{
		public FieldDeviceValue(byte address)
		{
			Address = address;
		}

		public byte Address;

		/// <summary>Whether the device's values were read (else they are left out of the report).</summary>
		public bool Valid;
		/// <summary>The device is in the ADM's list of configured nodes.</summary>
		public bool Configured;
		/// <summary>The device left and rejoined the live list while the entry was taken.</summary>
		public bool Unstable;

		public string TAG = string.Empty;
		public string DeviceID = string.Empty;
		public byte DeviceRev;

		public QualityDoubleValue D_NODE_NOISE_LEVEL = new QualityDoubleValue();
		public QualityDoubleValue D_NODE_JITTER_LEVEL = new QualityDoubleValue();
		public QualityDoubleValue D_NODE_SIGNAL_LEVEL = new QualityDoubleValue();

		public ushort D_NODE_LIVE_LIST_APPEARANCES;
		public NodePolarityEnumList.NodePolarityEnum D_NODE_POLARITY;
		public ushort D_NODE_STATUS;
		public ushort D_NODE_FF_TOKEN_MISSES;
		public uint D_NODE_FF_PT_FRAMES_BM_HIS_ACT;
		public uint D_NODE_FF_PT_FRAMES_BM_HIS_LAST;
		public ushort D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT;
		public ushort D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST;

		/// <summary>Whether the ADM reports the coupler errors of this device.</summary>
		public bool couplerErrorApplicable;
		/// <summary>The coupler's out-of-specification alarm is switched on.</summary>
		public bool CouplerOOSEnabled;
		/// <summary>The coupler's maintenance-required warning is switched on.</summary>
		public bool CouplerMREnabled;
		public STEQuality A_NODE_COUPLER_ERROR = STEQuality.Good;
	}
}
