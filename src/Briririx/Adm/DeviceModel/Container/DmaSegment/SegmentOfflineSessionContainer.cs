/*
 * Groups the offline segment pseudo-device's sub-containers as public fields, one per area. The
 * general sub-container type extends its offline base so that, during decoration, its segment
 * checker is activated with the container's raw data.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	/// <summary>
	/// This is the container for the offline segment pseudo-device.
	/// </summary>
	/// <remarks>Documented by Dev08, 2008-10-02</remarks>
	[TreenodeCommContext("Area", "Segment")]
	[SessionOnlyContainerAttribute]
	public class SegmentOfflineSessionContainer : DataObjectContainerBase
	{
		#region Attributes

		public AlarmsOfflineContainer Alarms;
		public ConfiguredNodesHandlingOfflineSessionContainer ConfiguredNodesHandling;
		public SegmentGeneralOfflineSessionContainer General;
		public MeasuredDataOfflineContainer	MeasuredData;
		public ModuleOfflineContainer Module;
		public NodeManagementOfflineContainer NodeManagement;
		public SessionNodesOfflineContainer Nodes;

		#endregion
	}

	[SessionOnlyContainerAttribute]
	public class SegmentGeneralOfflineSessionContainer : SegmentGeneralOfflineContainer
	{
		#region Public members

		/// <summary>
		/// Must be set before Decorate runs, since Decorate dereferences it without a null check.
		/// </summary>
		public SegmentCheckerSessionContainer SegmentChecker;

		/// <summary>
		/// Overload to activate the SegmentChecker
		/// </summary>
		public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			// Comes after base.Decorate, so the checker is activated only once the base decoration
			// has run, and it receives RAW_DATA as it stands at that moment.
			this.SegmentChecker.Activate(this.RAW_DATA);
		}

		#endregion
	}
}
