using System;

namespace AlleLix
{
    /// <summary>
    /// This tag encapsulates a tag, which normally is either a port or a dma.
    /// </summary>
    [Serializable]
    public sealed class Tag : ICloneable
    {
        private string _tagname;
        public String Tagname
        {
            get { return _tagname; }
            set { 
                if (value != null)
                {
                    // Names are held at exactly 32 characters. Longer ones are cut, shorter ones
                    // are right-padded with spaces, and null becomes 32 spaces. Example: "P1" is
                    // stored as "P1" plus 30 spaces.
                    if (value.Length > 32)
                        _tagname = value.Remove(32, value.Length - 32);
                    else
                        _tagname = value.PadRight(32);
                }
                else
                    _tagname = string.Empty.PadRight(32);
            }
        }

        public Tag(string t)
        {
            // Assigning through the property applies the 32-character rule at construction as
            // well.
            Tagname = t;
        }


        public override string ToString()
        {
            // Trailing padding is trimmed for display, so an unset tag prints as an empty string.
            if (_tagname == null)
                return string.Empty;
            else
                return _tagname.TrimEnd();
        }

        public override bool Equals(object obj)
        {
            // This calls the static two-argument Equals below, which compares the padded names.
            return Tag.Equals(this, obj);
        }

        public override int GetHashCode()
        {
            int hashcode = 0;
            if (_tagname != null)
                hashcode = _tagname.GetHashCode();
            return hashcode;
        }

        /// <summary>
        /// This method takes in account any null reference on any side or both-sides
        /// and therefore is useful to test for equality.
        /// </summary>
        /// <param name="a">Object to be compared with b.</param>
        /// <param name="b">Object to be compared with a.</param>
        /// <returns>If either or both references to a or b are null but not both both not null then
        /// the respective non-null reference will be compared agains 'null' via a.EqualsOperator(b);
        /// If all are null then true will be returned.</returns>
        public static bool Equals(Object a, Object b)
        {
            if (a == null && b == null)
                return true;
            else if (a == null || b == null)
                return false;
            else if (a.GetType() != typeof(Tag) && b.GetType() != typeof(Tag)) 
                return a.Equals(b);
            else  
            {
                Tag aTag = a as Tag;
                Tag bTag = b as Tag;
                // If only one side is a Tag, the other side casts to null and the result is false.
                if (aTag == null && bTag == null)
                    return true;
                else if (aTag == null || bTag == null)
                    return false;
                else if (String.Equals(aTag._tagname, bTag._tagname))
                    return true;
                else
                    return false;
            }
        }

        #region [ICloneable member function]
        /// <summary>
        /// Create a deep copy of the current instance.
        /// </summary>
        /// <returns>Deep Copy of instance as object. Needs <cast>ing to concrete type.</returns>
        public Object Clone()
        {
            // The padded name passes through the setter unchanged because it is already 32
            // characters long.
            return new Tag(_tagname);
        }
        #endregion      

    }
}
