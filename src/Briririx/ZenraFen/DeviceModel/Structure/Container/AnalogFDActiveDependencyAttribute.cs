namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    /// <summary>
    /// Attaches AnalogFdActiveDependency: the active conditions and the two limits (argument
    /// paths) and the status reported while the limit is active.
    /// </summary>
    public class AnalogFDActiveDependencyAttribute : ParameterDependencyAttribute
    {
        public AnalogFDActiveDependencyAttribute(string active, string low, string high, ENamurStatus failure)
            : base(typeof(AnalogFdActiveDependency), new object[] { failure }, active, low, high)
        {
        }
    }
}
