using System;
using System.Collections.Generic;
using System.Reflection;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A data object that the device reads and writes as one value, shown as its member data objects
	/// (its public data object fields, named "Record.Member"): RecordDeviceValue packs the members into
	/// the device's value and unpacks it into them.
	/// </summary>
	public abstract class SimpleRecordDataObjectBase : RecordDataObjectBase, IRecordDataObjectBase, IDataObjectNavigation
	{
		private readonly List<KeyValuePair<DataObjectBase, object[]>> _memberAttributes = new List<KeyValuePair<DataObjectBase, object[]>>();
		private object[] _fieldAttributes = new object[0];

		/// <summary>
		/// The attributes of the container field that holds the record (the container hands them before
		/// it decorates the record).
		/// </summary>
		internal object[] FieldAttributes
		{
			set { _fieldAttributes = value; }
		}

		/// <summary>
		/// Decorates the record as a data object of its container's tree: names it, applies the
		/// attributes of its field and decorates its members. Records that need the whole tree
		/// subscribe to initializationFinished.
		/// </summary>
		public virtual void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			Decorate(name, _fieldAttributes);
		}

		/// <summary>
		/// The record as a node its members' rules find their arguments in.
		/// </summary>
		public IDataObjectNavigation Treenode
		{
			get { return this; }
		}

		/// <summary>
		/// The members and the attributes of their fields (the container connects their rules).
		/// </summary>
		internal IEnumerable<KeyValuePair<DataObjectBase, object[]>> MemberAttributes
		{
			get { return _memberAttributes; }
		}

		/// <summary>
		/// A member ("Value"), its attribute ("Value.Max"), or, after "^", what the record's container
		/// finds at the rest of the path; a path from the root ("$") is the container's.
		/// </summary>
		public virtual object FindDataObject(string path)
		{
			if (path == "$" || path.StartsWith("$."))
			{
				return Parent == null ? null : Parent.FindDataObject(path);
			}
			if (path == "^" || path.StartsWith("^."))
			{
				return Parent == null ? null : (path == "^" ? Parent : Parent.FindDataObject(path.Substring(2)));
			}
			string[] parts = path.Split(new[] { '.' }, 2);
			FieldInfo field = GetType().GetField(parts[0], BindingFlags.Public | BindingFlags.Instance);
			DataObjectBase member = field == null ? null : field.GetValue(this) as DataObjectBase;
			if (member == null || parts.Length == 1)
			{
				return member;
			}
			SimpleRecordDataObjectBase record = member as SimpleRecordDataObjectBase;
			return record != null ? record.FindDataObject(parts[1]) : member.GetAttributeDataObject(parts[1]);
		}

		/// <summary>
		/// Shows the visitor each member of the record.
		/// </summary>
		public void VisitHierarchy(IDataObjectVisitor visitor)
		{
			foreach (DataObjectBase member in Members())
			{
				visitor.VisitDataObject(member);
			}
		}

		public override CoDIAValue DeviceValue
		{
			get { return RecordDeviceValue; }
			set
			{
				RecordDeviceValue = value;
				IsSourceSynchronized = true;
			}
		}

		/// <summary>
		/// The values of the members as one value (a RecordValue, in the order of the members);
		/// setting it sets the members, as the user does.
		/// </summary>
		public override CoDIAValue VariantValue
		{
			get { return new RecordValue(MemberValues(member => member.VariantValue)); }
			set
			{
				CoDIAValue[] values = ((RecordValue)value).Members;
				int index = 0;
				foreach (DataObjectBase member in Members())
				{
					member.VariantValue = values[index++];
				}
			}
		}

		/// <summary>
		/// The values the members started with (a RecordValue); setting it gives the members
		/// defaults of their own.
		/// </summary>
		public override CoDIAValue DefaultValue
		{
			get { return new RecordValue(MemberValues(member => member.DefaultValue)); }
			set
			{
				CoDIAValue[] values = ((RecordValue)value).Members;
				int index = 0;
				foreach (DataObjectBase member in Members())
				{
					member.DefaultValue = values[index++];
				}
			}
		}

		/// <summary>
		/// Sets the members back to the values they started with.
		/// </summary>
		public override void ResetToDefault()
		{
			foreach (DataObjectBase member in Members())
			{
				member.ResetToDefault();
			}
		}

		private CoDIAValue[] MemberValues(Func<DataObjectBase, CoDIAValue> value)
		{
			List<CoDIAValue> values = new List<CoDIAValue>();
			foreach (DataObjectBase member in Members())
			{
				values.Add(value(member));
			}
			return values.ToArray();
		}

		/// <summary>
		/// Applicability of the record and all its members.
		/// </summary>
		public bool RecordIsNotApplicable
		{
			get { return IsNotApplicable; }
			set
			{
				foreach (DataObjectBase member in Members())
				{
					member.IsNotApplicable = value;
				}
				IsNotApplicable = value;
			}
		}

		/// <summary>
		/// Whether the source delivered the record and all its members.
		/// </summary>
		public override bool RecordIsSourceSynchronized
		{
			get { return IsSourceSynchronized; }
			set
			{
				foreach (DataObjectBase member in Members())
				{
					member.IsSourceSynchronized = value;
				}
				IsSourceSynchronized = value;
			}
		}

		internal IEnumerable<DataObjectBase> Members()
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				DataObjectBase member = field.GetValue(this) as DataObjectBase;
				if (member != null)
				{
					yield return member;
				}
			}
		}

		protected override void OnDecorated()
		{
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!typeof(DataObjectBase).IsAssignableFrom(field.FieldType))
				{
					continue;
				}
				DataObjectBase member = (DataObjectBase)field.GetValue(this);
				if (member == null)
				{
					member = (DataObjectBase)Activator.CreateInstance(field.FieldType);
					field.SetValue(this, member);
				}
				List<object> attributes = new List<object>(field.GetCustomAttributes(true));
				foreach (ApplyToAttribute applyTo in GetType().GetCustomAttributes(typeof(ApplyToAttribute), true))
				{
					if (applyTo.MemberName == field.Name)
					{
						attributes.Add(applyTo.CreateAttribute());
					}
				}
				member.Parent = this;
				member.Decorate(Name + "." + field.Name, attributes.ToArray());
				_memberAttributes.Add(new KeyValuePair<DataObjectBase, object[]>(member, attributes.ToArray()));
				member.Changed += delegate { OnChanged(); };
			}
		}
	}
}
