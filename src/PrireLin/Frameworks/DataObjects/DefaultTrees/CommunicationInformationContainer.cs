using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// The state of the device model's communication: the connection state and whether communication
	/// with the device is enabled (rules make the online commands writable by it). A session's follows
	/// its device model's (Follow).
	/// </summary>
	public class CommunicationInformationContainer : DataObjectContainerBase, ISyncSubscriber
	{
		[NoConstraints]
		public GenericEnumDataObject<EConnectionState> ConnectionState;

		[NoConstraints]
		public BooleanDataObject CommunicationEnabled;

		private CommunicationInformationContainer _source;

		/// <summary>
		/// Takes the values of the source now and whenever they change.
		/// </summary>
		public void Follow(CommunicationInformationContainer source)
		{
			_source = source;
			source.ConnectionState.AddListeningSubscriber(this);
			source.CommunicationEnabled.AddListeningSubscriber(this);
			ChangedIndication(source, PublishingReasons.ValueChange, null);
		}

		public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			ConnectionState.Value = _source.ConnectionState.Value;
			CommunicationEnabled.Value = _source.CommunicationEnabled.Value;
		}
	}
}
