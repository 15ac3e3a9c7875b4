using System;
using System.Xml;
using System.Globalization;
using System.Text.RegularExpressions;


namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.DRAVEVIO
{
  /// <summary>
  /// This class represents an H1 Link, it has H1 Devices as children
  /// </summary>
  public class H1Link : NamedDravevioItem
  {
    #region TPS Library Reference Stuff

    // types
    public const string ObjectType = "H1 Link";

    // postfix of the properties stored in the excel-tables
    public const string OpcControlConnectionAspectColumnTitle = "OPC Control Connection/OPC Control Connection.AspectName";
    public const string OpcControlConnectionAspectColumnValue = "Control Connection";
    public const string OrdinalLinkIdPropertyColumnTitle = "OrdinalLinkID";

    private static readonly string[] DefaultTypeStructure = new string[] 
    {
      "Object Types",
      "FFLibraries",
      "Fieldbus Builder FF Basics ",
      ObjectType  
    };

    public static readonly Regex ObjectTypeRegex = new Regex("^.+" + ObjectType + "$");

    #endregion


    /// <summary>
    /// Creates an instance of a FF H1 Link
    /// </summary>
    /// <param name="typeStructure">the type structure</param>
    /// <param name="path">the path</param>
    /// <param name="properties">the properties</param>
    public H1Link(string[] typeStructure, string path, AspectPropertyCollection properties)
      : base((typeStructure != null) ? typeStructure : DefaultTypeStructure, path, properties)
    {
    }

    public H1Link(XmlNode serializedXmlData)
      : base(serializedXmlData)
    {
    }

    protected override void ValidateAddItem(DravevioItem newItem)
    {
      // A link has only childs of the H1 Device type.
      if (!(newItem is H1Device))
        throw new InvalidOperationException(string.Format("'H1Link' objects may only have 'H1Device' objects as childs! It was tried to add '{0}'.", newItem.GetType().ToString()));
      base.ValidateAddItem(newItem);
    }

    public override bool ItemsOrdered
    {
      get { return true; }
    }

    /// <summary>
    /// The ordinal ID property.
    /// </summary>
    public int OrdinalLinkId
    {
      get
      {
        string ordinalLinkIdText = GetPropertyValue(OrdinalLinkIdPropertyColumnTitle, OpcControlConnectionAspectColumnValue);
        if ((ordinalLinkIdText != null) && (ordinalLinkIdText.Length > 0))
        {
          try
          {
            return int.Parse(ordinalLinkIdText, NumberStyles.Integer);
          }
          catch { }
        }
        return -1;
      }
      set
      {
        if (value < 0)
          throw new ArgumentException("Address has to be >= 0!", "OrdinalLinkId");
        SetPropertyValue(OrdinalLinkIdPropertyColumnTitle, value.ToString(), OpcControlConnectionAspectColumnValue, OpcControlConnectionAspectColumnTitle);
      }
    }
  }
}
