namespace PrireLin.DataTypes
{
    /// <summary>
    /// A boolean value with an additional intermediate state.
    /// </summary>
    public enum EBooleanThreeState
    {
        /// <summary>
        /// The numeric values are explicit, so existing members keep their meaning when new ones
        /// are added.
        /// </summary>
        False = 0,
        True = 1,
        Intermediate = 2,
    }
}
