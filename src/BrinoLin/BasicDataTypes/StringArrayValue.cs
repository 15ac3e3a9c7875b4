namespace BrinoLin.BasicDataTypes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;

    using BrinoLin.Infrastructure.DesignByContract;

    /// <summary>
    /// Represents a Service Parameter which transports an array of string values.
    /// </summary>
    [Serializable]
    public class StringArrayValue : GenericListValueBase<string>, IPersistenceSerializer
    {
        /// <summary>
        /// The only instance of the class representing an "empty" value.
        /// </summary>
        public static readonly StringArrayValue DefaultInstance = new StringArrayValue();

        /// <summary>
        /// Creates an instance of StringArrayValue with default value.
        /// </summary>
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StringArrayValue()
        {
        }

        /// <summary>
        /// Creates an instance of StringArrayValue with the given array of string values.
        /// </summary>
        /// <param name="values">The values.</param>
        public StringArrayValue(IList<string> values)
            : base(values)
        {
        }

        /// <summary>
        /// Gets the item with the given index
        /// </summary>
        /// <param name="index">The item index.</param>
        /// <returns>The string associated with <paramref name="index"/></returns>
        public string this[int index]
        {
            get
            {
                // Explicit check so that DbC.Fail reports the length and index before the array
                // indexer would throw.
                bool inRange = index >= 0 && index < this.Value.Length;

                if (!inRange)
                {
                    DbC.Fail(
                        this,
                        string.Format("Index out of range. Array has length {0}, but index was {1}", Value.Length, index));
                }

                return this.Value[index];
            }
        }

        /// <summary>
        /// Serializes the instance to the given XmlElement.
        /// </summary>
        /// <param name="e">The XmlElement to serialize.</param>
        public void Serialize(XmlElement e)
        {
            foreach (string str in this.Value)
            {
                // Each string becomes its own "Entry" child in list order. Deserialize relies on
                // this element name.
                XmlElement ae = e.OwnerDocument.CreateElement("Entry");
                ae.InnerText = str;
                e.AppendChild(ae);
            }
        }

        /// <summary>
        /// Creates a new StringArrayValue from the 
        /// given XmlElement.
        /// </summary>
        /// <param name="e">The XmlElement to be deserialized</param>
        /// <returns>A new StringArrayValue.</returns>
        public object Deserialize(XmlElement e)
        {
            // ChildNodes includes non-element nodes such as whitespace or comments, and these fail
            // the "Entry" name check.
            XmlNodeList list = e.ChildNodes;
            int count = list.Count;
            string[] strArr = new string[count];

            for (int i = 0; i < count; i++)
            {
                if (list[i].Name != "Entry")
                {
                    DbC.Fail(this, "Cannot deserialize entry");
                }

                // Reached even after DbC.Fail when that does not throw, so a foreign node's text
                // is taken as an entry.
                strArr[i] = list[i].InnerText;
            }

            return new StringArrayValue(strArr);
        }

        /// <summary>
        /// Clone implementation.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            string[] strings = this.CloneInternal();

            return new StringArrayValue(strings);
        }
    }
}
