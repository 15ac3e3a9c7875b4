namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A record data object (one device value of several members): its state set for the record and
	/// all its members at once.
	/// </summary>
	public interface IRecordDataObjectBase
	{
		bool RecordIsNotApplicable { get; set; }

		bool RecordIsSourceSynchronized { get; set; }
	}
}
