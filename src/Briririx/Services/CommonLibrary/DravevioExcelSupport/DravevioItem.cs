using System;
using System.Xml;

using PrireLin.Infrastructure.Helper;
using System.Globalization;
using Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.PF;
using Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.DRAVEVIO;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
	/// <summary>
	/// Represents a abstract base class for DRAVEVIO Device (Excel) Items
	/// </summary>
	public abstract class DravevioItem : System.ICloneable {

		// xml serialization
		public const string ItemXmlTag = "DravevioFrameItem";
		public const string ItemTypeXmlAttribute = "type";

		private const string SubItemsXmlTag = "Items";
		private const string TypeXmlTag = "TypeStructure";
		private const string PathXmlTag = "Path";
		private const string CommandXmlTag = "Command";
		
		private const string AspectPropertiesTag = "AspectProperties";
		private const string AspectPropertyTag = "AspectProperty";
		private const string AspectPropertyValueAttribute = "Value";
		private const string AspectPropertyColumnAttribute = "Name";
		private const string AspectPropertyAspectAttribute = "Aspect";
		private const string AspectPropertyAspectColumnAttribute = "AspectColumn";

		private DravevioItem _parent;

		// references tag or user defined object
		private object _tag;
		
		// collection of child DravevioItem objects
		private DravevioItemCollection _items;
		
		// the full typestructure in order of occurence
		private string[] _typeStructure;
		
		// the item's name/address
		private string _path;
		
		// the command represents what should happen (instance/erase)
		private DravevioItemCommand _command;
		
		// a property's list like bus name, baud rate etc
		private AspectPropertyCollection _properties;
		
		private bool _validateAddedItems = true;
		
		#region protected constructors

		/// <summary>
		/// Intializes a new instance of an DravevioItem class
		/// </summary>
		protected DravevioItem () {}


		/// <summary>
		/// Intializes a new instance of an DravevioItem class
		/// </summary>
		protected DravevioItem (string[] typeStructure, string path) {
			this._typeStructure = typeStructure;
			this._path = path;
			CommonInitialize();
		}

		/// <summary>
		/// Intializes a new instance of an DravevioItem class
		/// </summary>
		protected DravevioItem (string[] typeStructure, string path, AspectPropertyCollection properties) {
			this._typeStructure = typeStructure;
			this._path = path;
			this._properties = properties;
			CommonInitialize();
		}
		
		/// <summary>
		/// Reads the item back from the layout that Serialize writes; TypeStructure and Path must
		/// be present or CommonInitialize throws.
		/// </summary>
		protected DravevioItem (XmlNode serializedXmlData) {
			
			XmlNode node = serializedXmlData.SelectSingleNode(TypeXmlTag);
			if (node != null)
				this._typeStructure = StringUtils.SplitAndUnescapeString(node.InnerText, '.', '\\', ".");

			// PATH
			node = serializedXmlData.SelectSingleNode(PathXmlTag);
			if (node != null)
				this._path = node.InnerText;

			// COMMAND
			node = serializedXmlData.SelectSingleNode(CommandXmlTag);
			if (node != null) {
				try {
					// An unknown command text is swallowed and the command keeps its default
					// value.
					this._command = (DravevioItemCommand) Enum.Parse(typeof(DravevioItemCommand), node.InnerText, true);
				}catch{}
			}

			// ASPECTPROPERTIES
			XmlNodeList list = serializedXmlData.SelectNodes(AspectPropertiesTag + "/" + AspectPropertyTag);
			foreach (XmlNode aspectPropertyNode in list) {
				// All four attributes are required because the AspectProperty constructor rejects
				// an empty column, aspect or aspect column.
				if (aspectPropertyNode.Attributes[AspectPropertyAspectAttribute] == null
				    || aspectPropertyNode.Attributes[AspectPropertyAspectColumnAttribute] == null
				    || aspectPropertyNode.Attributes[AspectPropertyColumnAttribute] == null
				    || aspectPropertyNode.Attributes[AspectPropertyValueAttribute] == null)
					throw new Exception(string.Format("Unable to deserialize property node because at least one required attribute is missing!{0}Affected node: '{1}'", Environment.NewLine, aspectPropertyNode.BaseURI));
				
				this.AspectProperties.Add(new AspectProperty(aspectPropertyNode.Attributes[AspectPropertyColumnAttribute].Value, aspectPropertyNode.Attributes[AspectPropertyValueAttribute].Value, aspectPropertyNode.Attributes[AspectPropertyAspectAttribute].Value, aspectPropertyNode.Attributes[AspectPropertyAspectColumnAttribute].Value));
			}

			// Must run before the subitems are read, because it creates the _items collection that
			// they are added to.
			CommonInitialize();

			// SUBITEMS
			if (this._items != null) {
				list = serializedXmlData.SelectNodes(SubItemsXmlTag + "/" + ItemXmlTag);
				foreach (XmlNode child in list) {
					// The factory returns null for a type name that is not registered, and that
					// null is added to the collection unchanged.
					DravevioItem item = DravevioItemFactory.CreateDravevioItem(child);
					this._items.Add(item);
				}
			}
		}

		private void CommonInitialize () {
			
			// Every constructor except the protected parameterless one goes through this check, so
			// these items always have a type structure and a path.
			if (this._typeStructure == null || this._typeStructure.Length == 0)
				throw new NotSupportedException("'typeStructure' must not be empty!");
			
			// a path is always required
			if (string.IsNullOrEmpty(this._path))
				throw new NotSupportedException("'path' must not be empty!");

			// if the item might contain subitems it gets some special treatment :-)
			if (this.IsContainerItem) {
				// since we'll have child nodes we need to prepare for that
				this._items = new DravevioItemCollection();
				// Only container items get a collection and a handler; for leaf items Items stays
				// null.
				this._items.CollectionChanged += new ObservableCollectionChangedEventHandler(Items_Changed);
			}
		}

		#endregion

		#region public members

		/// <summary>
		/// DravevioItems can be linked to a parent item
		/// </summary>
		public DravevioItem Parent { get {return this._parent;} set {this._parent = value;} }

		/// <summary>
		/// DravevioItems can be linked to child items
		/// </summary>
		public DravevioItemCollection Items {
			get {return this._items;}
		}

		/// <summary>
		/// This property decribes whether the item can contain subitems
		/// </summary>
		public virtual bool IsContainerItem {
			// Derived items return false to stay leaves; the collection is created based on this
			// value, so it must not change after construction.
			get {return true; }
		}

		/// <summary>
		/// Describes whether the items in Items must be ordered
		/// </summary>
		public virtual bool ItemsOrdered {
			get {return false; }
		}

		/// <summary>
		/// Determines if an item and its childs should be serialized or not
		/// </summary>
		public virtual bool ShouldBeSerialized {
			get {return true; }
		}

		public object Tag {
			get {return this._tag;}
			set {this._tag = value;}
		}

		public AspectPropertyCollection AspectProperties {
			get {
				if (this._properties == null)
					this._properties = new AspectPropertyCollection();
				return this._properties;
			}
		}

		/// <summary>
		/// The name/address of the item
		/// </summary>
		public string Path {
			get {return this._path;}
			set {this._path = value;}
		}

		/// <summary>
		/// The full TypeStructure, excluding the item's path/name or address but including the item's type
		/// </summary>
		public string[] TypeStructure {get {return this._typeStructure;}}

		/// <summary>
		/// The item's type. Type is the last sub object of TypeStructure
		/// </summary>
		public string Type {
			get {
				if (this._typeStructure != null && this._typeStructure.Length > 0)
					return this._typeStructure[this._typeStructure.Length - 1];
				return null;
			}
		}

		/// <summary>
		/// The command here represents what should happen after an item was newly added/modified or removed
		/// </summary>
		public DravevioItemCommand Command {
			get {return this._command;}
			set {this._command = value;}
		}

		public bool ValidateAddedItems {
			get {return this._validateAddedItems;}
			set {this._validateAddedItems = value;}
		}

		/// <summary>
		/// Returns null both when the property is missing and when its value is null.
		/// </summary>
		protected string GetPropertyValue (string propertyName, string aspectName) {
			AspectProperty property = this.AspectProperties.GetProperty(propertyName, aspectName);
			if (property != null)
				return property.Value;
			return null;
		}

		/// <summary>
		/// Updates the value in place when a property with the same column and aspect already
		/// exists; the aspectColumn argument is used only when a new property is created.
		/// </summary>
		protected AspectProperty SetPropertyValue (string propertyName, string propertyValue, string aspectName, string aspectColumn) {
			AspectProperty property = this.AspectProperties.GetProperty(propertyName, aspectName);
			
			if (property == null) {
				property = new AspectProperty(propertyName, propertyValue, aspectName, aspectColumn);
				this.AspectProperties.Add(property);
			} else
				property.Value = propertyValue;
			return property;
		}

		/// <summary>
		/// Compares by reference, searches direct children only, and returns the first match.
		/// </summary>
		public DravevioItem GetItemByTag (object tag) {
			if (this._items != null) {

				for (int i = 0; i < this._items.Count; i++)
					if (this._items[i].Tag == tag)
						return this._items[i];
			}
			return null;
		}

		/// <summary>
		/// Searches the whole subtree depth first, putting each matching item ahead of its own
		/// matching descendants.
		/// </summary>
		public DravevioItemCollection GetItemsByObjectType (string objectType) {
			DravevioItemCollection items = new DravevioItemCollection();
			if (this._items != null) {
				foreach (DravevioItem item in this._items) {
					if (item.Type == objectType)
						items.Add(item);
					if (item.IsContainerItem)
						items.AddRange(item.GetItemsByObjectType(objectType));
				}
			}
			return items;
		}

		/// <summary>
		/// Get full path of this item
		/// </summary>
		/// <returns>Returns full path string. Elements are joined by "."</returns>
		public string GetFullPathString () {
			return string.Join(".", this.GetFullPath());
		}

		public virtual string[] GetFullPath () {
			StringStack pathStack = new StringStack();
			this.GetFullPathInternal(pathStack);
			return pathStack.ToArray();
		}

		/// <summary>
		/// Recurses up to the root first so that the root's path comes first; for example, root "A"
		/// with child "B" gives "A.B".
		/// </summary>
		private void GetFullPathInternal (StringStack pathStack) {
			if (this._parent != null)
				this._parent.GetFullPathInternal(pathStack);
			pathStack.Push(this._path);
		}

		/// <summary>
		/// A depth of 0 visits only this item, a positive depth limits how many levels are entered,
		/// and a negative depth means no limit; if VisitItem returns false for this item, its
		/// children are skipped.
		/// </summary>
		public void Visit (IDravevioItemVisitor visitor) {
			if (visitor.VisitItem(this) && this.IsContainerItem)
				if (visitor.HierarchyDepth > 0 || visitor.HierarchyDepth < 0)
					this.VisitInternal(visitor, visitor.HierarchyDepth - 1);
		}

		/// <summary>
		/// Returns false as soon as the visitor rejects an item, which stops the whole walk.
		/// </summary>
		private bool VisitInternal (IDravevioItemVisitor visitor, int depth) {
			foreach (DravevioItem child in this._items) {
				if (!visitor.VisitItem(child))
					return false;

				if (child.IsContainerItem)
					if (depth > 0 || depth < 0)
						if (!child.VisitInternal(visitor, depth - 1))
							return false;
			}
			return true;
		}

		/// <summary>
		/// Added or replaced items are validated before the change (Add, Replace); new items are
		/// reparented to this item and removed items get their Parent cleared once it is done.
		/// </summary>
		private void Items_Changed (object sender, ObservableCollectionChangedEventArgs e) {
			
			
			if (e.Action == ObservableCollectionChangedAction.Add
			    || e.Action == ObservableCollectionChangedAction.Replace) {
				
				if (_validateAddedItems) {
					foreach (DravevioItem item in e.NewItems) {
						ValidateAddItem(item);
					}
				}
			
			}else if (e.Action != ObservableCollectionChangedAction.Remove) {
				if (e.NewItems != null) {
					foreach (DravevioItem item in e.NewItems) {
						if (item.Parent != null) {
							// first remove it from the old ones items collection!!!
							item.Parent._items.Remove(item);
						}
						item.Parent = this;
					}
				}
				
				if (e.OldItems != null) {
					foreach (DravevioItem item in e.OldItems) {
						item.Parent = null;
					}
				}
			}
		}
		
		/// <summary>
		/// Performs all necessary validation check
		/// </summary>
		/// <param name="newItem"></param>
		protected virtual void ValidateAddItem (DravevioItem newItem) {
		}

		public XmlNode Serialize (XmlNode parentItem) {
			return this.Serialize(parentItem, -1);
		}

		/// <summary>
		/// A depth of 0 writes no children, a positive depth limits the levels written, and a
		/// negative depth writes the whole subtree; leaf children are always written in full.
		/// </summary>
		public virtual XmlNode Serialize (XmlNode parentItem, int depth) {

			XmlElement item = parentItem.OwnerDocument.CreateElement(ItemXmlTag);
			// The short class name is written so the factory can match it against its registered
			// types when loading.
			item.SetAttribute(ItemTypeXmlAttribute, this.GetType().Name);

			// PATH
			XmlNode pathNode;
			if (!string.IsNullOrEmpty(this._path)) {
				pathNode = parentItem.OwnerDocument.CreateElement(PathXmlTag);
				pathNode.InnerText = this._path;
				item.AppendChild(pathNode);
			}

			// COMMAND
			XmlNode commandNode;
			// A None command is left out, so it is read back as the enum's default value.
			if (this._command != DravevioItemCommand.None) {
				commandNode = parentItem.OwnerDocument.CreateElement(CommandXmlTag);
				commandNode.InnerText = this._command.ToString();
				item.AppendChild(commandNode);
			}

			// TYPESTRUCTURE
			if (this._typeStructure != null && this._typeStructure.Length > 0) {
				// escape parts of the typstructure, create a copy and keep the reference!
				string[] typeStructureCopy = new string[this._typeStructure.Length];
				for (int i = 0; i < this._typeStructure.Length; i++)
					typeStructureCopy[i] = StringUtils.EscapeString(this._typeStructure[i], '\\', ".");
				
				XmlNode tsNode = parentItem.OwnerDocument.CreateElement(TypeXmlTag);
				tsNode.InnerText = string.Join(".", typeStructureCopy);
				item.AppendChild(tsNode);
			}

			// ASPECTPROPERTIES
			if (this.AspectProperties.Count > 0) {
				XmlNode propertiesNode = parentItem.OwnerDocument.CreateElement(AspectPropertiesTag);
				item.AppendChild(propertiesNode);

				foreach (AspectProperty property in this._properties) {

					XmlElement propertyNode = parentItem.OwnerDocument.CreateElement(AspectPropertyTag);
					propertiesNode.AppendChild(propertyNode);
					propertyNode.SetAttribute(AspectPropertyColumnAttribute, property.PropertyColumn);
					propertyNode.SetAttribute(AspectPropertyValueAttribute, property.Value);
					propertyNode.SetAttribute(AspectPropertyAspectAttribute, property.Aspect);
					propertyNode.SetAttribute(AspectPropertyAspectColumnAttribute, property.AspectColumn);
				}
			}

			// SUBITEMS
			if (this._items != null) {
				if (depth < 0 || depth > 0) {
					XmlNode itemNode = parentItem.OwnerDocument.CreateElement(SubItemsXmlTag);
					item.AppendChild(itemNode);

					foreach (DravevioItem child in this._items) {
						XmlNode newNode;
						if (child.IsContainerItem)
							newNode = child.Serialize(item, depth - 1);
						else
							newNode = child.Serialize(item);
						itemNode.AppendChild(newNode);
					}
				}
			}
			return item;
		}

		public sealed override bool Equals(object obj) {
			return Equals(obj, -1);
		}
		
		/// <summary>
		/// Type structure and path are compared ignoring case; aspect properties must match with
		/// the same count regardless of order; children are compared in order, down to the given
		/// depth.
		/// </summary>
		public virtual bool Equals(object obj, int depth) {
			if (obj == this)
				return true;

			if (obj == null)
				return false;

			if (this.GetType() != obj.GetType())
				return false;

			DravevioItem item = obj as DravevioItem;
			bool equal = string.Join(".", item._typeStructure).ToLower(CultureInfo.InvariantCulture) == string.Join(".", this._typeStructure).ToLower(CultureInfo.InvariantCulture)
				&& item._path.ToLower(CultureInfo.InvariantCulture) == this._path.ToLower(CultureInfo.InvariantCulture)
				&& item.IsContainerItem == this.IsContainerItem;

			// The count check combined with the lookup below still lets duplicates in one list
			// match different entries in the other.
			equal &= this.AspectProperties.Count == item.AspectProperties.Count;

			// compare aspectproperties
			if (equal) {
				foreach (AspectProperty property in this.AspectProperties) {
					bool found = false;
					
					foreach (AspectProperty otherProperty in item.AspectProperties)
						if (otherProperty.Equals(property)) {
							found = true;
							break;
						}
					
					if (!found) {
						equal = false;
						break;
					}
				}
			}

			if (equal)
				if (this._items != null)
					if (depth < 0 || depth > 0)
						if (item._items.Count != this._items.Count)
							equal = false;
						else
							for (int i = 0; i < this._items.Count; i++) {
								equal &= this._items[i].Equals(item._items[i], depth - 1);
								if (!equal)
									break;
							}
			return equal;
		}
		
		public override int GetHashCode() {
			// Type structure and path are hashed ignoring case, matching Equals.
			int hash = string.Join(".", this._typeStructure).ToLower(CultureInfo.InvariantCulture).GetHashCode() ^ this._path.ToLower(CultureInfo.InvariantCulture).GetHashCode();
			if (this._items != null) {
				foreach (DravevioItem item in this._items)
					hash ^= item.GetHashCode();
			}

			return hash;
		}

		/// <summary>
		/// The clone gets no parent, no tag and an empty child list; properties and the type
		/// structure array are copied, so changing the clone does not touch the original's
		/// properties.
		/// </summary>
		public object Clone () {
			DravevioItem clone = this.MemberwiseClone() as DravevioItem;

			clone._parent = null;
			clone._tag = null;
			
			clone._typeStructure = (string[]) this._typeStructure.Clone();

			if (clone.IsContainerItem) {

				clone._items = new DravevioItemCollection();
				clone._items.CollectionChanged += new ObservableCollectionChangedEventHandler(clone.Items_Changed);
			}
			clone._properties = new AspectPropertyCollection();

			foreach (AspectProperty aspect in this.AspectProperties)
				clone._properties.Add(aspect.Clone() as AspectProperty);

			return clone;
		}
		#endregion

	}
}
