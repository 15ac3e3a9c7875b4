using System;
using System.Text.RegularExpressions;
using System.Xml;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.PF
{
  /// <summary>
  /// Represents an DRAVEVIO Xls Excel segment (DD Parameter Segment).
  /// </summary>
  public class Segment : NamedDravevioItem
  {
    #region Constants
    #region RelativeName
    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is the relative name of the object (usually the name from --Parameter-- column in 'DRAVEVIO Excel Library Import').
    /// </summary>
    public const string RelativeNamePropertyColumnTitle = "Name";

    /// <summary>
    /// The name of the aspect column in 'DRAVEVIO Excel Library Import', that has to contain the value specified by <see cref="RelativeNameAspectColumnValue" />
    /// in order for the <see cref="RelativeNamePropertyColumnTitle"/> to have the correct value.
    /// </summary>
    public const string RelativeNameAspectColumnTitle = "Basic Property Name/Relative Name.AspectName";

    /// <summary>
    /// The default value for the aspect column "Relative Name" in 'DRAVEVIO Excel Library Import', that is used to indicate that
    /// that the <see cref="RelativeNameAspectColumnTitle"/> holds the relative name of the object.
    /// </summary>
    public const string RelativeNameAspectColumnValue = "Relative Name";

    /// <summary>
    /// The value format string to generate the segment's <see cref="NamedDravevioItem.Name"/> based on its
    /// <see cref="SegmentId"/>.
    /// </summary>
    private const string RelativeNameValueFormatString = "Segment{0}";
    #endregion
    #endregion

    #region static fields
    #region Category Name
    /// <summary>
    /// These static defaults are separate from the Adm ones; changing Adm.CategoryName does not
    /// change them.
    /// </summary>
    private static string _categoryName = "MINEMEX Advanced Diagnostic Module";
    #endregion Category Name

    #region Library Name
    private static string _libraryName = "MINEMEX_ADM_Integration 2.1-0";
    #endregion Library Name

    #region Object Type
    private static string _objectType = "PF ADM Segment";
    #endregion Object Type

    #region Object Type Regex
    private static Regex _objectTypeRegex = new Regex("^.+" + _objectType + "$");
    #endregion Object Type Regex

    #region default Type Structure
    private static string[] _defaultTypeStructure = new string[4] { "Object Types", 
      _categoryName, _libraryName, _objectType };
    #endregion default Type Structure

    #endregion static fields

    #region Fields

    /// <summary>
    /// -1 means no id has been given yet. The relative name is not parsed back from the properties
    /// when loading.
    /// </summary>
    private int segmentId = -1;

    #endregion Fields

    #region Constructor
    /// <summary>
    /// Initializes a new <see cref="Segment"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="typeStructure">The type structure of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="path">The path to the object in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="properties">The properties of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    public Segment(string[] typeStructure, string path, AspectPropertyCollection properties)
      : base((typeStructure != null) ? typeStructure : _defaultTypeStructure, path, properties)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="Segment"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="serializedXmlData">The serialized <see cref="Segment"/> representation.</param>
    public Segment(XmlNode serializedXmlData)
      : base(serializedXmlData)
    {
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the name of the category.
    /// </summary>
    /// <value>The name of the category.</value>
    public static string CategoryName
    {
      get { return _categoryName; }
      set
      {
        if (value != _categoryName)
        {
          _categoryName = value;
          _defaultTypeStructure = new string[4] { "Object Types", 
                                                  _categoryName, _libraryName, _objectType };
        }
      }
    }

    /// <summary>
    /// Gets or sets the name of the library.
    /// </summary>
    /// <value>The name of the library.</value>
    public static string LibraryName
    {
      get { return _libraryName; }
      set
      {
        if (value != _libraryName)
        {
          _libraryName = value;
          _defaultTypeStructure = new string[4] { "Object Types", 
                                                  _categoryName, _libraryName, _objectType };
        }
      }
    }

    /// <summary>
    /// Gets or sets the type of the object.
    /// </summary>
    /// <value>The type of the object.</value>
    public static string ObjectType
    {
      get { return _objectType; }
      set
      {
        if (value != _objectType)
        {
          _objectType = value;
          _defaultTypeStructure = new string[4] { "Object Types", 
                                                  _categoryName, _libraryName, _objectType };
          _objectTypeRegex = new Regex("^.+" + _objectType + "$");
        }
      }
    }

    /// <summary>
    /// Gets the object type regex.
    /// </summary>
    /// <value>The object type regex.</value>
    public static Regex ObjectTypeRegex
    {
      get
      {
        return _objectTypeRegex;
      }
    }

    /// <summary>
    /// Gets or sets the segment ID.
    /// <para>A negative value removes the relative name of the segment.</para>
    /// </summary>
    public int SegmentId
    {
      get
      {
        return segmentId;
      }
      set
      {
        // Setting the same value does nothing, so an existing relative name is not rewritten.
        if (value != segmentId)
        {
          segmentId = value;
          // The relative name counts from 1: id 0 gives "Segment1" and id 3 gives "Segment4".
          if (segmentId >= 0)
            SetPropertyValue(RelativeNamePropertyColumnTitle, String.Format(RelativeNameValueFormatString, segmentId + 1), RelativeNameAspectColumnValue, RelativeNameAspectColumnTitle);
          else
          {
            // A negative id removes the relative name property instead of writing "Segment0" or a
            // lower number.
            var prop = AspectProperties.GetProperty(RelativeNamePropertyColumnTitle, RelativeNameAspectColumnValue);
            if (prop != null)
              AspectProperties.Remove(prop);
          }
        }
      }
    }

    /// <summary>
    /// Gets the relative name of the object.
    /// </summary>
    public string RelativeName
    {
      get { return GetPropertyValue(RelativeNamePropertyColumnTitle, RelativeNameAspectColumnValue); }
    }

    /// <inheritdoc/>
    public override bool IsContainerItem
    {
      // Segments cannot hold child items.
      get { return false; }
    }
    #endregion
  }
}
