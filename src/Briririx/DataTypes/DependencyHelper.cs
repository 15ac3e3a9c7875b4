namespace Briririx.DataTypes
{
    /// <summary>
    /// Created by Briririx.Services.DependencyHelper so that code using the services also
    /// references the data types. Holds nothing.
    /// </summary>
    public class DependencyHelper
    {
    }
}
