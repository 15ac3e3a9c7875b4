namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
  using System;
  using System.Globalization;
  using System.Xml;

  /// <summary>
  /// Base for FIM blocks. Its children are its FFLinks.
  /// </summary>
  public abstract class FIMbase : HoneywellDevice
  {
    public const string POINT_ID_ADM_SUFFIX = "_ADM";  
    
    private readonly bool _isRedundant;
    private readonly string _redundantModuleName;
    private string deviceIdX;

    public abstract string SerializeType { get; }

    protected FIMbase(XmlNode node, XmlNamespaceManager nsmgr)
      : base(node, nsmgr)
    {
      // e.g. <Parameter><ParamName>DEVICEIDX</ParamName><ParamValue>1</ParamValue>
      //          <PrototypeName>ChStandard</PrototypeName></Parameter>
      XmlNode nd = node.SelectSingleNode("default:Parameters/default:Parameter[default:ParamName = \"DEVICEIDX\"]", nsmgr);
      // DEVICEIDX is required. If that parameter is missing, nd is null and this throws
      // NullReferenceException.
      deviceIdX = nd.SelectSingleNode("default:ParamValue", nsmgr).InnerText;
      // MODISREDUN is optional, and only the exact value "ON" marks the module redundant.
      // SECMODNAME is read only in that case and may stay null.
      nd = node.SelectSingleNode("default:Parameters/default:Parameter[default:ParamName = \"MODISREDUN\"]", nsmgr);
      if (nd != null)
      {
        string val = nd.SelectSingleNode("default:ParamValue", nsmgr).InnerText;
        if (val == "ON")
        {
          _isRedundant = true;
          nd = node.SelectSingleNode("default:Parameters/default:Parameter[default:ParamName = \"SECMODNAME\"]", nsmgr);
          if (nd != null)
            _redundantModuleName = nd.SelectSingleNode("default:ParamValue", nsmgr).InnerText;
        }
      }
    }

    protected FIMbase()
    {
    }

    /// <summary>
    /// Array of all FFLinks of this <see cref="FIMbase"/> derivate. May be
    /// empty (i.e. length 0).
    /// </summary>
    public FFLink[] FFLinks
    {
      get
      {
        // Returns a new array on each call, so changing the array does not change the children.
        // Assign the property to replace them.
        var result = new FFLink[_children.Count];
        _children.CopyTo(result);
        return result;
      }
      set
      {
        // Assigning null leaves the FIM without links.
        _children.Clear();
        if (value != null)
          _children.AddRange(value);
      }
    }

    public string DeviceIdX { get { return deviceIdX; } }

    public bool IsRedundant { get { return _isRedundant; } }

    public string RedundantModuleName { get { return _redundantModuleName; } }

    /// <summary>
    /// Tells whether the <see cref="DeviceIdX"/> could be parsed. If
    /// successful, the <paramref name="admAddress"/> is a valid value,
    /// otherwise <c>default (int)</c>.
    /// </summary>
    /// <param name="admAddress"></param>
    /// <returns></returns>
    public virtual bool GetProposedADMAddress(out int admAddress)
    {
      double deviceIdx;
      // Integer style with the current culture: "12" and " -3 " parse, while "12.5" and "" fail.
      if (double.TryParse(deviceIdX, NumberStyles.Integer, CultureInfo.CurrentCulture, out deviceIdx))
      {
        admAddress = (int)deviceIdx;
        return true;
      }
      admAddress = default(int);
      return false;
    }

    /// <summary>
    /// Compares all data that are stored in any derivated class. May be sub-classed
    /// to increase comparison accuracy.
    /// </summary>
    /// <param name="hd"></param>
    /// <returns></returns>
    public override bool IsDataEqual(HoneywellDevice hd)
    {
      // The exact runtime types must match. Besides the base data, only DeviceIdX is compared;
      // redundancy is not.
      if (hd != null && hd.GetType() == this.GetType())
      {
        bool result = base.IsDataEqual(hd);
        result &= deviceIdX == ((FIMbase)hd).DeviceIdX;
        return result;
      }
      return false;
    }


    /// <summary>
    /// Restores instance from <paramref name="root"/> node definition. Is used
    /// by base de-serialization yet may be used by derivates to de-serialize composition
    /// or aggregation members and is thus only "internal".
    /// </summary>
    /// <param name="root"></param>
    internal override void DeserializeData(XmlNode root)
    {
      base.DeserializeData(root);
      // In serialized form DEVICEIDX is an attribute, and it is required: if it is missing,
      // GetNamedItem returns null and this throws.
      XmlNode attrDEVICEIDX = root.Attributes.GetNamedItem("DEVICEIDX");
      deviceIdX = attrDEVICEIDX.Value;
    }

    /// <summary>
    /// Only FFLINK and DEVFB children are rebuilt. Any other class is dropped together with its
    /// subtree. Every Child element needs a ClassName attribute.
    /// </summary>
    protected void DeserializeChildren(XmlNode root, HoneywellDevice device)
    {
      device.DeserializeData(root);

      HoneywellDevice remote = null;

      foreach (XmlNode nd in root.SelectNodes("Child"))
      {
        // Create new instance first,
        XmlNode attrClassName = nd.Attributes.GetNamedItem("ClassName");
        switch (attrClassName.Value)
        {
          case "FFLINK": remote = new FFLink(); break;
          case "DEVFB": remote = new FieldbusDevice(); break;
          default:
            remote = null;
            break;
        }

        // Only do de-serialization if one of the above was processed, by
        // recursively call this method until the whole tree is processed.
        if (remote != null)
        {
          // Recursive call to process children completely.
          DeserializeChildren(nd, remote);

          // Add processed CHILD entry to root's children.
          device.AddChildren(remote);
        }
      }
    }

    /// <summary>
    /// Writes this FIM's data onto root and each child as a nested "Child" element, the shape
    /// DeserializeChildren reads back.
    /// </summary>
    public void Serialize(XmlNode root)
    {
      SerializeChildren(root, this);
    }

    internal override void SerializeData(XmlNode root)
    {
      base.SerializeData(root);
      XmlAttribute attrDEVICEIDX = root.OwnerDocument.CreateAttribute("DEVICEIDX");
      attrDEVICEIDX.Value = deviceIdX;
      root.Attributes.Append(attrDEVICEIDX);
    }

    private void SerializeChildren(XmlNode root, HoneywellDevice device)
    {
      device.SerializeData(root);

      foreach (HoneywellDevice child in device.Children)
      {
        XmlElement childElement = root.OwnerDocument.CreateElement("Child");

        // Recursive call to process children completely.
        SerializeChildren(childElement, child);
        // Insert processed CHILD entry to the XML data.
        root.AppendChild(childElement);
      }
    }
  }
}
