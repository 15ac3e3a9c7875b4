using System;
using System.Text.RegularExpressions;
using System.Xml;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.PF
{
  /// <summary>
  /// Represents the MINEMEX ADM in the 'DRAVEVIO Excel Library Import'.
  /// </summary>
  public class Adm : TaggedItem
  {
    #region Constants
    #region Address
    /// <summary>
    /// The name of the aspect column in 'DRAVEVIO Excel Library Import', that has to contain the value specified by <see cref="PropertyManagementAspectColumnValue" />
    /// in order for the <see cref="AddressPropertyColumnTitle"/> to have the correct value.
    /// </summary>
    public const string PropertyManagementAspectColumnTitle = "Property Management/Property Management.AspectName";

    /// <summary>
    /// The default value for the aspect column "Property Management" in 'DRAVEVIO Excel Library Import', that is used to indicate that
    /// that the <see cref="PropertyManagementAspectColumnTitle"/> holds the address of the device.
    /// </summary>
    public const string PropertyManagementAspectColumnValue = "Property Management";

    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is the address of a device.
    /// </summary>
    public const string AddressPropertyColumnTitle = "Property Management/Property Management.HART.slaveAddress";
    #endregion

    #region Segment Tags
    #region Segment 1
    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is the recommended tag of (virtual) Segment 1.
    /// </summary>
    public const string Segment1PropertyColumnTitle = "Property Management/Property Management.AdmParameters.Segment1Tag";
    #endregion
    #region Segment 2
    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is the recommended tag of (virtual) Segment 2.
    /// </summary>
    public const string Segment2PropertyColumnTitle = "Property Management/Property Management.AdmParameters.Segment2Tag";
    #endregion
    #region Segment 3
    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is the recommended tag of (virtual) Segment 3.
    /// </summary>
    public const string Segment3PropertyColumnTitle = "Property Management/Property Management.AdmParameters.Segment3Tag";
    #endregion
    #region Segment 4
    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is the recommended tag of (virtual) Segment 4.
    /// </summary>
    public const string Segment4PropertyColumnTitle = "Property Management/Property Management.AdmParameters.Segment4Tag";
    #endregion
    #endregion

    #region Tag suffix
    /// <summary>
    /// The suffix a tag gets, if it is imported again.
    /// </summary>
    public const string TagSuffix = "_ADM";

    /// <summary>
    /// The minimum Segment ID.
    /// </summary>
    public const int MinSegmentId = 0;

    /// <summary>
    /// The maximum Segment ID.
    /// </summary>
    public const int MaxSegmentId = 3;
    #endregion
    #endregion

    #region static fields

    #region Category Name
    /// <summary>
    /// These static defaults are shared by every Adm instance. Changing them through the static
    /// properties affects all Adm objects created afterwards.
    /// </summary>
    private static string _categoryName = "MINEMEX Advanced Diagnostic Module";
    #endregion Category Name

    #region Library Name
    private static string _libraryName = "MINEMEX_ADM_Integration 2.1-0";
    #endregion Library Name

    #region Object Type
    private static string _objectType = "PF ADM";
    #endregion Object Type

    #region Object Type Regex
    /// <summary>
    /// The regex matches any object type path that ends in the object type. The object type is not
    /// escaped, so any regex characters in it act as regex syntax.
    /// </summary>
    private static Regex _objectTypeRegex = new Regex("^.+" + _objectType + "$");
    #endregion Object Type Regex

    #region default Type Structure
    private static string[] _defaultTypeStructure = new string[4] { "Object Types", 
      _categoryName, _libraryName, _objectType };
    #endregion default Type Structure

    #endregion static fields

    #region Fields

    /// <summary>
    /// One helper per instance, created in every constructor, because SegmentTags returns it
    /// without a null check.
    /// </summary>
    private SegmentTagAccessHelper segmentTagAccessor;

    #endregion Fields

    #region Constructor
    /// <summary>
    /// Initializes a new <see cref="Adm"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="typeStructure">The type structure of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="path">The path to the object in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="properties">The properties of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    public Adm(string[] typeStructure, string path, AspectPropertyCollection properties)
      : base((typeStructure != null) ? typeStructure : _defaultTypeStructure, path, properties)
    {
      // A null typeStructure falls back to the current static default structure.
      segmentTagAccessor = new SegmentTagAccessHelper(this);
    }

    /// <summary>
    /// Initializes a new <see cref="Adm"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="serializedXmlData">The serialized <see cref="Adm"/> representation.</param>
    public Adm(XmlNode serializedXmlData)
      : base(serializedXmlData)
    {
      segmentTagAccessor = new SegmentTagAccessHelper(this);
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
        // Setting the same value does nothing, so the default structure is not rebuilt without
        // need.
        if (value != _categoryName)
        {
          _categoryName = value;
          // The array is rebuilt rather than changed in place, so items already built from the old
          // array keep their structure.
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
          // The regex is rebuilt only when the object type changes, since the category and library
          // names are not part of it.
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
    /// Gets or sets the address of the device.
    /// </summary>
    /// <value>The address.</value>
    public int Address
    {
      get
      {
        // An empty or missing address returns -1. A value that is not numeric throws a
        // FormatException from Convert.
        string address = GetPropertyValue(AddressPropertyColumnTitle, PropertyManagementAspectColumnValue);
        if (address != null && address.Length > 0)
          return Convert.ToInt32(address);
        return -1;
      }
      set
      {
        // Negative values are rejected, so -1 can only come back from the getter when the address
        // is unset.
        if (value < 0)
          throw new ArgumentException("Address has to be >= 0!", "Address");

        SetPropertyValue(AddressPropertyColumnTitle, value.ToString(),
                         PropertyManagementAspectColumnValue, PropertyManagementAspectColumnTitle);
      }
    }

    /// <summary>
    /// Gets the segment tags. 
    /// <para><b>Remarks:</b> Setting a Segment tag only works if
    /// it is called after the extraction of the ID from the Segment tags has been done.</para>
    /// </summary>
    /// <value>The segment tags.</value>
    public SegmentTagAccessHelper SegmentTags
    {
      get { return segmentTagAccessor; }
    }

    ///<inheritdoc/>
    public override bool ItemsOrdered
    {
      get { return true; }
    }
    #endregion

    /// <summary>
    /// Returns the tag with one trailing "_ADM" removed, for example "FT101_ADM" becomes "FT101".
    /// </summary>
    public string GetRawTagName()
    {
      return GetRawTagName(TagName);
    }

    public static string GetRawTagName(string tagName)
    {
      // Only one trailing suffix is removed: "X_ADM_ADM" becomes "X_ADM". A null tag throws.
      if (tagName.EndsWith(TagSuffix))
        return tagName.Remove(tagName.Length - TagSuffix.Length, TagSuffix.Length);

      return tagName;
    }

    /// <summary>
    /// Going from segment index 3 down to 0 and moving each match to the front leaves the matched
    /// segments in order 0,1,2,3, ahead of any segments that did not match.
    /// </summary>
    public void SortSegments()
    {
      for (int i = 3; i >= 0; i--)
      {
        // Only the first segment with a matching name gets the id; a segment whose tag matches
        // none of the four keeps its old SegmentId.
        var name = segmentTagAccessor[i];
        for (int j = 0; j < Items.Count; j++)
        {
          if (Items[j] is Segment && (Items[j] as Segment).Name == name)
          { 
            (Items[j] as Segment).SegmentId = i;

            // Move it to position 0
            var item = Items[j];
            // Safe inside the loop only because the break stops iteration right after the move.
            Items.RemoveAt(j);
            Items.Insert(0, item);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns null when the id is out of range or no segment carries it. SortSegments must run
    /// first, or all ids are -1.
    /// </summary>
    public Segment GetSegmentBySegmentID(int segmentID)
    {
      // The range matches MinSegmentId to MaxSegmentId.
      if (segmentID >= 0 && segmentID <= 3)
      {
        for (int i = 0; i < Items.Count; i++)
          if (Items[i] is Segment && (Items[i] as Segment).SegmentId == segmentID)
            return Items[i] as Segment;
      }
      return null;
    }

    /// <inheritdoc/>
    protected override void ValidateAddItem(DravevioItem newItem)
    {
      // Only Segment children are allowed, and at most four of them, one per segment tag column.
      if (!(newItem is Segment))
        throw new InvalidOperationException(
          String.Format("'Adm' objects may only have 'Segment' objects as childs! It was tried to add '{0}'.", newItem.GetType().ToString()));

      // Checked before the base class validates, so a fifth segment is rejected here.
      if (Items.Count >= 4)
        throw new InvalidOperationException(
          "'Adm' objects only support up to 4 'Segment' objects as childs!");

      base.ValidateAddItem(newItem);
    }

    #region SegmentTagAccessHelper
    /// <summary>
    /// Helper class to access the Segment tags of an <see cref="Adm"/>.
    /// </summary>
    public sealed class SegmentTagAccessHelper
    {
      #region Field declarations
      /// <summary>
      /// Reads and writes go straight through to the owner's properties; the helper holds no tag
      /// values of its own.
      /// </summary>
      Adm owner;
      #endregion

      #region Constructor (internal)
      /// <summary>
      /// Initializes a new <see cref="SegmentTagAccessHelper"/> instance with the passed object as owner.
      /// </summary>
      /// <param name="owner">The owner (<see cref="Adm"/> instance of this helper class.</param>
      internal SegmentTagAccessHelper(Adm owner)
      {
        this.owner = owner;
      }
      #endregion

      #region Properties
      /// <summary>
      /// Segment Tags property names.
      /// </summary>
      static readonly string[] PropertyNames = new string[] {	Segment1PropertyColumnTitle, 
                                                                Segment2PropertyColumnTitle,
                                                                Segment3PropertyColumnTitle,
                                                                Segment4PropertyColumnTitle,
                                                              };

      ///<summary>
      /// Gets or sets the specified segment tag.
      /// </summary>
      public string this[int segmentIndex]
      {
        get
        {
          // Only the upper bound is checked, so a negative index throws IndexOutOfRangeException
          // from the array instead.
          if (segmentIndex >= PropertyNames.Length)
            throw new ArgumentOutOfRangeException("SegmentTags", segmentIndex, "Must be between 0 and " + (PropertyNames.Length - 1).ToString());
          return owner.GetPropertyValue(PropertyNames[segmentIndex], PropertyManagementAspectColumnValue);
        }
        set
        {
          if (segmentIndex >= PropertyNames.Length)
            throw new ArgumentOutOfRangeException("SegmentTags", segmentIndex, "Must be between 0 and " + (PropertyNames.Length - 1).ToString());
          // Segment tags are written under the "Property Management" aspect, the same one used for
          // the address.
          owner.SetPropertyValue(PropertyNames[segmentIndex], value,
                                 PropertyManagementAspectColumnValue, PropertyManagementAspectColumnTitle);
        }
      }
      #endregion
    }
    #endregion
  }
}
