/*
 * Models a tagged item that accepts only Adm objects as children and exposes an Address property
 * stored under the Property Management aspect. The static constructor sets the category and
 * library fields and then ObjectType through its setter, which builds the four-part default type
 * path and the matching regex. The CategoryName and LibraryName setters rebuild only the path, and
 * only when the value differs. A null type structure in the constructor takes the current default.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;

using Briririx.Services;


namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.PF
{
  public class Port : TaggedItem
  {
    #region TPS Library Reference Stuff

    private static string _categoryName;
    private static string _libraryName;
    private static string _objectType;
    private static Regex _objectTypeRegex;
    private static string[] _defaultTypeStructure;

    static Port()
    {
      _categoryName = "P+F Advanced Diagnostic Module";
      _libraryName = "P+F_ADM_Integration 2.1-0";
      ObjectType = "PF Port";
    }

    public static string CategoryName
    {
      get { return _categoryName; }
      set
      {
        if (value != _categoryName)
        {
          _categoryName = value;
          UpdateDefaultTypeStructure();
        }
      }
    }

    public static string LibraryName
    {
      get { return _libraryName; }
      set
      {
        if (value != _libraryName)
        {
          _libraryName = value;
          UpdateDefaultTypeStructure();
        }
      }
    }

    public static string ObjectType
    {
      get { return _objectType; }
      set
      {
        if (value != _objectType)
        {
          _objectType = value;
          UpdateDefaultTypeStructure();
          // The pattern needs at least one character before the object type at the end, so 'Lib/PF
          // Port' matches but 'PF Port' does not.
          _objectTypeRegex = new Regex("^.+" + _objectType + "$");
        }
      }
    }

    public static Regex ObjectTypeRegex
    {
      get { return _objectTypeRegex; }
    }

    private static void UpdateDefaultTypeStructure()
    {
      _defaultTypeStructure = new string[] 
      {
        "Object Types",
        _categoryName,
        _libraryName,
        _objectType
      };
    }

    // Network Object Properties
    public const string AddressPropertyColumnTitle = "Property Management/Property Management.AlvatecPortParameters.Address";
    public const string AddressAspectColumnTitle = "Property Management/Property Management.AspectName";
    public const string AddressAspectColumnValue = "Property Management";

    #endregion


    public Port(string[] typeStructure, string path, AspectPropertyCollection properties)
      : base((typeStructure != null) ? typeStructure : _defaultTypeStructure, path, properties)
    {
    }

    public Port(XmlNode serializedXmlData)
      : base(serializedXmlData)
    {
    }

    /// <summary>
    /// The getter finds the value by property column and aspect value; the setter additionally
    /// passes the aspect column title, which the getter does not need.
    /// </summary>
    public string Address
    {
      get { return GetPropertyValue(AddressPropertyColumnTitle, AddressAspectColumnValue); }
      set { SetPropertyValue(AddressPropertyColumnTitle, value, AddressAspectColumnValue, AddressAspectColumnTitle); }
    }

    protected override void ValidateAddItem(DravevioItem newItem)
    {
      // A port has only childs of the Adm type.
      if (!(newItem is Adm))
        throw new InvalidOperationException(string.Format("'Port' objects may only have 'Adm' objects as childs! It was tried to add '{0}'.", newItem.GetType().ToString()));
      base.ValidateAddItem(newItem);
    }
  }
}
