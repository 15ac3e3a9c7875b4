using System.Xml;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>
    /// The definition a virtual tree node is created from: the attributes of its &lt;Node&gt;
    /// element, on top of those of the &lt;NodeTemplate&gt; it names with "template".
    /// </summary>
    public class VirtualTreeNodeTemplate
    {
        private readonly PropertyDictionary _properties = new PropertyDictionary();

        public VirtualTreeNodeTemplate()
        {
        }

        /// <summary>Takes the attributes of the element (a NodeTemplate or a Node).</summary>
        public VirtualTreeNodeTemplate(XmlNode definition)
        {
            AddAttributes(definition);
        }

        public PropertyDictionary Properties
        {
            get { return _properties; }
        }

        /// <summary>The text of the node (a template's "text" attribute; a node's own text).</summary>
        public virtual string Text
        {
            get { return _properties["text"]; }
            set { _properties["text"] = value; }
        }

        public string Id
        {
            get { return _properties["id"]; }
        }

        internal void AddAttributes(XmlNode definition)
        {
            if (definition == null || definition.Attributes == null)
            {
                return;
            }
            foreach (XmlAttribute attribute in definition.Attributes)
            {
                _properties.Add(attribute.Name, attribute.Value);
            }
        }
    }
}
