using System.Collections;
using System.Xml;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex
{
	/// <summary>
    /// Base class for all Velledex Devices in a project.
	/// </summary>
	public abstract class VelledexDevice
	{
		/// <summary>
		/// Set only by AddChild on the parent, so a device that was never added stays without a
		/// parent.
		/// </summary>
		protected VelledexDevice parent;
		
		/// VelledexDevice is abstract
		internal abstract VelledexDevice CreateChildVelledexDevice();
		
		/// <summary>
		/// Holds VelledexDevice instances in insertion order; deserialization appends children in
		/// the order of the "Child" nodes.
		/// </summary>
		protected ArrayList children = new ArrayList();

        #region construction

		protected VelledexDevice()
		{
		}

        protected VelledexDevice(string name, string description)
        {
            _name = name;
            _description = description;
        }

        #endregion

        #region properties

		public virtual string Name
		{
			get {return _name;}
		}
		internal string _name;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
		internal string _description;

		internal ArrayList Children
		{
			get {return children;}
		}

		public object Tag
		{
			get {return tag;}
			set {tag = value;}
		}
		object tag;

		public bool Selected
		{
			get {return selectFlag;}
			set {selectFlag = value;}
		}
		bool selectFlag;

        #endregion

        #region public member
        /// <summary>
		/// Add a child to the collection of children.
		/// </summary>
		/// <param name="device">VelledexDevice as roto for the child device</param>
		public void AddChild(VelledexDevice device)
		{
			children.Add(device);
			// The back reference is overwritten, so adding a device to a second parent leaves it
			// in both children lists while pointing only to the last one.
			device.parent = this;
		}

        #endregion

        #region Serialization
		/// <summary>
		/// Called from the default implementation from SerializeChildren. Derived classes can get access to the root of serialized data of the new/deleted node
		/// </summary>
		/// <param name="root">The node of data to write out</param>
		internal virtual void SerializeData(XmlNode root) 
		{
            /// write NAME and DESCRIPTION
            XmlAttribute attribute = root.OwnerDocument.CreateAttribute(@"Name");
            // Null values are written as empty attributes, so a null name or description reads
            // back as an empty string.
            attribute.Value = Name;
            root.Attributes.Append(attribute);
            attribute = root.OwnerDocument.CreateAttribute(@"Description");
            attribute.Value = Description;
            root.Attributes.Append(attribute);
		}

		/// <summary>
		/// Called by the default implementation from DeserializeChildren. Derived classes can get access to the root of serialized data of the new/deleted node
		/// </summary>
		/// <param name="root">The node of data read in</param>
		internal virtual void DeserializeData(XmlNode root) 
		{
			XmlNode node;

            /// read NAME and DESCRIPTION
            node = root.Attributes.GetNamedItem(@"Name");
            // Name and Description must both exist on the node; GetNamedItem returns null for a
            // missing attribute and reading Value then throws.
            _name = node.Value;
            node = root.Attributes.GetNamedItem(@"Description");
            _description = node.Value; 

        }

		/// <summary>
		/// Used to initiate deserialization e.g. from the toplevel node
		/// </summary>
		/// <param name="root">The node of data read in</param>
		internal void DeserializeChildren(XmlNode root)
		{
            // reconstruct instance data of this instance
            DeserializeData(root);

            // recursively process nested childs
			XmlNodeList childrenNdeList = root.SelectNodes("Child");
			// Only direct "Child" elements are selected; deeper levels are reached through the
			// recursive DeserializeChildren call on each child.
			foreach(XmlNode childNode in childrenNdeList)
			{
				// Derived classes decide the child type; returning null makes this level a leaf
				// and its "Child" nodes are skipped.
				VelledexDevice velledexDevice = CreateChildVelledexDevice();
				if (velledexDevice != null)
				{
					// The child is filled before being attached, so a failure while reading it
					// leaves this device's children unchanged.
					velledexDevice.DeserializeChildren(childNode);
					AddChild(velledexDevice);
				}
			}
        }
        #endregion
    }
}
