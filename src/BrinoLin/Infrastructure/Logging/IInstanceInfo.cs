namespace BrinoLin.Infrastructure.Logging
{
    /// <summary>
    /// Common instance info interface for "instance-aware" entities.
    /// </summary>
    /// <remarks>
    /// Both clients and servers might implement this interface. 
    /// For clients it should return the instance information of its service server instance (if any).
    /// </remarks>
    public interface IInstanceInfo
    {
        /// <summary>
        /// User friendly (and localized) name used in warnings/error messages.
        /// </summary>
        /// <remarks>
        /// Examples:
        /// <list type="bullet">
        /// <item>PF Module name</item>
        /// <item>Equipment name</item>
        /// <item>Controller behaviour name</item>
        /// </list>
        /// </remarks>
        /// <returns>User friendly (and localized) name used in warnings/error messages.</returns>
        string InstanceName();

        /// <summary>
        /// Context information.
        /// </summary>
        /// Example:
        /// <list type="bullet">
        /// <item>If a CommX is executing a CommId then ContextInfo() might return CommID.InstanceName()</item>
        /// </list>
        /// <returns></returns>
        string ContextInfo();
    }
}
