/*
 * Builds a tree of controller, card, port and field device, where each node is a VelledexDevice
 * with a children list and a parent. Each level's CreateChildVelledexDevice override returns the
 * node type one level down, which tells the restore path what to construct. Controller.Serialize
 * walks the tree depth-first and calls each node's SerializeData, which writes the base attributes
 * before the subclass appends its own. DeserializeData reads those attributes back by name. Card
 * and port names are computed from numeric addresses, and Compare recurses downward, pairing
 * children by those names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex {
    /// <summary>
    /// Root of the tree; its children are always VelledexCard instances, and
    /// CreateChildVelledexDevice relies on that.
    /// </summary>
    public class Controller : VelledexDevice {
        /// <summary>
        /// Zero-based. Title adds one for display, and the AdmOffset attribute carries it through
        /// serialization. Because the field is internal, code in the same assembly can set it
        /// without going through the property.
        /// </summary>
        internal int _admOffset;
        /// <summary>
        /// The readonly field keeps the same list instance for the controller's lifetime.
        /// SerializeData and Compare here do not touch it, so its contents are neither persisted
        /// nor compared.
        /// </summary>
        private readonly ArrayList _assignedAdms = new ArrayList();
        /// <summary>
        /// C'tor for the root element
        /// </summary>
        internal Controller() {
        }

        /// <summary>
        /// C'tor
        /// </summary>
        public Controller( string name, string description )
            : base( name, description ) {
        }

        /// <summary>
        /// Getter returns a copy, so editing the array leaves the tree unchanged; the setter
        /// replaces all children. CopyTo throws if any child is not a card.
        /// </summary>
        public VelledexCard[] Cards {
            // The array is sized from children.Count, so a controller with no cards returns an
            // empty array, not null.
            get {
                VelledexCard[] returnValue = new VelledexCard[children.Count];
                children.CopyTo( returnValue );
                return returnValue;
            }
            set {
                // Cards are inserted directly with AddRange rather than through AddChild. A null
                // value leaves the controller with no cards.
                children.Clear();
                if (value != null) {
                    children.AddRange( value );
                }
            }
        }

        public int AdmOffset {
            get { return _admOffset; }
            set { _admOffset = value; }
        }

        /// <summary>
        /// Returns the live list, so callers add and remove ADMs on the controller itself.
        /// </summary>
        public ArrayList AssignedAdms {
            get {
				return _assignedAdms;
			}
        }

		/// <summary>
		/// Displays the offset one-based, e.g. offset 0 and name CTRL1 give "&lt;1&gt;CTRL1".
		/// </summary>
		public string Title {
			get {return "<" + ( _admOffset + 1) + ">" + this._name;}
		}

        #region ISerialize Members

        /// <summary>
        /// Writes this controller's attributes onto root, then one nested "Child" element per
        /// descendant, depth-first.
        /// </summary>
        public void Serialize( XmlNode root ) {
            // root must be an element inside a document, not the XmlDocument itself, because
            // attributes and child elements are created through root.OwnerDocument.
            SerializeChildren( root, this );
        }

        internal override void SerializeData( XmlNode root ) {
            base.SerializeData( root );
            XmlAttribute attrib = root.OwnerDocument.CreateAttribute( "AdmOffset" );
            attrib.Value = XmlConvert.ToString( this._admOffset);
            root.Attributes.Append( attrib );
        }

        /// <summary>
        /// Each child's element is filled recursively before it is appended. For example, one card
        /// with two ports gives root, then one Child element for the card, which holds two Child
        /// elements for the ports.
        /// </summary>
        private void SerializeChildren( XmlNode root, VelledexDevice device ) {
            device.SerializeData( root );
            foreach( VelledexDevice ed in device.Children) {
                XmlElement node = root.OwnerDocument.CreateElement( "Child" );
                SerializeChildren( node, ed ); 
                root.AppendChild( node );
            }
        }

        #endregion

        #region IDeserialize Members

        /// <summary>
        /// node should be the element that Serialize wrote to. The parameterless constructor leaves
        /// the name and offset empty until DeserializeData fills them.
        /// </summary>
        public static Controller Deserialize( System.Xml.XmlNode node ) {
            Controller c = new Controller();
            c.DeserializeChildren( node );
            return c;
        }

        internal override void DeserializeData( XmlNode root ) {
            base.DeserializeData( root );
            XmlNode value = root.Attributes.GetNamedItem( "AdmOffset" );
            // AdmOffset is mandatory on restore; a missing attribute throws
            // NullReferenceException.
            this._admOffset = XmlConvert.ToInt32( value.Value );
        }

        #endregion

        /// <summary>
        /// Controller returns a card, card returns a port, and port returns a field device; this
        /// chain must match the nesting that SerializeChildren writes.
        /// </summary>
        internal override VelledexDevice CreateChildVelledexDevice() {
            return new VelledexCard();
        }

        /// <summary>
        /// Cards are matched by name; a card with no namesake on the other side is not detected,
        /// only the counts must agree. Both sides build Cards copies on every access.
        /// </summary>
        public bool Compare(Controller ct) {
            // Compares the controller's own fields first, so a name or description mismatch
            // returns false without walking the cards. A null ct throws.
            if (this._name != ct._name) {
                return false;
            }
            if (this._description != ct._description) {
                return false;
            }
            if (this.Cards.Length != ct.Cards.Length) {
                return false;
            }
            // If several cards on either side share a name, each is compared with every namesake
            // on the other side.
            foreach (VelledexCard card in this.Cards) {
                foreach (VelledexCard nxtCard in ct.Cards) {
                    if (card.Name == nxtCard.Name) {
                        if (!card.Compare( nxtCard )) {
                            return false;
                        }
                    }
                }
            }
                
            return true;
        }
    }

    /// <summary>
    /// Has no stored name; Name comes from the slot address.
    /// </summary>
    public class VelledexCard : VelledexDevice {
        /// <summary>
        /// The slot number. Name, and through it the port's DevicePath, are derived from this
        /// value, so changing it renames the card.
        /// </summary>
        internal int _address;
        internal string _ioSubSystem;
        internal string _controllerName;
        internal bool _redundant;
        

        /// <summary>
        /// Passes an empty name to the base, because Name is computed from the address.
        /// </summary>
        public VelledexCard( int address, string controllerName, string ioSubsystem, bool redundant, string description )
            : base( "", description ) {
            _address = address;
            _ioSubSystem = ioSubsystem;
            _redundant = redundant;
            _controllerName = controllerName;
        }

        /// <summary>
        /// Used only on restore; the fields stay at their defaults until DeserializeData runs.
        /// </summary>
        internal VelledexCard() {
        }
        /// <summary>
        /// Null while the card is unattached, or if its parent is not a Controller.
        /// </summary>
        public Controller Parent {
            get {
                return this.parent as Controller;
            }
        }

        public override string Name {
            get {
                // Two-digit slot, e.g. slot 3 gives "C03"; the missing-slot default -1 gives
                // "C-01".
                return String.Format( "C{0:d2}", this._address );
            }
        }

        public int Address {
            get {
                return this._address;
            }
        }

        public string IOSubSystem {
            get {
                return this._ioSubSystem;
            }
        }

        public string ControllerName {
            get {
                return this._controllerName;
            }
        }

        public bool Redundant {
            get {
                return this._redundant;
            }
            set {
                this._redundant = value;
            }
        }

        /// <summary>
        /// ArrayList.CopyTo into a typed array throws InvalidCastException if any child is not a
        /// VelledexPort.
        /// </summary>
        public VelledexPort[] Ports {
            get {
                VelledexPort[] returnValue = new VelledexPort[children.Count];
                children.CopyTo( returnValue );
                return returnValue;
            }
        }

        internal override VelledexDevice CreateChildVelledexDevice() {
            return new VelledexPort();
        }

        /// <summary>
        /// All four attributes are required on restore; any missing one throws.
        /// </summary>
        internal override void DeserializeData( XmlNode root ) {
            // The attributes are looked up by name, so their order in the XML does not matter. A
            // malformed Address or Redundant value makes XmlConvert throw.
            base.DeserializeData( root );
            XmlNode value = root.Attributes.GetNamedItem( "IOSubSystem" );
            _ioSubSystem = value.Value;
            value = root.Attributes.GetNamedItem( "Address" );
            this._address = XmlConvert.ToInt32( value.Value );
            value = root.Attributes.GetNamedItem( "ControllerName" );
            _controllerName = value.Value;
            value = root.Attributes.GetNamedItem( "Redundant" );
            this._redundant = XmlConvert.ToBoolean( value.Value );   
        }

        /// <summary>
        /// Writes exactly the four attributes that DeserializeData requires. Redundant is written
        /// as "true" or "false".
        /// </summary>
        internal override void SerializeData( XmlNode root ) {
            base.SerializeData( root );
            XmlAttribute attrib = root.OwnerDocument.CreateAttribute( "IOSubSystem" );
            attrib.Value = this.IOSubSystem;
            root.Attributes.Append( attrib );
            attrib = root.OwnerDocument.CreateAttribute( "Address" );
            attrib.Value = XmlConvert.ToString( this.Address );
            root.Attributes.Append( attrib );
            attrib = root.OwnerDocument.CreateAttribute( "ControllerName" );
            attrib.Value = this.ControllerName;
            root.Attributes.Append( attrib );
            attrib = root.OwnerDocument.CreateAttribute( "Redundant" );
            attrib.Value = XmlConvert.ToString( this.Redundant );
            root.Attributes.Append( attrib );
        }

        /// <summary>
        /// Compares the card's scalar fields first and walks the ports only if all of them match.
        /// </summary>
        public bool Compare(VelledexCard ct) {
            if (this._description != ct._description) {
                return false;
            }
            if(this._address != ct._address) {
                return false;
            }
            if(this._ioSubSystem != ct._ioSubSystem) {
                return false;
            }
            if(this._controllerName != ct._controllerName) {
                return false;
            }
            if(this._redundant != ct._redundant) {
                return false;
            }
            // As with controllers, ports pair up by name and unmatched names pass unnoticed.
            if (this.Ports.Length != ct.Ports.Length) {
                return false;
            }
            foreach (VelledexPort port in this.Ports) {
                foreach (VelledexPort nxtPort in ct.Ports) {
                    if (port.Name == nxtPort.Name) {
                        if (!port.Compare( nxtPort )) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Holds two numbers: _address is the position, which gives Name, and _portAddress is the bus
    /// address, from which FhxObjectTreeBuilder numbers the placeholder devices.
    /// </summary>
    public class VelledexPort : VelledexDevice {
        internal int _address;
        internal int _portAddress;
        private bool _active = true;

        public VelledexPort( int address, string description, int portAddress)
            : base( "", description ) {
            _address = address;
            _portAddress = portAddress;
        }

        internal VelledexPort() {
        }
        public VelledexCard Parent {
            get {
                return this.parent as VelledexCard;
            }
        }

        /// <summary>
        /// Typed as VelledexDevice, but Compare iterates it as VelledexFieldDevice, so a child of
        /// any other type throws there.
        /// </summary>
        public VelledexDevice[] Devices {
            get {
                VelledexDevice[] returnValue = new VelledexDevice[children.Count];
                children.CopyTo( returnValue );
                return returnValue;
            }
        }

        public override string Name {
            get {
                // Two-digit position, e.g. 1 gives "P01".
                return String.Format( "P{0:d2}", this.Address );
            }
        }

        public int Address {
            get {
                return this._address;
            }
        }

        internal override VelledexDevice CreateChildVelledexDevice() {
            return new VelledexFieldDevice();
        }

        public bool Active {
            get {
                return _active;
            }
            set {
                _active = value;
            }
        }

        /// <summary>
        /// Comes from PORT_ADDRESS when built from an export, and is restored as 16 when a stored
        /// tree lacks it.
        /// </summary>
        public int Port_Address {
            get {
                return _portAddress;
            }
        }

        /// <summary>
        /// Returns DevicePath, so it throws under the same conditions.
        /// </summary>
        public string GetSerializedValue() {
            return this.DevicePath;
        }

        /// <summary>
        /// Throws if the port has not been added to a card, since Parent is then null. Example:
        /// "CTRL1/C03/P01". The IO subsystem is not part of this path.
        /// </summary>
        public string DevicePath {
            get {
                // Uses the controller name stored on the card, not the Name of the Controller the
                // card is attached to, so the two can differ.
                string controllerName = Parent.ControllerName;
                string cardName = Parent.Name;
                return string.Join( "/", new string[] {controllerName, cardName, Name} );
            }
        }

        /// <summary>
        /// Currently identical to DevicePath.
        /// </summary>
        public string FilterPath {
            get { return DevicePath; }
        }

        internal override void DeserializeData( XmlNode root ) {
            base.DeserializeData( root );
            // Address is mandatory; a missing attribute throws NullReferenceException, and a
            // malformed one makes ToInt32 throw.
            XmlNode value = root.Attributes.GetNamedItem( "Address" );
            _address = XmlConvert.ToInt32( value.Value );     
            value = root.Attributes.GetNamedItem( "PortAddress" );
            // Stored trees without PortAddress are restored with 16.
            if (value != null) {
                _portAddress = XmlConvert.ToInt32(value.Value);
            }
            else {
                _portAddress = 16;
            }
            // A missing Active attribute keeps the default true.
            value = root.Attributes.GetNamedItem( "Active" );
            if (value != null) {
                _active = XmlConvert.ToBoolean( value.Value );
            }
        }

        /// <summary>
        /// Always writes PortAddress and Active, so trees saved here never fall back to the restore
        /// defaults.
        /// </summary>
        internal override void SerializeData( XmlNode root ) {
            base.SerializeData( root );
            XmlAttribute attrib = root.OwnerDocument.CreateAttribute( "Address" );
            attrib.Value = XmlConvert.ToString( _address );
            root.Attributes.Append( attrib );
            attrib = root.OwnerDocument.CreateAttribute( "PortAddress" );
            attrib.Value = XmlConvert.ToString( _portAddress );
            root.Attributes.Append( attrib );
            attrib = root.OwnerDocument.CreateAttribute( "Active" );
            attrib.Value = XmlConvert.ToString( _active );
            root.Attributes.Append( attrib );
        }

        /// <summary>
        /// Active is not compared, so ports differing only in Active are equal.
        /// </summary>
        public bool Compare(VelledexPort ct) {
            if (this._description != ct._description) {
                return false;
            }
            if (this._address != ct._address) {
                return false;
            }
            if (this._portAddress != ct._portAddress) {
                return false;
            }
            if (this.Devices.Length != ct.Devices.Length) {
                return false;
            }
            // Uses the same name-based pairing as card and controller; field devices with matching
            // names must also pass their own Compare.
            foreach (VelledexFieldDevice device in this.Devices) {
                foreach (VelledexFieldDevice nxtDevice in ct.Devices) {
                    if (device.Name == nxtDevice.Name) {
                        if (!device.Compare( nxtDevice )) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
