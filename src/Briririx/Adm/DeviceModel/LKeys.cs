namespace Briririx.Adm.DeviceModel
{
	/// <summary>
	/// Keys of the device model's localized texts that the data objects name by one key (the
	/// one-argument ConstantLabel/ConstantHelp); each key is its own name.
	/// </summary>
	public static class LKeys
	{
		public const string LS_Snapshot_D_H1_SURGEPROTECTOR_FAULTS_Help = "LS_Snapshot_D_H1_SURGEPROTECTOR_FAULTS_Help";
		public const string LS_Snapshot_D_H1_SURGEPROTECTOR_FAULTS_Label = "LS_Snapshot_D_H1_SURGEPROTECTOR_FAULTS_Label";
	}
}
