using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Services.Application.NodeTagRepositoryService {

	/// <summary>
	/// Provides informations about a node -frame/motorunit/segemnt/Acu/Rootadapter etc...
	/// </summary>
	[System.Serializable]
	public class NodeTagInfo : BrinoLin.BasicDataTypes.CustomHashDataServiceParameterBase {

		/// <summary>
		/// A byte, so node addresses range from 0 to 255.
		/// </summary>
		public readonly System.Byte Address;
		public readonly System.String Tag;
		public readonly System.String DeviceId;
		public readonly DeviceStatusFlags Status;
		
		/// <summary>
		/// Hidden from IntelliSense; it leaves every field at its default, presumably for
		/// serializers.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public NodeTagInfo () {}

		/// <summary>
		/// Performs initialization
		/// </summary>
		/// <param name="address">The ALVATEC node address (frame address)</param>
		/// <param name="tag">The node frame's tagname</param>
		/// <param name="deviceId">The device Id for this node</param>
		public NodeTagInfo (System.Byte address, System.String tag, System.String deviceId)
			: this(address, tag, deviceId, DeviceStatusFlags.None) {}
		
		/// <summary>
		/// Performs initialization
		/// </summary>
		/// <param name="address">The ALVATEC node address (frame address)</param>
		/// <param name="tag">The node frame's tagname</param>
		public NodeTagInfo (System.Byte address, System.String tag)
			: this(address, tag, System.String.Empty, DeviceStatusFlags.None) {}

		/// <summary>
		/// Performs initialization
		/// </summary>
		/// <param name="address">The ALVATEC node address (frame address)</param>
		/// <param name="tag">The node frame's tagname</param>
		/// <param name="deviceId">The device Id for this node</param>
		/// <param name="deviceStatus">Specifies DeviceStatus additional to DeviceId</param>
		public NodeTagInfo (System.Byte address, System.String tag, System.String deviceId, DeviceStatusFlags deviceStatus) {
			this.Address = address;
			this.Tag = tag;
			this.DeviceId = deviceId;
			this.Status = deviceStatus;
		}

		/// <summary>
		/// Performs hashing
		/// </summary>
		/// <param name="customHashFields"></param>
		protected override void OnGetHashData (System.Collections.ArrayList customHashFields) {
			customHashFields.Add(this.Address);
			customHashFields.Add(this.Tag);
			customHashFields.Add(this.DeviceId);
			customHashFields.Add(this.Status);
		}
	}
}
