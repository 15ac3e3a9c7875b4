using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// A name in a list the user picks from, with whether it is picked (the ports to scan).
    /// </summary>
    [Serializable]
    public class SelectableString : ICloneable
    {
        public readonly string Name;
        public readonly bool Selected;

        public SelectableString(string name, bool selected)
        {
            Name = name;
            Selected = selected;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
