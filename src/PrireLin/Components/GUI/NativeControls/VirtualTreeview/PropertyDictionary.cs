using System.Collections;
using System.Collections.Generic;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>
    /// The string properties of a virtual tree node or template (the attributes of its XML
    /// definition), in the order they were added; a missing name reads as null.
    /// </summary>
    public class PropertyDictionary : IEnumerable
    {
        private readonly List<string> _names = new List<string>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string this[string name]
        {
            get
            {
                string value;
                return name != null && _values.TryGetValue(name, out value) ? value : null;
            }
            set { Add(name, value); }
        }

        public ICollection<string> Keys
        {
            get { return _names.AsReadOnly(); }
        }

        public int Count
        {
            get { return _names.Count; }
        }

        /// <summary>Sets the property; a name given twice keeps the later value.</summary>
        public void Add(string name, string value)
        {
            if (!_values.ContainsKey(name))
            {
                _names.Add(name);
            }
            _values[name] = value;
        }

        public bool Contains(string name)
        {
            return name != null && _values.ContainsKey(name);
        }

        public void Remove(string name)
        {
            if (_values.Remove(name))
            {
                _names.Remove(name);
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (string name in _names)
            {
                yield return new DictionaryEntry(name, _values[name]);
            }
        }
    }
}
