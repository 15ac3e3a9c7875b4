using System.Xml;

using BrinoLin.Infrastructure.Logging;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.PF
{
  /// <summary>
  /// Represents an item in 'DRAVEVIO Excel Library Import' with a valid name a recommended tag (Property Management).
  /// </summary>
  public abstract class TaggedItem : NamedDravevioItem
  {
    #region Constants
    /// <summary>
    /// The name of the property column in 'DRAVEVIO Excel Library Import', whose value is recommended tag name of a device (Property Management).
    /// </summary>
    public const string TagPropertyColumnTitle = "tag";

    /// <summary>
    /// The name of the aspect column in 'DRAVEVIO Excel Library Import', that has to contain the value specified by <see cref="TagAspectColumnValue" />
    /// in order for the <see cref="TagPropertyColumnTitle"/> to have the correct value.
    /// </summary>
    public const string TagAspectColumnTitle = "Property Management/Property Management.AspectName";

    /// <summary>
    /// The default value for the aspect column "Property Management" in 'DRAVEVIO Excel Library Import', that is used to indicate that
    /// that the <see cref="TagAspectColumnTitle"/> holds the recommended tag name of the object.
    /// </summary>
    public const string TagAspectColumnValue = "Property Management";
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new <see cref="TaggedItem"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="typeStructure">The type structure of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="path">The path to the object in 'DRAVEVIO Excel Library Import'.</param>
    /// <param name="properties">The properties of the object as specified in 'DRAVEVIO Excel Library Import'.</param>
    public TaggedItem(string[] typeStructure, string path, AspectPropertyCollection properties)
      : base(typeStructure, path, properties)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="TaggedItem"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="serializedXmlData">The serialized <see cref="TaggedItem"/> representation.</param>
    public TaggedItem(XmlNode serializedXmlData)
      : base(serializedXmlData)
    {
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets the recommended tag name of the object.
    /// <para>
    /// Setting the name property only works when the corresponding
    /// <see cref="TagAspectColumnTitle"/> aspect has the value of the
    /// constant <see cref="TagAspectColumnValue"/>.
    /// </para>
    /// </summary>
    /// <value>The name.</value>
    public string TagName
    {
      // The "tag" property is read and written only under the "Property Management" aspect.
      get { return GetPropertyValue(TagPropertyColumnTitle, TagAspectColumnValue); }
      set { SetPropertyValue(TagPropertyColumnTitle, value, TagAspectColumnValue, TagAspectColumnTitle); }
    }
    #endregion
  }
}
