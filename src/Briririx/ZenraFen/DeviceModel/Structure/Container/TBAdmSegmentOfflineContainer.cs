/*
 * Collects the offline containers of one segment under the Area/Segment tree-node context. There
 * is one nested offline container for each H1_ field and an array of FDConfigured containers.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	///<summary>Offline data container <c>TBAdmSegmentOfflineContainer</c> contains:</summary>
	[PrireLin.Frameworks.DataObjects.TreenodeCommContext("Area","Segment")]
	public class TBAdmSegmentOfflineContainer : TBAdmSegmentOfflineContainerBase
	{
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_U_OfflineContainer H1_U;
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_I_OfflineContainer H1_I;
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_DC_UNBALANCE_OfflineContainer H1_DC_UNBALANCE;
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_SIGNAL_LEVEL_MIN_OfflineContainer H1_SIGNAL_LEVEL_MIN;
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_SIGNAL_LEVEL_MAX_OfflineContainer H1_SIGNAL_LEVEL_MAX;
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_NOISE_LEVEL_OfflineContainer H1_NOISE_LEVEL;
		public Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment.H1_JITTER_LEVEL_OfflineContainer H1_JITTER_LEVEL;
		/// <summary>
		/// The array length of 18 comes from the attribute argument, since the field itself has no
		/// initializer in this class.
		/// </summary>
		[PrireLin.Frameworks.DataObjects.DataObjectContainerArray(18)]
		public TBAdmFDConfiguredOfflineContainer[] FDConfigured;
	}
}
