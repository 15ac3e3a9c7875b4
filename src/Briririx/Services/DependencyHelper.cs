namespace Briririx.Services
{
    /// <summary>
    /// Helper class that contains some DataTypes assemblies references. All code depends on these references
    /// </summary>
    public class DependencyHelper
    {
        /// <summary>
        /// Creating the DataTypes helper forces a compile-time and load-time reference to that
        /// assembly.
        /// </summary>
        public DependencyHelper()
        {
            new Briririx.DataTypes.DependencyHelper();
        }
    }
}
