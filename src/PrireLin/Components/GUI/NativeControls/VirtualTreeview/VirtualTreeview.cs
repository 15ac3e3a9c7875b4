using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>
    /// The node model of a tree view, loaded from an XML tree definition:
    /// &lt;VirtualTreeview&gt; with &lt;NodeTemplates&gt; (&lt;NodeTemplate id=".." .../&gt;) and nested
    /// &lt;Node .../&gt; elements. A node takes the attributes of the template it names with
    /// "template", then its own; "name", "text" and "collapsed" set Name, Text and Collapsed, and a
    /// node with "specialNode" is kept in SpecialNodes under that value. Loaded with a template filter,
    /// a node whose "filter" attribute (names separated by ',' or ';') does not name it is left out
    /// with its children; a node without one is always loaded.
    /// </summary>
    public class VirtualTreeview : Component
    {
        private readonly VirtualTreeNode _rootNode = new VirtualTreeNode();
        private readonly Dictionary<string, VirtualTreeNode> _specialNodes = new Dictionary<string, VirtualTreeNode>();
        private XmlNode _templatesDefinition;
        private string _templateFilter;
        private VirtualTreeNode _selectedNode;
        private int _updateLevel;
        private bool _changedDuringUpdate;

        public VirtualTreeview()
        {
            _rootNode.TreeView = this;
        }

        public event VirtualTreeNodeCreationEventHandler NodeCreating;

        public event VirtualTreeNodeEventHandler NodeCreated;

        public event VirtualTreeNodeChangingEventHandler SelectedNodeChanging;

        public event VirtualTreeNodeChangedEventHandler SelectedNodeChanged;

        public event VirtualTreeNodePropertyChangedEventHandler NodePropertyChanged;

        /// <summary>The nodes, their texts, images or states changed (not raised between BeginUpdate and EndUpdate).</summary>
        public event EventHandler TreeChanged;

        /// <summary>The invisible root; the top-level nodes are its children.</summary>
        public VirtualTreeNode RootNode
        {
            get { return _rootNode; }
        }

        public bool InheritNodeDisabledState { get; set; }

        public IDictionary<string, VirtualTreeNode> SpecialNodes
        {
            get { return _specialNodes; }
        }

        /// <summary>
        /// The selected node. Setting it raises SelectedNodeChanging, whose handler may cancel the
        /// switch, then SelectedNodeChanged; a disabled node is not selected.
        /// </summary>
        public VirtualTreeNode SelectedNode
        {
            get { return _selectedNode; }
            set
            {
                if (value == _selectedNode || (value != null && !value.Enabled))
                {
                    return;
                }
                VirtualTreeNodeChangingEventArgs changing = new VirtualTreeNodeChangingEventArgs(_selectedNode, value);
                if (SelectedNodeChanging != null)
                {
                    SelectedNodeChanging(this, changing);
                }
                if (changing.Cancel)
                {
                    return;
                }
                VirtualTreeNode oldNode = _selectedNode;
                _selectedNode = value;
                if (SelectedNodeChanged != null)
                {
                    SelectedNodeChanged(this, new VirtualTreeNodeChangedEventArgs(oldNode, value));
                }
            }
        }

        /// <summary>Removes all nodes, templates and the selection.</summary>
        public void ClearAll()
        {
            _rootNode.Nodes.Clear();
            _specialNodes.Clear();
            _templatesDefinition = null;
            _selectedNode = null;
            OnTreeChanged();
        }

        /// <summary>Adds the nodes of the tree definition below the root.</summary>
        public void LoadTemplate(XmlDocument definition)
        {
            LoadTemplate(definition, null);
        }

        /// <summary>Adds the nodes of the tree definition that the filter takes (all with a null filter) below the root.</summary>
        public void LoadTemplate(XmlDocument definition, string templateFilter)
        {
            _templateFilter = templateFilter;
            XmlNode root = definition.SelectSingleNode("/VirtualTreeview");
            if (root == null)
            {
                throw new ArgumentException("The document holds no VirtualTreeview element.", "definition");
            }
            _templatesDefinition = root.SelectSingleNode("NodeTemplates");
            BeginUpdate();
            try
            {
                AddNodes(root, _rootNode);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BeginUpdate()
        {
            _updateLevel++;
        }

        public void EndUpdate()
        {
            if (_updateLevel > 0 && --_updateLevel == 0 && _changedDuringUpdate)
            {
                _changedDuringUpdate = false;
                OnTreeChanged();
            }
        }

        /// <summary>All nodes of the tree, depth first, parents before their children.</summary>
        public VirtualTreeNodeCollection GetAllNodes()
        {
            return _rootNode.GetAllSubNodes();
        }

        /// <summary>All nodes of the tree with the name.</summary>
        public VirtualTreeNodeCollection GetNodesByName(string name)
        {
            VirtualTreeNodeCollection result = new VirtualTreeNodeCollection();
            foreach (VirtualTreeNode node in _rootNode.GetAllSubNodes())
            {
                if (node.Name == name)
                {
                    result.Add(node);
                }
            }
            return result;
        }

        /// <summary>The tree as a definition LoadTemplate reads: the templates, the nodes with their properties and collapsed states.</summary>
        public XmlDocument Serialize(VirtualTreeViewComponents components)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("VirtualTreeview");
            document.AppendChild(root);
            if (_templatesDefinition != null)
            {
                root.AppendChild(document.ImportNode(_templatesDefinition, true));
            }
            WriteNodes(document, root, _rootNode);
            return document;
        }

        internal void OnStructureChanged()
        {
            OnTreeChanged();
        }

        internal void OnNodeChanged(VirtualTreeNode node, string propertyName)
        {
            if (NodePropertyChanged != null)
            {
                NodePropertyChanged(this, new VirtualTreeNodePropertyChangedEventArgs(node, propertyName));
            }
            OnTreeChanged();
        }

        private void OnTreeChanged()
        {
            if (_updateLevel > 0)
            {
                _changedDuringUpdate = true;
                return;
            }
            if (TreeChanged != null)
            {
                TreeChanged(this, EventArgs.Empty);
            }
        }

        private void AddNodes(XmlNode parentDefinition, VirtualTreeNode parent)
        {
            foreach (XmlNode definition in parentDefinition.ChildNodes)
            {
                if (definition.NodeType != XmlNodeType.Element || definition.Name != "Node" || !FilterTakes(definition))
                {
                    continue;
                }
                VirtualTreeNodeTemplate template = new VirtualTreeNodeTemplate();
                XmlAttribute templateId = definition.Attributes["template"];
                if (templateId != null && _templatesDefinition != null)
                {
                    template.AddAttributes(_templatesDefinition.SelectSingleNode("NodeTemplate[@id='" + templateId.Value + "']"));
                }
                template.AddAttributes(definition);

                VirtualTreeNodeCreationEventArgs creation = new VirtualTreeNodeCreationEventArgs(template);
                if (NodeCreating != null)
                {
                    NodeCreating(this, creation);
                }
                VirtualTreeNode node = creation.NewNode ?? new VirtualTreeNode(template);
                parent.Nodes.Add(node);
                string special = node.Properties["specialNode"];
                if (special != null)
                {
                    _specialNodes[special] = node;
                }
                if (NodeCreated != null)
                {
                    NodeCreated(this, new VirtualTreeNodeEventArgs(node));
                }
                AddNodes(definition, node);
            }
        }

        private bool FilterTakes(XmlNode definition)
        {
            XmlAttribute filter = definition.Attributes["filter"];
            if (_templateFilter == null || filter == null)
            {
                return true;
            }
            foreach (string name in filter.Value.Split(',', ';'))
            {
                if (name.Trim() == _templateFilter)
                {
                    return true;
                }
            }
            return false;
        }

        private static void WriteNodes(XmlDocument document, XmlElement parentElement, VirtualTreeNode parent)
        {
            foreach (VirtualTreeNode node in parent.Nodes)
            {
                XmlElement element = document.CreateElement("Node");
                foreach (string name in node.Properties.Keys)
                {
                    element.SetAttribute(name, node.Properties[name]);
                }
                if (node.Name != null)
                {
                    element.SetAttribute("name", node.Name);
                }
                if (node.Text != null)
                {
                    element.SetAttribute("text", node.Text);
                }
                element.SetAttribute("collapsed", node.Collapsed.ToString());
                parentElement.AppendChild(element);
                WriteNodes(document, element, node);
            }
        }
    }
}
