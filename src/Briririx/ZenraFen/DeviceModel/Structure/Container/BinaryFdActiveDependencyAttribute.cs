namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    /// <summary>
    /// Attaches BinaryFdActiveDependency: the active conditions and the map (argument paths) and
    /// the status reported while the input's condition is active.
    /// </summary>
    public class BinaryFdActiveDependencyAttribute : ParameterDependencyAttribute
    {
        public BinaryFdActiveDependencyAttribute(string active, string map, ENamurStatus failure)
            : base(typeof(BinaryFdActiveDependency), new object[] { failure }, active, map)
        {
        }
    }
}
