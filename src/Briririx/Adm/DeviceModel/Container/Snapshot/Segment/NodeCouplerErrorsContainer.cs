using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;

using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure;
using Briririx.Adm.DeviceModel.DmaStructure.Container.Snapshot;
using Briririx.Adm.DeviceModel.Snapshot;

namespace Briririx.Adm.DeviceModel.Container.Snapshot.Segment
{
	/// <summary>
	/// Container returned by diagnostic algorithm for the node coupler diagnosis.
	/// </summary>
	[SessionOnlyContainer]
	public class NodeCouplerErrorsContainer : DataObjectContainerBase, IQualityContainer
	{
		/// <summary>
        /// Active alarm bit flags.
		/// </summary>
		[ApplicableAndDeviceAccessIfArgumentsAreApplicable("^.^.System.SupportsNodeCouplerAlarms","^.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport")]
		[NoConstraints]
		[IsNotApplicable]
		[VirtualDeviceParameter()]
		public U32DataObject Alarms;

        /// <summary>
        /// Active warning block flags
        /// </summary>
		[ApplicableAndDeviceAccessIfArgumentsAreApplicable("^.^.System.SupportsNodeCouplerAlarms","^.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport")]
		[NoConstraints]
		[IsNotApplicable]
		[VirtualDeviceParameter()]
		public U32DataObject Warnings;

        /// <summary>
        /// Message is one common output and must synchronize to the output text/image controls
        /// </summary>
		[ApplicableAndDeviceAccessIfArgumentsAreApplicable("^.^.System.SupportsNodeCouplerAlarms","^.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport")]
		[NoConstraints]
		[IsNotApplicable]
		[VirtualDeviceParameter()]
		public LocalizedStringDataObject Message;

		/// <summary>
		/// Quality of the coupler alarm snapshot, handed out unchanged through
		/// IQualityContainer.Quality so callers can judge Alarms, Warnings and Message.
		/// </summary>
		public SnapshotQuality Quality;

		/// <summary>
		/// Builds a new LocalizedString on every read; the key and the identifier tie it to the
		/// localization resource, so neither may change on its own.
		/// </summary>
		BrinoLin.Infrastructure.Localization.LocalizedString IQualityContainer.Label
		{
			get { return 
					new BrinoLin.Infrastructure.Localization.LocalizedString(
						"Briririx.Adm.DeviceModel","Snapshot.CouplerAlarms.Label", "d771db72-4b2c-4731-ae6f-7c74aee609ac" , "Coupler Alarms" , "Device Model Parameter");
			}
		}

		/// <summary>
		/// Explicit implementation, so the public Quality field and this interface view always
		/// return the same value.
		/// </summary>
		SnapshotQuality IQualityContainer.Quality
		{
			get { return Quality; }
		}
	}
}
