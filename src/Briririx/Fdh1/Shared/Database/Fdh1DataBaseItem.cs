using System;
using System.Collections.Generic;
using System.Collections;

using System.Text;
namespace Briririx.Fdh1.Shared.Database
{
	/// <summary>
	/// FDH1 database item (folder or item).
	/// </summary>
	public abstract class Fdh1DataBaseItem
	{
		#region --Attributes--
		/// <summary>
		/// Back-reference used for parent lookups, persistence and equality; items from different
		/// databases never compare equal.
		/// </summary>
		private SqlDatabase database;

		private int id;

		private string label;
		#endregion

		#region --Constructors--
		internal Fdh1DataBaseItem(int id, string label, SqlDatabase database)
		{
			this.id = id;
			this.label = label;
			this.database = database;
		}
		#endregion

		#region --Properties--
		/// <summary>
		/// Default format of the index appended to a label to make it unique.
		/// </summary>
		/// <see cref="GetUniqueChildLabel"/>
		public static string DefaultIndexedExtension = " {0}";

		/// <summary>
		/// Key used by the GuiApplication. 
		/// </summary>
		/// <see cref="GuiApplication.Contents"/>
		public abstract string Key
		{
			get;
		}
		/// <summary>
		/// Database this item belongs to.
		/// </summary>
		internal SqlDatabase Database
		{
			get
			{
				return database;
			}
		}

		/// <summary>
		/// Label.
		/// </summary>
		public string Label
		{
			get
			{
				return label;
			}
			protected set
			{
				label = value;
			}
		}

		/// <summary>
		/// Returns <c>True</c> when the item is fixed and can't be altered.
		/// </summary>
		public virtual bool IsFixed
		{
			get
			{
				// By default, an item is fixed: Segments are fixed (fixed oscilloscope configuration,
				// immediate history recording, fixed project settings, etc.), segment tokens are fixed.

				// Then overrides IsFixed prop to return False for Document and UserFolder
				return true;
			}
		}

		/// <summary>
		/// Item identifier.
		/// </summary>
		public int Id
		{
			get
			{
				return id;
			}
		}
		#endregion

		#region --Methodes--
		/// <summary>
		/// Refresh
		/// </summary>
		public abstract void Refresh();
		/// <summary>
		/// Returns child items.
		/// </summary>
		/// <returns>Sorted child items.</returns>
		protected virtual IEnumerable GetChildItems()
		{
			return null;
		}

		/// <summary>
		/// Returns <c>true</c> if item can parent specifed child.
		/// </summary>
		/// <param name="child">Child</param>
		internal virtual bool CanParent(Fdh1DataBaseItem child)
		{
			return false;
		}
		/// <summary>
		/// Returns <c>true</c> if item can parent specifed child.
		/// </summary>
		/// <param name="childType">Child type</param>
		internal virtual bool CanParent(Type childType)
		{
			return false;
		}
		/// <summary>
		/// Adds specified child to item.
		/// </summary>
		/// <param name="child">Child to add.</param>
		internal virtual void Add(Fdh1DataBaseItem child)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns <c>True</c> when the item can be renamed.
		/// </summary>
		internal virtual bool CanBeRenamed()
		{
			return !IsFixed;
		}
		/// <summary>
		/// Renames the item.
		/// </summary>
		/// <param name="newLabel">New label.</param> 
		internal virtual void Rename(string newLabel)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns <c>True</c> when item can be moved.
		/// </summary>
		internal virtual bool CanBeMoved()
		{
			return !IsFixed;
		}

