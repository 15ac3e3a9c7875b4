/*
 * Models a tagged item whose only allowed children are Port objects, with a default type path
 * built from static category, library and object-type names. The static constructor fills the
 * category and library fields directly and then sets ObjectType through its setter, which rebuilds
 * the four-part default path and the matching regex. Changing CategoryName or LibraryName later
 * rebuilds only the path. Constructors given a null type structure take the current default path.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.PF
{
  /// <summary>
  /// An ALVATEC object, it has ports as children
  /// </summary>
  public class Alvatec : TaggedItem
  {
    #region TPS Library Reference Stuff

    private static string _categoryName;
    private static string _libraryName;
    private static string _objectType;
    private static Regex _objectTypeRegex;
    private static string[] _defaultTypeStructure;

    /// <summary>
    /// ObjectType is set last because its setter builds the path from the category and library
    /// fields, which must already hold values.
    /// </summary>
    static Alvatec()
    {
      _categoryName = "P+F Advanced Diagnostic Module";
      _libraryName = "P+F_ADM_Integration 2.1-0";
      ObjectType = "PF ALVATEC";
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
          // Requires at least one character before the object type at the end: 'Lib/PF ALVATEC'
          // matches, 'PF ALVATEC' alone does not.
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

    #endregion


    public Alvatec(string[] typeStructure, string path, AspectPropertyCollection properties)
      : base((typeStructure != null) ? typeStructure : _defaultTypeStructure, path, properties)
    {
    }

    public Alvatec(XmlNode serializedXmlData)
      : base(serializedXmlData)
    {
    }

    protected override void ValidateAddItem(DravevioItem newItem)
    {
      // An Alvatec has only childs of the Port type.
      if (!(newItem is Port))
        throw new InvalidOperationException(string.Format("'Alvatec' objects may only have 'Port' objects as childs! It was tried to add '{0}'.", newItem.GetType().ToString()));
      base.ValidateAddItem(newItem);
    }
  }
}
