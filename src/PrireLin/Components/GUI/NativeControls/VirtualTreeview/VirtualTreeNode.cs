using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>
    /// A node of a virtual tree: text, image, tag and the string properties of its definition
    /// (a node is a template of its own: the callers read a node's Properties as a template's),
    /// with child nodes.
    /// </summary>
    public class VirtualTreeNode : VirtualTreeNodeTemplate
    {
        private readonly VirtualTreeNodeCollection _nodes;
        private readonly VirtualTreeNodeTemplate _template;
        private VirtualTreeview _treeView;
        private string _text;
        private Image _image;
        private bool _collapsed;
        private bool _enabled = true;

        public VirtualTreeNode()
        {
            _nodes = new VirtualTreeNodeCollection(this);
        }

        /// <summary>A node with the properties of the template (a copy: the node's own may change).</summary>
        public VirtualTreeNode(VirtualTreeNodeTemplate template) : this()
        {
            _template = template;
            if (template != null)
            {
                foreach (string name in template.Properties.Keys)
                {
                    Properties.Add(name, template.Properties[name]);
                }
                Name = Properties["name"];
                _text = Properties["text"];
                _collapsed = Properties["collapsed"] != null && bool.Parse(Properties["collapsed"]);
            }
        }

        /// <summary>Whether Touch was called on the node (its owner marks nodes it has worked on).</summary>
        public bool Touched { get; private set; }

        /// <summary>Marks the node as worked on (Touched).</summary>
        public void Touch()
        {
            Touched = true;
        }

        public VirtualTreeNodeTemplate Template
        {
            get { return _template; }
        }

        public VirtualTreeNodeCollection Nodes
        {
            get { return _nodes; }
        }

        public VirtualTreeNode Parent { get; internal set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>The item of the view that shows the node (null while no view shows it).</summary>
        public object AssignedNode { get; set; }

        public override string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                NotifyChanged("Text");
            }
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                NotifyChanged("Image");
            }
        }

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                _collapsed = value;
                NotifyChanged("Collapsed");
            }
        }

        /// <summary>
        /// Whether the node can be selected; with the tree's InheritNodeDisabledState a node under
        /// a disabled one counts as disabled too.
        /// </summary>
        public bool Enabled
        {
            get
            {
                VirtualTreeview tree = TreeView;
                if (_enabled && tree != null && tree.InheritNodeDisabledState && Parent != null)
                {
                    return Parent.Enabled;
                }
                return _enabled;
            }
            set
            {
                _enabled = value;
                NotifyChanged("Enabled");
            }
        }

        /// <summary>The tree the node belongs to (that of its root).</summary>
        public VirtualTreeview TreeView
        {
            get
            {
                VirtualTreeNode root = this;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                return root._treeView;
            }
            internal set { _treeView = value; }
        }

        /// <summary>All nodes below this one, depth first, parents before their children.</summary>
        public VirtualTreeNodeCollection GetAllSubNodes()
        {
            VirtualTreeNodeCollection result = new VirtualTreeNodeCollection();
            CollectSubNodes(result);
            return result;
        }

        /// <summary>The first child (with recursive: descendant) whose Tag equals tag, or null.</summary>
        public VirtualTreeNode GetNodeByTag(object tag, bool recursive)
        {
            foreach (VirtualTreeNode child in _nodes)
            {
                if (Equals(child.Tag, tag))
                {
                    return child;
                }
            }
            if (recursive)
            {
                foreach (VirtualTreeNode child in _nodes)
                {
                    VirtualTreeNode found = child.GetNodeByTag(tag, true);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>The first child (with recursive: descendant, depth first) with the name, or null.</summary>
        public VirtualTreeNode GetNodeByName(string name, bool recursive)
        {
            foreach (VirtualTreeNode child in _nodes)
            {
                if (child.Name == name)
                {
                    return child;
                }
                if (recursive)
                {
                    VirtualTreeNode found = child.GetNodeByName(name, true);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public override string ToString()
        {
            return _text ?? Name ?? string.Empty;
        }

        private void CollectSubNodes(VirtualTreeNodeCollection result)
        {
            foreach (VirtualTreeNode child in _nodes)
            {
                result.Add(child);
                child.CollectSubNodes(result);
            }
        }

        private void NotifyChanged(string propertyName)
        {
            VirtualTreeview tree = TreeView;
            if (tree != null)
            {
                tree.OnNodeChanged(this, propertyName);
            }
        }
    }
}
