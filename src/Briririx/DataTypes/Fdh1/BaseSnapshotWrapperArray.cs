using Briririx.Services.CommonLibrary;

namespace Briririx.DataTypes.Fdh1
{
	/// <summary>
	/// The base snapshots of a download as the command argument carries them (the management GUI
	/// writes the array with SerializationHelper.Serialize).
	/// </summary>
	public static class BaseSnapshotWrapperArray
	{
		public static BaseSnapshotWrapper[] Deserialize(string argument)
		{
			return (BaseSnapshotWrapper[])SerializationHelper.Deserialize(argument);
		}
	}
}
