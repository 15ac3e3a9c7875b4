namespace Briririx.DataTypes
{
    /// <summary>
    /// Value sets of the ADM device model's I32 enumeration parameters.
    /// </summary>
    public static class I32EnumValues
    {
        /// <summary>The trunk of a segment.</summary>
        public enum TrunkTypes
        {
            UserDefined
        }

        /// <summary>The bus coupler type of a modular segment: IS trunk, no trunk (dummy), unknown.</summary>
        public enum ModularBusCouplerType
        {
            Unknown,
            Real_IS,
            Dummy
        }
    }
}
