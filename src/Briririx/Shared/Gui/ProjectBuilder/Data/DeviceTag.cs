/*
 * Describes one device on a segment: its address, tag, identity, revision, optional FF info and
 * status flags. It maps these fields to attributes of its XML element on top of the base Tag
 * attribute.
 */
using System;
using System.Xml;

using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Shared.Gui.ProjectBuilder.Data
{
	/*
	 * Class: DeviceTag
	 * Holds all informations needed to describe an distinct Device
	 */
	public class DeviceTag : ALVATECItem
	{
    //Constant part
    //************
    //SerializeType
    internal static string SERIALIZER_TYPE = "DeviceTag";

		//Members
		//*******
		protected int		address;
    private string deviceId;
    private string revision;
    private string ffDeviceInfo;
    private DeviceStatusFlags deviceStatus;
	
		//C + D
		//*****
    public DeviceTag(Segment segment)
      : base(segment)
		{
    }

    /// <summary>
    /// The base constructor both links this item into the segment's Items and checks the tag length
    /// before the fields below are set.
    /// </summary>
    public DeviceTag(
      Segment segment,
      int address,
      string deviceId, 
      string revision, 
      string tag,
      string ffDeviceInfo,
      DeviceStatusFlags deviceStatus)
      : base(segment, tag)
    {
      this.address = address;
      this.deviceId = deviceId;
      this.revision = revision;
      this.ffDeviceInfo = ffDeviceInfo;
      this.deviceStatus = deviceStatus;
    }

	  //Publics
	  //*******
	  public int Address
	  {
		  get {return address;}
      set
      {
        address = value;
        // Address is the only property here whose setter bubbles a change notification to the
        // root; the id, revision, FF info and status setters do not.
        FireChildDataChanged();
      }
	  }

    public string DeviceId
    {
      get { return deviceId;}
      set
      {
        deviceId = value;
      }
    }

    public string FFDeviceInfo
    {
      get { return ffDeviceInfo; }
      set
      {
        ffDeviceInfo = value;
      }
    }
    
    public string Revision
    {
      get { return revision;}
      set
      {
        revision = value;
      }
    }

    public DeviceStatusFlags DeviceStatus
    {
      get { return deviceStatus;}
      set
      {
        deviceStatus = value;
      }
    }
    
	  public override string Title
	  {
		  // Pads the address to three digits, so address 5, tag "TT101" and id "A1" give "<005,
		  // TT101>A1".
		  get {return string.Format("<{0:d3}, {1}>{2}",Address, TagName, DeviceId);}
	  }

    //Serialize
    //*********
    protected internal override void Serialize(XmlNode xmlElem)
    {
      base.Serialize(xmlElem);

      // set the device id as attribute
      XmlAttribute attrib = xmlElem.OwnerDocument.CreateAttribute("DeviceID");
      attrib.Value = DeviceId;
      xmlElem.Attributes.Append(attrib);

      // set revision as attribute
      attrib = xmlElem.OwnerDocument.CreateAttribute("Revision");
      attrib.Value = revision;
      xmlElem.Attributes.Append(attrib);

      // set the device status as attribute
      attrib = xmlElem.OwnerDocument.CreateAttribute("DeviceStatus");
      // The flags are stored as their unsigned 32-bit number, which DeSerialize casts back.
      attrib.Value = XmlConvert.ToString((UInt32)this.deviceStatus);
      xmlElem.Attributes.Append(attrib);

      // serialize the address
      attrib = xmlElem.OwnerDocument.CreateAttribute("Address");
      attrib.Value = Address.ToString();
      xmlElem.Attributes.Append(attrib);

      // serialize the ffDeviceInfo as attribute
      if (this.FFDeviceInfo != null && this.FFDeviceInfo.Length > 0)
      {
        attrib = xmlElem.OwnerDocument.CreateAttribute("FFDeviceInfo");
        attrib.Value = FFDeviceInfo;
        xmlElem.Attributes.Append(attrib);
      }
    }

    protected internal override void DeSerialize(XmlNode xmlNode)
    {
      // The base reads Tag first; the rest of this method overwrites every other field except
      // address, which keeps its prior value when the attribute is absent.
      base.DeSerialize(xmlNode);

      // load address attribute
      XmlNode attrib = xmlNode.Attributes.GetNamedItem("Address");
      if (attrib != null)
      {
        // Parsed as Int16, so a stored address outside -32768 to 32767 makes XmlConvert throw an
        // OverflowException.
        address = XmlConvert.ToInt16(attrib.Value);
      }

      // load device id attribute
      deviceId = xmlNode.Attributes.GetNamedItem("DeviceID").Value;
      // load revision attribute
      this.revision = xmlNode.Attributes.GetNamedItem("Revision").Value;

      // load ffDeviceInfo attribute
      XmlNode ffInfo = xmlNode.Attributes.GetNamedItem("FFDeviceInfo");
      if (ffInfo != null)
      {
        ffDeviceInfo = ffInfo.Value;
      }
      else
      {
        ffDeviceInfo = string.Empty;
      }

      // load device status attribute
      XmlNode xmlDeviceStatus = xmlNode.Attributes.GetNamedItem("DeviceStatus");
      if (xmlDeviceStatus != null)
      {
        deviceStatus = (DeviceStatusFlags)XmlConvert.ToUInt32(xmlDeviceStatus.Value);
      }
      else
      {
        // An element without DeviceStatus loads as Off.
        deviceStatus = DeviceStatusFlags.Off;
      }
    }
		
    //... "DeviceTag"
    protected internal override string SerializerType
    {
      // Returns the shared static name, which the parent's Serialize uses as this item's element
      // name.
      get { return SERIALIZER_TYPE; }
    }
	}
}
