/*
 * Holds one custom value: an identifier, label and group fixed at construction, plus a value that
 * stays writable afterwards. Group and value default to null when omitted.
 */
using PfdctCore;

namespace SolneBex
{
    internal class PfdcpCustomValue : IPfdctCustomValue
    {
        public PfdcpCustomValue(string id, string label, string group = null, object value = null)
        {
            this.id = id;
            this.label = label;
            this.group = group;
            this.value = value;
        }

        private string id;
        public string Id
        {
            get { return id; }
        }

        private string label;
        public string Label
        {
            get { return label; }
        }

        private string group;
        public string Group
        {
            get { return group; }
        }

        private object value;
        public object Value
        {
            get { return value; }
            // Only Value can change after construction, so an entry can be updated in place while
            // its Id stays the key that PfdcpCustomValuesCollection matches on.
            set { this.value = value; }
        }
    }
}
