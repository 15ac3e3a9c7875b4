/*
 * Holds one gateway entry whose identity fields are fixed at construction, while Status, Selected
 * and IsUsedInTopology can change later. Copies go through the copy constructor, which also
 * carries the two selection flags that the main constructor leaves false. Serialize writes every
 * field as an XML attribute, and Deserialize builds a new item from those attributes rather than
 * filling this instance.
 */
using System;
using System.Globalization;
using System.Xml;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
    /// <summary>
    /// A diagnostic gateway in the gateway list of an ALVATEC: its tag, IP address, the access point
    /// (network) it was found through, its state, the access point's flags, the error code of the
    /// search for it, who has it locked, and whether it is selected and used in the topology.
    /// </summary>
    [Serializable]
    public class DiagnosticGatewayDeviceItem : ICloneable, IPersistenceSerializer
    {
        private string _tag;
        private string _ipAddress;
        private string _accessPoint;
        private DiagnosticGatewayStatus _status;
        private DiagnosticGatewayFlags _flags;
        private uint _errorCode;
        private string _lockedBy;
        private bool _selected;
        private bool _isUsedInTopology;

        /// <summary>
        /// The empty entry: status NotAssigned, no flags, error code 0 and empty strings.
        /// </summary>
        public DiagnosticGatewayDeviceItem()
            : this(string.Empty, string.Empty, string.Empty, DiagnosticGatewayStatus.NotAssigned, DiagnosticGatewayFlags.None, 0, string.Empty)
        {
        }

        public DiagnosticGatewayDeviceItem(string tag, string ipAddress, string accessPoint, DiagnosticGatewayStatus status,
            DiagnosticGatewayFlags flags, uint errorCode, string lockedBy)
        {
            // Null strings become empty, so the string getters never return null.
            _tag = tag ?? string.Empty;
            _ipAddress = ipAddress ?? string.Empty;
            _accessPoint = accessPoint ?? string.Empty;
            _status = status;
            _flags = flags;
            _errorCode = errorCode;
            _lockedBy = lockedBy ?? string.Empty;
        }

        public DiagnosticGatewayDeviceItem(DiagnosticGatewayDeviceItem other)
            : this(other._tag, other._ipAddress, other._accessPoint, other._status, other._flags, other._errorCode, other._lockedBy)
        {
            _selected = other._selected;
            _isUsedInTopology = other._isUsedInTopology;
        }

        public string Tag
        {
            get { return _tag; }
        }

        public string IPAddress
        {
            get { return _ipAddress; }
        }

        public string AccessPoint
        {
            get { return _accessPoint; }
        }

        public DiagnosticGatewayStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Whether the gateway was found through the computer's own network.
        /// </summary>
        public bool IsLocal
        {
            // Tests only the Local bit, so other flags set alongside it do not change the result.
            get { return (_flags & DiagnosticGatewayFlags.Local) != 0; }
        }

        public uint ErrorCode
        {
            get { return _errorCode; }
        }

        public string LockedBy
        {
            get { return _lockedBy; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public bool IsUsedInTopology
        {
            get { return _isUsedInTopology; }
            set { _isUsedInTopology = value; }
        }

        public object Clone()
        {
            return new DiagnosticGatewayDeviceItem(this);
        }

        public void Serialize(XmlElement e)
        {
            e.SetAttribute("Tag", _tag);
            e.SetAttribute("IPAddress", _ipAddress);
            e.SetAttribute("AccessPoint", _accessPoint);
            // Status is stored by its member name and Flags by number, and Deserialize parses each
            // the same way, so renaming a status member stops older XML from being read.
            e.SetAttribute("Status", _status.ToString());
            // The int cast writes the numeric value of the flags, so a combination of bits
            // round-trips as one number.
            e.SetAttribute("Flags", ((int)_flags).ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("ErrorCode", _errorCode.ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("LockedBy", _lockedBy);
            // XmlConvert writes the booleans as lowercase "true" or "false", the form that
            // XmlConvert.ToBoolean reads back.
            e.SetAttribute("Selected", XmlConvert.ToString(_selected));
            e.SetAttribute("IsUsedInTopology", XmlConvert.ToString(_isUsedInTopology));
        }

        /// <summary>
        /// Ignores this instance's state and returns a new item. A missing attribute reads as an
        /// empty string, so the number, enum and boolean parses throw for it, while missing string
        /// attributes just become empty.
        /// </summary>
        public object Deserialize(XmlElement e)
        {
            DiagnosticGatewayDeviceItem item = new DiagnosticGatewayDeviceItem(e.GetAttribute("Tag"), e.GetAttribute("IPAddress"),
                e.GetAttribute("AccessPoint"), (DiagnosticGatewayStatus)Enum.Parse(typeof(DiagnosticGatewayStatus), e.GetAttribute("Status")),
                (DiagnosticGatewayFlags)int.Parse(e.GetAttribute("Flags"), CultureInfo.InvariantCulture),
                uint.Parse(e.GetAttribute("ErrorCode"), CultureInfo.InvariantCulture), e.GetAttribute("LockedBy"));
            // Set after construction because the main constructor has no parameters for the two
            // selection flags.
            item._selected = XmlConvert.ToBoolean(e.GetAttribute("Selected"));
            item._isUsedInTopology = XmlConvert.ToBoolean(e.GetAttribute("IsUsedInTopology"));
            return item;
        }
    }
}
