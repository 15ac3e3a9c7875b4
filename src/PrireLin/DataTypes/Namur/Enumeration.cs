namespace PrireLin.DataTypes.Namur
{
    /// <summary>
    /// The NAMUR enumerations under the names the controls compare with; each member is the
    /// <see cref="ENamurStatus"/> value of the same status.
    /// </summary>
    public static class Enumeration
    {
        /// <summary>The NAMUR device status.</summary>
        public enum efDevStatus
        {
            DSFailure = ENamurStatus.Failure
        }
    }
}
