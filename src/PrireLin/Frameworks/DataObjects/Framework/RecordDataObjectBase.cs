using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Base of the record data objects: one device value made of member data objects.
	/// </summary>
	public abstract class RecordDataObjectBase : DataObjectBase
	{
		/// <summary>
		/// The members packed into the device's value, and the device's value unpacked into them.
		/// </summary>
		public abstract CoDIAValue RecordDeviceValue { get; set; }

		/// <summary>
		/// Whether the source delivered the record; setting it sets the members' state too.
		/// </summary>
		public abstract bool RecordIsSourceSynchronized { get; set; }
	}
}
