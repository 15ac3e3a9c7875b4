namespace BrinoLin.BasicDataTypes
{
	using System;
	using System.Collections;

	/// <summary>
	/// The value of a record data object: the values of its members, in the order of the members.
	/// </summary>
	[Serializable]
	public class RecordValue : CoDIAValue
	{
		private readonly CoDIAValue[] _members;

		public RecordValue(CoDIAValue[] members)
		{
			_members = members ?? new CoDIAValue[0];
		}

		/// <summary>
		/// The values of the members.
		/// </summary>
		public CoDIAValue[] Members
		{
			get { return _members; }
		}

		public override object BoxedValue
		{
			get { return _members; }
		}

		public override object Clone()
		{
			return new RecordValue(Array.ConvertAll(_members, member => member == null ? null : (CoDIAValue)member.Clone()));
		}

		public override string ToString()
		{
			return string.Join(", ", Array.ConvertAll(_members, member => member == null ? string.Empty : member.ToString()));
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.AddRange(_members);
		}
	}
}
