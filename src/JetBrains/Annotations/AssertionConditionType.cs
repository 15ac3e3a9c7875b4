namespace JetBrains.Annotations
{
    /// <summary>
    /// The condition that an <see cref="AssertionConditionAttribute"/> marks a parameter with:
    /// the assertion method fails unless the parameter meets it.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>The parameter must be true.</summary>
        IS_TRUE = 0,
        /// <summary>The parameter must be null.</summary>
        IS_NULL = 2,
        /// <summary>The parameter must not be null.</summary>
        IS_NOT_NULL = 3,
    }
}
