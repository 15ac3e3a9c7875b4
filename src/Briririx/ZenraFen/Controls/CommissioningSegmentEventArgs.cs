using System;

namespace Briririx.ZenraFen.Controls
{
	/// <summary>
	/// The segment (its index on the ADM, from 0) the user asked to commission.
	/// </summary>
	public class CommissioningSegmentEventArgs : EventArgs
	{
		public CommissioningSegmentEventArgs(int segmentIndex)
		{
			SegmentIndex = segmentIndex;
		}

		public int SegmentIndex { get; private set; }
	}
}