		/// <summary>
		/// Returns <c>True</c> when item can be deleted.
		/// </summary>
		internal virtual bool CanBeDeleted()
		{
			return !IsFixed;
		}
		/// <summary>
		/// Deletes item.
		/// </summary>
		internal virtual void Delete()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns a unique label that is based on the proposedLabel.
		/// </summary>
		/// <param name="proposedLabel">Proposed label.</param> 
		/// <param name="maxLabelLength">Maximum label length.</param> 
		/// <param name="indexedExtension">Index extension. If null or empty,
		/// <see cref="DefaultIndexedExtension"/> (" {0}") is used.</param> 
		/// <returns>Unique label.</returns>
		internal string GetUniqueChildLabel(string proposedLabel, int maxLabelLength, string indexedExtension = null)
		{
			// An empty format would give the same candidate on every pass, so an empty argument
			// also falls back to the default.
			if (string.IsNullOrEmpty(indexedExtension))
				indexedExtension = DefaultIndexedExtension;


			// Truncate proposed label to max label length.
			if (proposedLabel.Length > maxLabelLength)
				proposedLabel = proposedLabel.Substring(0, maxLabelLength);

			// Subclasses that keep the base GetChildItems return null, and the loop below then
			// throws, so this is only usable on items that list their children.
			IEnumerable childItems = GetChildItems();

			string label = proposedLabel;
			// Starts at 1 so the first suffixed candidate is index 2, e.g. "Report" then "Report
			// 2", "Report 3".
			int n = 1;
			bool unique;
			do
			{
				// Check if label exists.
				unique = true;
				// Compares the candidate against every child, so a label taken by any sibling, of
				// any item type, forces another index.
				foreach (Fdh1DataBaseItem item in childItems)
					if (item.Label == proposedLabel)
					{
						unique = false;
						break;
					}

				if (!unique)
				{
					n ++;
					// New label is based on proposed label but has index and is shortened to MaxLabelLength.
					string indexedName = string.Format(indexedExtension, n);
					// The index is kept whole and the base is cut to make room: with a limit of
					// 10, base "Measurement" and suffix " 2", the result is "Measure 2".
					proposedLabel = label.Substring(0,
						Math.Min(label.Length, maxLabelLength - indexedName.Length)) + indexedName;
				}
			}
			while (!unique);

			return proposedLabel;
		}

		/// <summary>
		/// Returns path to the item.
		/// </summary>
		/// <param name="pathSeparatorChar">Path separator character.</param>
		/// <param name="includeItemItself">In include itelf.</param>
		/// <returns>Path</returns>
		public string GetPath(char pathSeparatorChar = '\\', bool includeItemItself = false)
		{
			StringBuilder path = new StringBuilder();

			IEnumerable<Fdh1DataBaseItem> parentItems = database.GetParentItems(this);
			foreach (Fdh1DataBaseItem item in parentItems)
			{
				path.Append(item.Label);
				path.Append(pathSeparatorChar);
			}

			if (includeItemItself)
			{
				path.Append(Label);
				path.Append(pathSeparatorChar);
            }


            // Drops the trailing separator; a root item with includeItemItself false gives an
            // empty string.
            if (path.Length > 0)
                path.Remove(path.Length - 1, 1);        // Remove last pathSeparatorChar

            return path.ToString();
		}

		/// <summary>
		/// Returns an value indicating if Fdh1DataBaseItem instances are equal.
		/// Two instances are equal if they are of the same type and have the same ID, and same database.
		/// </summary>
		/// <param name="obj">Instance to compare.</param>
		/// <returns>
		/// 	<c>true</c> if objects are equal otherwise <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Exact runtime type must match, so a base and a derived item with the same Id are
			// never equal.
			if (obj == null || GetType() != obj.GetType())
				return false;

			Fdh1DataBaseItem otherItem = obj as Fdh1DataBaseItem;
			if (otherItem.Id != Id)
				return false;

			return (otherItem.Database == this.Database);
		}

		/// <summary>
		/// Returns the hashcode for this instance.
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer that is the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			// Combines the same two fields Equals compares, keeping hashing consistent with
			// equality.
			return Database.GetHashCode() ^ Id.GetHashCode();
		}
		#endregion
	}
}
