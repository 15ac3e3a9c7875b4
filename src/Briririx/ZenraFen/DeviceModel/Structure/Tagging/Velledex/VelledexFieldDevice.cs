/*
 * Represents one field device as a leaf in the Velledex device tree. It holds the device's
 * address, path, device ID, revision and FF device type, and writes them to and reads them from
 * XML attributes next to the inherited Name and Description. Compare checks all these persisted
 * fields for equality.
 */
using System;
using System.Xml;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex
{
	/// <summary>
	/// Represents an device in a project.
	/// </summary>
	public class VelledexFieldDevice : VelledexDevice
	{
        #region construction
        
        /// <summary>
        /// Used only inside the assembly, where DeserializeData then fills in the fields; until
        /// then ffDeviceType stays empty.
        /// </summary>
        internal VelledexFieldDevice() 
		{
		}

		public VelledexFieldDevice(int address, string name, string path, string deviceId, string revision, 
                                    string description, string ffDeviceType = null)
            : base (name, description)
		{
			this.address = address;
			this.path = path;
			this.deviceId = deviceId;
			this.revision = revision;
            // With no type given, it is taken from the first ten characters of the device ID: a
            // 12-character ID keeps its first 10, while a 6-character ID is kept whole because
            // Math.Min caps the length.
            if (ffDeviceType == null)
            {
                string shortDeviceId = this.deviceId.Substring(0, Math.Min(10, this.deviceId.Length));
                this.ffDeviceType = shortDeviceId;
            }
            else
            {
                this.ffDeviceType = ffDeviceType;
            }
        }

        #endregion

        #region properties

		public string Path
		{
			get {return path;}
		}
		internal string path;
		
		public int Address
		{
			get {return address;}
		}
		internal int address;
		
		public string DeviceId
		{
			get {return deviceId;}
		}
		internal string deviceId;

        public string FFDeviceType
        {
            get { return ffDeviceType; }
        }
        internal string ffDeviceType = string.Empty;

        public string Revision
		{
			get {return revision;}
		}
		internal string revision;

        #endregion

        /// implementation of descendancy

        // no child to create
        internal override VelledexDevice CreateChildVelledexDevice()
        {
            // Returning null makes the inherited DeserializeChildren skip every Child node, so a
            // field device gets no children from XML.
            return null;
        }

        /// read in data for this node
        internal override void DeserializeData(XmlNode root)
        {
            // The base reads Name and Description first.
            base.DeserializeData(root);
            XmlNode node;

            // reconstruct
            node = root.Attributes.GetNamedItem(@"Path");
            path = node.Value;

            node = root.Attributes.GetNamedItem(@"Address");
            // Parsed with XmlConvert, the counterpart of the XmlConvert.ToString call used when
            // writing, so the number's text format matches in both directions.
            address = XmlConvert.ToInt32(node.Value);
            
            node = root.Attributes.GetNamedItem(@"DeviceId");
            deviceId = node.Value;

            node = root.Attributes.GetNamedItem(@"Revision");
            revision = node.Value;

            node = root.Attributes.GetNamedItem(@"FFDeviceType");
            // FFDeviceType is optional on read; when the attribute is absent, the field keeps its
            // current value, which is empty for an instance made by the internal constructor.
            if (node != null)
            {
                ffDeviceType = node.Value;
            }
        }

        /// write out data for this node
        internal override void SerializeData(XmlNode root)
        {
            base.SerializeData(root);

            /// Path
            XmlAttribute attribute = root.OwnerDocument.CreateAttribute(@"Path");
            attribute.Value = Path;
            root.Attributes.Append(attribute);

            /// Address
            attribute = root.OwnerDocument.CreateAttribute(@"Address");
            attribute.Value = XmlConvert.ToString(Address);
            root.Attributes.Append(attribute);

            /// DeviceId
            attribute = root.OwnerDocument.CreateAttribute(@"DeviceId");
            attribute.Value = DeviceId;
            root.Attributes.Append(attribute);

            /// Revision
            attribute = root.OwnerDocument.CreateAttribute(@"Revision");
            attribute.Value = Revision;
            root.Attributes.Append(attribute);

            /// FF DeviceType
            attribute = root.OwnerDocument.CreateAttribute(@"FFDeviceType");
            // Written every time, so data saved here always carries the attribute that reading
            // treats as optional.
            attribute.Value = FFDeviceType;
            root.Attributes.Append(attribute);

        }

        /// <summary>
        /// Compares the persisted fields only, using string equality by value; Tag, Selected,
        /// parent and children are not checked.
        /// </summary>
        public bool Compare(VelledexFieldDevice ct)
        {
            if (this._name != ct._name ) return false;
            if (this._description != ct._description ) return false;
            if (this.path != ct.path ) return false;
            if (this.address != ct.address ) return false;
            if (this.deviceId != ct.deviceId ) return false;
            if (this.revision != ct.revision ) return false;
            if (this.ffDeviceType != ct.ffDeviceType) return false;
            return true;
        }

	}
}
