namespace PrireLin.DataTypes
{
    /// <summary>
    /// Utility class for handling conversion of a boolean / three-state value
    /// with regards to <see cref="EBooleanThreeState"/>.
    /// </summary>
    public static class BooleanThreeStateConverter
    {
        /// <summary>
        /// Converts the specified three-state value to a regular boolean value.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <param name="intermediateValue">The value to return in case of
        /// <see cref="EBooleanThreeState.Intermediate"/>, otherwise ignored.</param>
        /// <returns>A regular boolean value; in case the three-state value
        /// is intermediate <paramref name="intermediateValue"/> is returned.</returns>
        public static bool ConvertToBoolean ( EBooleanThreeState value, bool intermediateValue )
        {
            // Intermediate and any other value fall through to the caller's choice, so callers
            // decide how an undetermined state maps to a boolean.
            if ( value == EBooleanThreeState.True )
            {
                return true;
            }
            else if ( value == EBooleanThreeState.False )
            {
                return false;
            }
            else
            {
                return intermediateValue;
            }
        }
    }
}
