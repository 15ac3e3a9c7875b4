/*
 * Builds a serializable tree of print nodes, where each node holds a name, child nodes and a
 * parameter list. All four fields are fed into the custom hash data.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Services.Application.DataAccess.PrintService
{
    [Serializable]
    public sealed class PrintTreenode : CustomHashDataServiceParameterBase
    {
        public readonly String Name;
        public readonly IList Subnodes = new ArrayList();
        public readonly IList Parameters = new ArrayList();
        public readonly bool IsRoot;

        public PrintTreenode(string name, bool isRoot = false)
        {
            this.Name = name;
            this.IsRoot = isRoot;
        }

        public PrintTreenode AddSubNode(string caption)
        {
            // Children of the root keep the bare caption, while deeper children prefix their
            // parent's name. For example, a root node's AddSubNode("Page") yields "Page", and that
            // node's AddSubNode("Header") yields "Page - Header". New nodes are never root.
            PrintTreenode node = new PrintTreenode(this.IsRoot ? caption : this.Name + " - " + caption);
            Subnodes.Add(node);
            return node;
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(Subnodes);
            customHashFields.Add(Parameters);
            customHashFields.Add(Name);
            customHashFields.Add(IsRoot);
        }
    }
}
