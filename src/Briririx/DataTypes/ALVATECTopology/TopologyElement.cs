using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// An element of an ALVATEC topology tree (the ALVATEC, its ports, their ADMs, the ADMs'
	/// segments, the field devices on them): its id, tag, parent and child elements, and the state
	/// an import gives it against the current topology (modification and whether it is taken).
	/// </summary>
	[Serializable]
	public abstract class TopologyElement : TopologyElementBase
	{
		public enum ModificationFlags
		{
			None,
			Modified,
			Inserted,
			Deleted,
			/// <summary>
			/// Unchanged itself, but an element below it has changed.
			/// </summary>
			OnlyChildHasChanged,
			/// <summary>
			/// Brought in line with the server's topology.
			/// </summary>
			Synced,
			// the names the device model's sessions and set-topology command give the states
			New = Inserted,
			ChangedAddress = Modified,
			// the names the topology import GUI gives them
			Unchanged = None,
			Added = Inserted,
			Removed = Deleted,
			Changed = Modified
		}

		/// <summary>
		/// The tick of an element in the topology tree: none shown, unticked, ticked, or in between
		/// (some of its children ticked). The tree view names them by what the tick forces.
		/// </summary>
		public enum CheckBoxState
		{
			Unchecked,
			Checked,
			Unspecified,
			Intermediate,
			Unforced = Unspecified,
			ForcedOff = Unchecked,
			ForcedOn = Checked,
			ForcedOnCapability = Intermediate
		}

		/// <summary>
		/// State bits of an element's properties (its tag, address, ...): Default is none set;
		/// HasInvalidStateElements marks a property whose value breaks its constraint, SessionModified
		/// one changed in the editing session.
		/// </summary>
		[Flags]
		public enum PropertyFlags
		{
			Default = 0,
			HasInvalidStateElements = 0x1,
			SessionModified = 0x2,
			/// <summary>
			/// The element is marked to be deleted.
			/// </summary>
			Delete = 0x4,
			// the offline GUI's names of the marks its state icons show (invalid / modified)
			ModVerNotEqual = HasInvalidStateElements,
			InSync = SessionModified
		}

		/// <summary>
		/// Longest tag an element takes.
		/// </summary>
		public const int MaxTagLength = 32;

		private Guid _id = Guid.NewGuid();
		private string _tag = string.Empty;
		[NonSerialized]
		private TopologyElement _parent;
		private PropertyFlags _tagFlags;
		private ModificationFlags _modificationState;
		private CheckBoxState _modificationCheckBoxState;

		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Tag
		{
			get { return _tag; }
			set { _tag = value ?? string.Empty; }
		}

		public TopologyElement Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		/// <summary>
		/// The child elements in order, in an array of the children's own type.
		/// </summary>
		public virtual TopologyElement[] ChildElements
		{
			get { return new TopologyElement[0]; }
		}

		public bool HasChildElements
		{
			get { return ChildElements.Length > 0; }
		}

		public ModificationFlags ModificationState
		{
			get { return _modificationState; }
			set { _modificationState = value; }
		}

		public CheckBoxState ModificationCheckBoxState
		{
			get { return _modificationCheckBoxState; }
			set { _modificationCheckBoxState = value; }
		}

		/// <summary>
		/// The state bits of the element's tag.
		/// </summary>
		public PropertyFlags TagFlags
		{
			get { return _tagFlags; }
			set { _tagFlags = value; }
		}

		/// <summary>
		/// The flags that keep whether a property was changed in the editing session.
		/// </summary>
		public PropertyFlags StoreSessionModifiedFlag(bool isSessionModified)
		{
			return isSessionModified ? PropertyFlags.SessionModified : PropertyFlags.Default;
		}

		/// <summary>
		/// Whether the flags of a property say it was changed in the editing session.
		/// </summary>
		public bool RestoreSessionModifiedFlag(PropertyFlags flags)
		{
			return (flags & PropertyFlags.SessionModified) != 0;
		}

		/// <summary>
		/// The state bits of all properties of the element together.
		/// </summary>
		/// <summary>
		/// Sets the flags of setFlags, then clears those of resetFlags.
		/// </summary>
		public void SetAndResetPropertiesFlags(PropertyFlags setFlags, PropertyFlags resetFlags)
		{
			_tagFlags = (_tagFlags | setFlags) & ~resetFlags;
		}

		public virtual PropertyFlags SumPropertyFlags
		{
			get { return _tagFlags; }
		}

		/// <summary>
		/// Whether no property of the element breaks its constraint (as last marked).
		/// </summary>
		public bool AllConstraintsSatisfied()
		{
			return (SumPropertyFlags & PropertyFlags.HasInvalidStateElements) == 0;
		}

		/// <summary>
		/// Marks each property whose value breaks its constraint (HasInvalidStateElements), and
		/// clears the mark of the others.
		/// </summary>
		public virtual void UpdateConstraintsFlags()
		{
			_tagFlags = Mark(_tagFlags, !CalcTagConstraint(Tag));
		}

		/// <summary>
		/// The flags with HasInvalidStateElements set if invalid, else cleared.
		/// </summary>
		protected static PropertyFlags Mark(PropertyFlags flags, bool invalid)
		{
			return invalid ? flags | PropertyFlags.HasInvalidStateElements : flags & ~PropertyFlags.HasInvalidStateElements;
		}

		/// <summary>
		/// Clears the modification state and check box of the element and all below it.
		/// </summary>
		/// <summary>
		/// UpdateConstraintsFlags of this element and of every element below it.
		/// </summary>
		public void UpdateAllConstraintsFlags()
		{
			UpdateConstraintsFlags();
			foreach (TopologyElement child in ChildElements)
			{
				child.UpdateAllConstraintsFlags();
			}
		}

		/// <summary>
		/// Clears the modification state and check box of this element only.
		/// </summary>
		public void ResetModificationStates()
		{
			_modificationState = ModificationFlags.None;
			_modificationCheckBoxState = CheckBoxState.Unchecked;
		}

		public void ResetModificationStatesRecursily()
		{
			_modificationState = ModificationFlags.None;
			_modificationCheckBoxState = CheckBoxState.Unchecked;
			foreach (TopologyElement child in ChildElements)
			{
				child.ResetModificationStatesRecursily();
			}
		}

		/// <summary>
		/// Whether the element may take the tag: not longer than MaxTagLength and, for an element
		/// with a parent, not the tag of another child of that parent of the same kind (an empty tag
		/// may stand more than once).
		/// </summary>
		public virtual bool CalcTagConstraint(string tag)
		{
			if (tag == null || tag.Length > MaxTagLength)
			{
				return false;
			}
			if (_parent != null && tag.Length > 0)
			{
				foreach (TopologyElement sibling in _parent.ChildElements)
				{
					if (sibling != this && sibling.GetType() == GetType() && sibling.Tag == tag)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// A deep copy of the element and all below it, without parent.
		/// </summary>
		public TopologyElement Copy()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, this);
				stream.Position = 0;
				TopologyElement copy = (TopologyElement)new BinaryFormatter().Deserialize(stream);
				copy.RestoreParents();
				return copy;
			}
		}

		/// <summary>
		/// Sets the parent of each element below this one (parents are not serialized).
		/// </summary>
		protected void RestoreParents()
		{
			foreach (TopologyElement child in ChildElements)
			{
				child.Parent = this;
				child.RestoreParents();
			}
		}
	}
}
