/*
 * Wraps a list of cloneable items as a service value, in two sealed forms that share
 * GenericListValueBase<T>. The persistent form also writes its items into an XML element, one
 * child named Entry per item in list order. It can read such an element back into a new instance.
 * Both forms clone by building a fresh instance from CloneInternal, and each exposes a shared
 * DefaultInstance built from the base DefaultValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BrinoLin.Infrastructure.DesignByContract;
using System.Xml;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// Datatype wrapper for return values of services.
	/// </summary>
	[Serializable]
	public sealed class GenericListValue<T> : GenericListValueBase<T> where T : class, ICloneable
	{
		/// <summary>
		/// Default value of this class.
		/// </summary>
		public static readonly GenericListValue<T> DefaultInstance = new GenericListValue<T>(DefaultValue);

		/// <summary>
		/// The Obsolete attribute has its error flag set, so any compiled call to this constructor
		/// fails the build and callers must take DefaultInstance instead.
		/// </summary>
		[Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public GenericListValue()
		{
			// Nothing to do.
		}

		public GenericListValue(IList<T> values)
			: base(values)
		{
			// Nothing to do.
		}

        public override object Clone()
        {
            return new GenericListValue<T>(this.CloneInternal());
        }
	}

	[Serializable]
	public sealed class PersistentGenericListValue<T> : GenericListValueBase<T>, IPersistenceSerializer
		where T : class, ICloneable, IPersistenceSerializer, new()
	{
		/// <summary>
		/// Default value of this class.
		/// </summary>
		public static readonly PersistentGenericListValue<T> DefaultInstance = new PersistentGenericListValue<T>(DefaultValue);

		[Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PersistentGenericListValue()
		{
			// Nothing to do.
		}

		public PersistentGenericListValue(IList<T> values)
			: base(values)
		{
			// Nothing to do.
		}

		#region Interface IPersistenceSerializer

		private const string SerializerEntryName = "Entry";

		public void Serialize(XmlElement e)
		{
			foreach (T entry in Value)
			{
				// The child is created through the owner document of e, because a node can only be
				// appended within the document that created it.
				XmlElement entryElement = e.OwnerDocument.CreateElement(SerializerEntryName);
				// Each entry writes itself into its own element before that element is attached,
				// so the children keep list order.
				entry.Serialize(entryElement);
				e.AppendChild(entryElement);
			}
		}

		private static readonly T Deserialzer = new T();

		public object Deserialize(XmlElement e)
		{
			XmlNodeList childNodes = e.ChildNodes;
			int count = childNodes.Count;
			T[] entries = new T[count];
			for (int i = 0; i < count; i++)
			{
				// Every child must be named Entry, matching what Serialize writes; any other node
				// is reported through DbC.Fail.
				if (childNodes[i].Name != SerializerEntryName)
				{
					DbC.Fail(this, "Cannot deserialize entry");
				}

				// One shared instance, made once with new T(), acts only as the reader, and its
				// Deserialize result becomes the stored entry.
				entries[i] = Deserialzer.Deserialize(childNodes[i] as XmlElement) as T;
			}
			// A new list is returned and this instance is left unchanged.
			return new PersistentGenericListValue<T>(entries);
		}

		#endregion Interface IPersistenceSerializer

        public override object Clone()
        {
            return new PersistentGenericListValue<T>(this.CloneInternal());
        }
	}
}
