using System;
namespace Briririx.Adm.Controls.UIModeController
{
	/// <summary>
	/// Event arguments for segment changed event.
	/// </summary>
	public class SegmentChangedEventArgs : EventArgs
	{
		public int Segment;
		/// <summary>
		/// False when Segment does not identify a usable segment, so handlers should check this
		/// flag before using Segment.
		/// </summary>
		public bool SegmentValid;

		public SegmentChangedEventArgs(int newSegment, bool newSegmentValid)
		{
			this.Segment = newSegment;
			this.SegmentValid = newSegmentValid;
		}
	}

	/// <summary>
	/// Event arguments for segment state changed event.
	/// </summary>
	public class SegmentStateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The new state of the segment identified by Segment.
		/// </summary>
		public SegmentState State;
		public int Segment;

		public SegmentStateChangedEventArgs(int segment, SegmentState newState)
		{
			this.State = newState;
			this.Segment = segment;
		}
	}

	/// <summary>
	/// Event arguments for segment tag changed event.
	/// </summary>
	public class SegmentTagChangedEventArgs : EventArgs
	{
		public string Tag;
		public int Segment;

		/// <summary>
		/// The constructor takes segment first and newTag second, the reverse of the field
		/// declaration order.
		/// </summary>
		public SegmentTagChangedEventArgs(int segment, string newTag)
		{
			Segment = segment;
			this.Tag = newTag;
		}
	}
}
