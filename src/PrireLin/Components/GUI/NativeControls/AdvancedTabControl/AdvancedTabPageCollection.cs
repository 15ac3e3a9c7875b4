using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// The pages of an <see cref="AdvancedTabControlBase"/>, in the order of its child controls.
    /// </summary>
    public class AdvancedTabPageCollection : IEnumerable
    {
        private readonly AdvancedTabControlBase _owner;

        internal AdvancedTabPageCollection(AdvancedTabControlBase owner)
        {
            _owner = owner;
        }

        private List<AdvancedTabPageBase> Pages
        {
            get
            {
                var pages = new List<AdvancedTabPageBase>();
                foreach (Control c in _owner.Controls)
                {
                    var page = c as AdvancedTabPageBase;
                    if (page != null)
                        pages.Add(page);
                }
                return pages;
            }
        }

        public int Count
        {
            get { return Pages.Count; }
        }

        public AdvancedTabPageBase this[int index]
        {
            get { return Pages[index]; }
        }

        public void Add(AdvancedTabPageBase page)
        {
            _owner.Controls.Add(page);
        }

        /// <summary>Adds the pages at the end, in the order given.</summary>
        public void AddRange(AdvancedTabPageBase[] pages)
        {
            foreach (AdvancedTabPageBase page in pages)
                Add(page);
        }

        /// <summary>The position of the page among the pages, -1 if it is not one of them.</summary>
        public int IndexOf(AdvancedTabPageBase page)
        {
            return Pages.IndexOf(page);
        }

        /// <summary>Puts the page at the position given; the pages from there on move one up.</summary>
        public void Insert(int index, AdvancedTabPageBase page)
        {
            List<AdvancedTabPageBase> pages = Pages;
            _owner.Controls.Add(page);
            if (index < pages.Count)
                _owner.Controls.SetChildIndex(page, _owner.Controls.GetChildIndex(pages[index]));
        }

        public void Remove(AdvancedTabPageBase page)
        {
            _owner.Controls.Remove(page);
        }

        public bool Contains(AdvancedTabPageBase page)
        {
            return page != null && page.Parent == _owner;
        }

        public void Clear()
        {
            foreach (AdvancedTabPageBase page in Pages)
                _owner.Controls.Remove(page);
        }

        public IEnumerator GetEnumerator()
        {
            return Pages.GetEnumerator();
        }
    }
}
