namespace Briririx.DataTypes
{
	/// <summary>
	/// The capabilities a device offers by the compatible protocol revision it reports. Bit 0
	/// (the device container's SupportsAdmRevision5) stands from revision 5 on; the revisions
	/// that bring the other features are not known here, so no other bit is set.
	/// </summary>
	public static class AdmCapabilitiesHelper
	{
		public static AdmCapabilities GetFromAdm(bool isDmAm, uint compatibleRevision)
		{
			return compatibleRevision >= 5 ? (AdmCapabilities)1 : AdmCapabilities.NoCapability;
		}

		public static AdmCapabilities GetFromFdh1(uint compatibleRevision)
		{
			return GetFromAdm(false, compatibleRevision);
		}
	}
}
