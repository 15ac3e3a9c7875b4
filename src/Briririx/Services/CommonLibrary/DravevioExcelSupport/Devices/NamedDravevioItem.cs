using System.Xml;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices
{
  /// <summary>
  /// Represents an item in 'DRAVEVIO Excel Library Import' that has a 'Name' property.
  /// </summary>
  public abstract class NamedDravevioItem : DravevioItem
  {
    #region Constants
    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is the name of an object.
    /// </summary>
    public const string NamePropertyColumnTitle = "Name";

    /// <summary>
    /// The name of the aspect column in 'DRAVEVIO Excel Library Import', that has to contain the value specified by <see cref="NameAspectColumnValue" />
    /// in order for the <see cref="NamePropertyColumnTitle"/> to have the correct value.
    /// </summary>
    public const string NameAspectColumnTitle = "Basic Property Name/Name.AspectName";

    /// <summary>
    /// The default value for the aspect column "Name" in 'DRAVEVIO Excel Library Import', that is used to indicate that
    /// that the <see cref="NameAspectColumnTitle"/> holds the actual name of the object.
    /// </summary>
    public const string NameAspectColumnValue = "Name";
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new <see cref="NamedDravevioItem"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="typeStructure">The type structure of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="path">The path to the object in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="properties">The properties of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    public NamedDravevioItem(string[] typeStructure, string path, AspectPropertyCollection properties)
      : base(typeStructure, path, properties)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="NamedDravevioItem"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="serializedXmlData">The serialized <see cref="NamedDravevioItem"/> representation.</param>
    public NamedDravevioItem(XmlNode serializedXmlData)
      : base(serializedXmlData)
    {
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets the name of the object.
    /// <para>
    /// Setting the name property only works when the corresponding
    /// <see cref="NameAspectColumnTitle"/> aspect has the value of the
    /// constant <see cref="NameAspectColumnValue"/>.
    /// </para>
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
      // Reads the "Name" property only within the "Name" aspect, which keeps it apart from other
      // "Name" columns such as a segment's relative name.
      get { return GetPropertyValue(NamePropertyColumnTitle, NameAspectColumnValue); }
      set { SetPropertyValue(NamePropertyColumnTitle, value, NameAspectColumnValue, NameAspectColumnTitle); }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Clears all the properties except the name property.
    /// </summary>
    public void ClearAllPropertiesExceptName()
    {
      // Loops backwards so that RemoveAt does not shift entries that have not been checked yet.
      for (int i = AspectProperties.Count - 1; i >= 0; i--)
      {
        // An entry survives only if all three of aspect, aspect column and property column match
        // the name property; any difference removes it.
        if ((AspectProperties[i].Aspect != NameAspectColumnValue) ||
            (AspectProperties[i].AspectColumn != NameAspectColumnTitle) ||
            (AspectProperties[i].PropertyColumn != NamePropertyColumnTitle))
        {
          AspectProperties.RemoveAt(i);
        }
      }
    }
    #endregion
  }
}
