using System.Text.RegularExpressions;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// An interface, which implements a regular expression
    /// </summary>
    public interface IRegexValue
    {
        /// <summary>
        /// Returns a regular expression.
        /// </summary>
        /// <value>The value.</value>
        Regex Value { get; }
    }
}
