/*
 * Wraps a LocalizedImage in the GenericValueBase container and writes it to and reads it from XML.
 * The constructors build the image from a resource namespace and an id, plus an optional uuid and
 * meta info. Serialize appends Namespace and Id child elements to a given element, and Deserialize
 * reads the first elements with those tags back into a new instance. Only the namespace and id are
 * written and read, so a deserialized instance holds whatever the two-argument LocalizedImage
 * constructor sets for the other fields.
 */
using System;
using System.Xml;
using BrinoLin.Infrastructure.Localization;

namespace BrinoLin.BasicDataTypes
{
  [Serializable]
  public class LocalizedImageValue :
    GenericValueBase<LocalizedImage>,
    IPersistenceSerializer
  {
    private static readonly LocalizedImage DefaultValue = LocalizedImage.Empty;

    public static readonly LocalizedImageValue Empty = new LocalizedImageValue(DefaultValue);

    public LocalizedImageValue(string resourceNamespace, string id)
      : base(new LocalizedImage(resourceNamespace, id))
    {
    }

    public LocalizedImageValue(string resourceNamespace, string id, string uuid)
      : base(new LocalizedImage(resourceNamespace, id, uuid))
    {
    }

    public LocalizedImageValue(string resourceNamespace, string id, string uuid,
      string metaInfo)
      : base(new LocalizedImage(resourceNamespace, id, uuid, metaInfo))
    {
    }

    /// <summary>
    /// Calling this is a compile-time error, because the Obsolete attribute's error flag is true.
    /// </summary>
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public LocalizedImageValue() : base(DefaultValue)
    {
    }

    public LocalizedImageValue(LocalizedImage data) : base(data)
    {
    }


    public string ResourceNamespace
    {
      get { return Value.ResourceNamespace; }
    }


    public string Id
    {
      get { return Value.Id; }
    }


    public string Uuid
    {
      get { return Value.Uuid; }
    }


    /// <summary>
    /// Appends to e, so e must belong to a document; calling this twice on the same element adds a
    /// second pair of Namespace and Id children.
    /// </summary>
    public void Serialize(XmlElement e)
    {
      XmlElement namespaceElement = e.OwnerDocument.CreateElement("Namespace");
      namespaceElement.InnerText = ResourceNamespace;
      e.AppendChild(namespaceElement);

      XmlElement idElement = e.OwnerDocument.CreateElement("Id");
      idElement.InnerText = Id;
      e.AppendChild(idElement);
    }

    public object Deserialize(XmlElement e)
    {
      // GetElementsByTagName searches all descendants in document order, so the first Namespace
      // element anywhere under e is used; if there is none, the indexer yields null and reading
      // InnerText throws NullReferenceException.
      XmlElement namespaceElement = e.GetElementsByTagName("Namespace")[0] as XmlElement;
      string resourceNamespace = namespaceElement.InnerText;

      XmlElement idElement = e.GetElementsByTagName("Id")[0] as XmlElement;
      string id = idElement.InnerText;

      return new LocalizedImageValue(resourceNamespace, id);
    }
  }
}
