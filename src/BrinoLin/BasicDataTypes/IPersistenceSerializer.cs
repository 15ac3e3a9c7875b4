using System.Xml;

namespace BrinoLin.BasicDataTypes
{
    /// <summary>
    /// An IPersitenceSerializer interface is similar to IValue and IReferenceData but used 
    /// for persistency serialization only. The main difference to an IValue is that the IPersistenceSerializer
    /// is not interpretable remotely, i.e. the whole content of the DataObject is persisted (see ReferenceData and RDB Persistency)
    /// </summary>
    public interface IPersistenceSerializer
    {
        /// <summary>
        /// Serialization is based on XmlElement (members of the element might include cdata elements with serialized binary data -- though q&d).
        /// </summary>
        /// <param name="e">element for appending the serialized content</param>
        void Serialize(System.Xml.XmlElement e);
        /// <summary>
        /// Deserialization is based on an XmlElement too.
        /// </summary>
        /// <param name="e">Element, the method accesses to get its serialized content</param>
        /// <returns>the deserialized IPersistentSerializer</returns>
        object Deserialize(XmlElement e);
    }
}
