using System;
using System.Collections.Generic;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// Data type for a single entry in a BitEnumerationList
    /// </summary>
    [Serializable]
    public class BitEnumerationListEntry : CustomHashDataServiceParameterBase, ICloneable
    {
        /// <summary>
        /// Instantiate BitEnumerationListEntry via reflection 
        /// </summary>
        public BitEnumerationListEntry()
            : this(LocalizedStringValue.Empty, LocalizedStringValue.Empty, 0, true, true)
        {
        }

        /// <summary>
        /// Instance external BitEnumerationListEntry, the image is {}
        /// </summary>
        /// <param name="label">Label of the enumeration</param>
        /// <param name="help">Help context of the enumeration value</param>
        /// <param name="value">Value of the enumeration</param>
        public BitEnumerationListEntry(LocalizedStringValue label, LocalizedStringValue help, uint value)
            : this(label, help, value, true, true)
        {
        }

        /// <summary>
        /// Instance external BitEnumerationListEntry, the image is {}
        /// </summary>
        /// <param name="label">Label of the enumeration</param>
        /// <param name="help">Help context of the enumeration value</param>
        /// <param name="value">Value of the enumeration</param>
        /// <param name="visible">True -> enumeration list entry is visible</param>
        public BitEnumerationListEntry(LocalizedStringValue label, LocalizedStringValue help, uint value, bool visible)
            : this(label, help, value, visible, true)
        {
        }

        /// <summary>
        /// Instance external BitEnumerationListEntry, the image is {}
        /// </summary>
        /// <param name="label">Label of the enumeration</param>
        /// <param name="help">Help context of the enumeration value</param>
        /// <param name="value">Value of the enumeration</param>
        /// <param name="visible">True -> enumeration list entry is visible</param>
        /// <param name="selectable">True -> enumeration list entry is selectable</param>
        public BitEnumerationListEntry(LocalizedStringValue label, LocalizedStringValue help, uint value, bool visible, bool selectable)
            : this(label, LocalizedImageValue.Empty, help, value, visible, selectable)
        {
            // These fields were already set by the chained constructor; repeating the assignment
            // has no further effect.
            _label = label;
            _help = help;
            _value = new U32Value(value);
            _visible = visible;
            _selectable = selectable;
        }

        /// <summary>
        /// Instance external BitEnumerationListEntry
        /// </summary>
        /// <param name="label">Label of the enumeration</param>
        /// <param name="image">Image of the enumeration</param>
        /// <param name="help">Help context of the enumeration value</param>
        /// <param name="value">Value of the enumeration</param>
        /// <param name="visible">True -> enumeration list entry is visible</param>
        /// <param name="selectable">True -> enumeration list entry is selectable. If the visibility of this list entry depends
        /// on another service parameter this flag indicates if the list entry is also selectable if it is not visible.</param>
        public BitEnumerationListEntry(LocalizedStringValue label, LocalizedImageValue image, LocalizedStringValue help, uint value,
            bool visible, bool selectable)
        {
            _label = label;
            // Only this constructor sets the image. The other constructors pass
            // LocalizedImageValue.Empty here.
            _image = image;
            _help = help;
            _value = new U32Value(value);
            _visible = visible;
            _selectable = selectable;
        }

        /// <summary>
        /// Returns the enumerations Label.
        /// </summary>
        public override string ToString()
        {
            return _label.DefaultText;
        }

        /// <summary>
        /// See interface ICloneable.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy. Label, help, image and the U32Value are shared with the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Gets or Sets the label
        /// </summary>
        public LocalizedStringValue Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Gets or sets the image
        /// </summary>
        public LocalizedImageValue Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// Gets or Sets the help text 
        /// </summary>
        public LocalizedStringValue Help
        {
            get { return _help; }
            set { _help = value; }
        }

        /// <summary>
        /// Gets the list entry value
        /// </summary>
        public U32Value Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Gets or sets the visibility of this enumeration. If the enumeration is not visible, it may still
        /// exist and can be used just not directly displayed.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Gets or sets if the entry is selectable. Even if it is not visible.
        /// </summary>
        public bool Selectable
        {
            get { return _selectable; }
            set { _selectable = value; }
        }

        /// <summary>
        /// compares value bit by bit to be vontained in other or vice versa
        /// </summary>
        /// <returns>true if this.value is conatined in value</returns>
        public bool IsContainedIn(CoDIAValue value)
        {
            DbC.Require(this, value is U32Value, "BitEnumerationListEntry can only check against U32Values");
            // The cast is safe only when DbC.Require throws on failure; otherwise a non-U32Value
            // ends in a NullReferenceException.
            return IsContainedIn((value as U32Value).Value);
        }

        /// <summary>
        /// compares value bit by bit to be vontained in other or vice versa
        /// </summary>
        /// <returns>true if this.value is conatined in value</returns>
        public bool IsContainedIn(uint value)
        {
            // True when any bit overlaps, not when all bits are contained. For example, 0x3
            // against 0x2 gives true, and a value of 0 always gives false.
            return ((_value.Value & value) != 0);
        }

        /// <summary>
        /// combines the value of the passed entry with this entry
        /// </summary>
        /// <returns>Entry with combined value. Remainders are just copies</returns>
        public BitEnumerationListEntry Combine(BitEnumerationListEntry entry)
        {
            DbC.RequireParameterNotNull(this, entry);
            return Combine(entry.Value.Value);
        }

        /// <summary>
        /// combines the value of the passed value with this entry's value
        /// </summary>
        /// <returns>Entry with combinde value. Remainders are just copies</returns>
        public BitEnumerationListEntry Combine(uint value)
        {
            // Bitwise OR into a new entry; this instance is unchanged. For example, 0x1 combined
            // with 0x4 gives 0x5.
            return new BitEnumerationListEntry(_label, _image, _help, _value.Value | value, _visible, _selectable);
        }

        /// <summary>
        /// combines the value of the passed entries
        /// </summary>
        /// <returns>combined entry.value</returns>
        static public U32Value Combine(IList<BitEnumerationListEntry> entries)
        {
            DbC.RequireParameterNotNull(typeof(BitEnumerationListEntry), entries);
            // An empty list yields 0.
            uint result = 0;

            foreach (BitEnumerationListEntry entry in entries)
            {
                result |= entry.Value.Value;
            }
            return new U32Value(result);
        }
        #region private members
        private readonly U32Value _value;
        private LocalizedStringValue _label;
        private LocalizedStringValue _help;
        private LocalizedImageValue _image;
        private bool _visible;
        private bool _selectable;
        #endregion

        /// <summary>
        /// Hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
        {
            // The image is not part of the hash, so entries that differ only by image hash the
            // same.
            customHashFields.Add(_label);
            customHashFields.Add(_help);
            customHashFields.Add(_value);
            customHashFields.Add(_visible);
            customHashFields.Add(_selectable);
        }

    }
}
