// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Components.ObjectPointerCollection):
// the named data sources a report template can use.
using System.Collections.Generic;

namespace PerpetuumSoft.Reporting.Components
{
    public class ObjectPointerCollection
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();
        private readonly List<string> _names = new List<string>();

        public ObjectPointerCollection(string[] names, object[] objects)
        {
            for (int i = 0; i < names.Length; i++)
                this[names[i]] = objects[i];
        }

        /// <summary>The data source of the name (null where there is none); setting adds or replaces it.</summary>
        public object this[string name]
        {
            get
            {
                object value;
                return _objects.TryGetValue(name, out value) ? value : null;
            }
            set
            {
                if (!_objects.ContainsKey(name))
                    _names.Add(name);
                _objects[name] = value;
            }
        }

        /// <summary>Removes the data source of the name (none there: nothing happens).</summary>
        public void Remove(string name)
        {
            _names.Remove(name);
            _objects.Remove(name);
        }

        /// <summary>The names of the data sources, in the order they were added.</summary>
        public string[] Names
        {
            get { return _names.ToArray(); }
        }
    }
}
