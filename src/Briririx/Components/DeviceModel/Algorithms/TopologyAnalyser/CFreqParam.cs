/*
 * Holds one process-wide frequency, created lazily by Instance. It notifies OnFrequencyChange
 * subscribers on every Freq assignment, even one that keeps the same value.
 */
using System;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
	// CFreqChangeDelegate stands in ISegmentTopology.cs (the copy built)

	public class CFreqParam
	{
		private static CFreqParam _instance;
		public event CFreqChangeDelegate OnFrequencyChange;
		protected void fireFrequencyEvents()
		{
			if (OnFrequencyChange != null)
			{
				OnFrequencyChange(this);
			}
		}

		private CFreqParam()
		{
			_freq = 0;
		}

		public static CFreqParam Instance()
		{
			if (_instance == null)
			{
				_instance = new CFreqParam();
			}
			return _instance;
		}

		protected double _freq;

		public double Freq
		{
			get
			{
				return _freq;
			}
			set
			{
				_freq = value;
				fireFrequencyEvents();
			}
		}
		public double Omega
		{
			get
			{
				// Angular frequency 2πf, so a Freq of 1000 gives about 6283.19.
				return 2 * System.Math.PI * _freq;
			}
		}
	}
}
