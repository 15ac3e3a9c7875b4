using PrireLin.Frameworks.DataObjects;


namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{

	/// <summary>
	/// Groups the live measurements of the segment together with a baseline report text.
	/// </summary>
	public class MeasuredDataOnlineContainer : DataObjectContainerBase
	{
		/// <summary>
		/// Supply Voltage
		/// </summary>
		public DmaSegmentOnline_H1_U H1_U;

		/// <summary>
		/// Segment Current
		/// </summary>
		public DmaSegmentOnline_H1_I H1_I;

		/// <summary>
		/// Noise voltage
		/// </summary>
		public DmaSegmentOnline_H1_NOISE_LEVEL H1_NOISE_LEVEL;

		/// <summary>
		/// Signal jitter
		/// </summary>
		public DmaSegmentOnline_H1_JITTER_LEVEL H1_JITTER_LEVEL;

		/// <summary>
		/// Minimum signal level
		/// </summary>
		public DmaSegmentOnline_SIGNAL_LEVEL_Low H1_SIGNAL_LEVEL_MIN;

		/// <summary>
		/// Maximum signal level
		/// </summary>
		public DmaSegmentOnline_SIGNAL_LEVEL_High H1_SIGNAL_LEVEL_MAX;



		public DmaSegmentOnline_H1_DC_UNBALANCE H1_DC_UNBALANCE;

		/// <summary>
		/// Free text with no limits on its value.
		/// </summary>
		[NoConstraints]
		public StringDataObject BaselineReport;

	}//MeasuredDataOnlineContainer
}
