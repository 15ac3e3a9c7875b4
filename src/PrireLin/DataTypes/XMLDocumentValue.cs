using System;
using System.Xml;
using System.ComponentModel;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.DataTypes
{
   /// <summary>
   /// Encapsulates a C# System.xml.XMLDocument <see cref="XmlDocument"/> for use
   /// of those document as <see cref="CoDIA.DataTypes.DIAObject"/> values.
   ///
   /// XMLDocuments are immutable data types, i.e. to modify the contained value,
   /// you have to use Modify() of the containing DIAObject.
   /// </summary>
   [System.Serializable()]
   public class XmlDocumentValue : GenericValueBase<string>, IPersistenceSerializer
   {
      /// <summary>
      /// One shared empty document backs DefaultInstance and every empty deserialization, so it
      /// must never be modified in place.
      /// </summary>
      static readonly XmlDocument DefaultValue = new XmlDocument();

      /// <summary>
      /// Default instance that can be used to create user-defined variables
      /// or return values without creating multiple objects with likely the same
      /// value.
      /// </summary>
      public static readonly XmlDocumentValue DefaultInstance = new XmlDocumentValue(DefaultValue);

      /// <summary>
      /// Constructor defined to make the Object compatible with .Net reflection services.
      /// Do not use this constructor.
      /// Pleas use the a different Constructor that takes a valid value as parameter.
      /// </summary>
      [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public XmlDocumentValue()
         : base(string.Empty)
      {
          
      }

      /// <summary>
      /// Creates a XML document value holding the given 
      /// XmlDocument value.
      /// </summary>      
      public XmlDocumentValue( System.Xml.XmlDocument value )
         : base( value.OuterXml )
      {
      }

      /// <summary>
      /// Creates a XML document value holding the given document as
      /// string value.
      /// </summary>         
      public XmlDocumentValue( string value )
         : base( value )
      {
      }

      /// <summary>
      /// Gets the value of the XML document held, as XmlDocument.
      /// </summary>
      public XmlDocument Value
      {
         // Each read parses the stored string into a new document, so changes made to the returned
         // document are never written back to this value.
         get
         {
            // Reason for accessing by calling base.Value:
            // (force call of GenericValueBase.Value 
            // to get proper error notifications, recovery etc. inside
            // our derived property)
             var doc = new XmlDocument();
            //Prevent injection of XML-External Entity (XXE)
            doc.XmlResolver = null;
            // An empty stored string yields an empty document instead of a parse error from
            // LoadXml.
            if (!string.IsNullOrEmpty(base.Value))
            {
               // Malformed stored text throws here, on every read, not when the value is
               // constructed.
               doc.LoadXml(base.Value);
            }

            return doc;
         }
      }

      /// <summary>
      /// Gets the value of the XMLDocument as string.
      /// </summary>
      public string StringValue
      {
         get
         {
            // Reason for accessing by calling base.Value:
            // (force call of GenericValueBase.Value 
            // to get proper error notifications, recovery etc. inside
            // our derived property)
            return base.Value;
         }
      }

      /// <summary>
      /// Serializes the XMLDocument
      /// </summary>
      /// <param name="e">The element the document is written to.</param>
      public void Serialize( XmlElement e )
      {
         // The XML is written as escaped text content of the element, not as child nodes, so it
         // round-trips through InnerText in Deserialize.
         e.InnerText = StringValue;
      }

      /// <summary>
      /// Adds to this <see cref="XmlDocumentValue"/> a deserialized <see cref="XmlDocumentValue"/>.
      /// </summary>
      /// <param name="e">The serialized <see cref="XmlDocumentValue"/> representation.</param>
      /// <returns>The deserialized object.</returns>
      public object Deserialize( XmlElement e )
      {
         // Empty content maps to a value built from the shared empty document, so storage never
         // ends up holding an empty-text document in place of that default.
         if (!string.IsNullOrEmpty(e.InnerText))
         {
            return new XmlDocumentValue(e.InnerText);
         }

          return new XmlDocumentValue(DefaultValue);
      }


   }
}
