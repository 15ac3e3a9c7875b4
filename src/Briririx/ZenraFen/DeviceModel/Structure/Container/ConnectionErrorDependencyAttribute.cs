namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    /// <summary>
    /// Attaches ConnectionErrorDependency: the record's child that takes the status, the error flag
    /// and the error code (argument paths), and the mask of the code's bits; with the child and the
    /// error flag alone, ConnectionErrorForwarder.
    /// </summary>
    public class ConnectionErrorDependencyAttribute : ParameterDependencyAttribute
    {
        public ConnectionErrorDependencyAttribute(string elementName, string errorFlag, string code, uint mask)
            : base(typeof(ConnectionErrorDependency), new object[] { elementName, mask }, errorFlag, code)
        {
        }

        public ConnectionErrorDependencyAttribute(string elementName, string errorFlag)
            : base(typeof(ConnectionErrorForwarder), new object[] { elementName }, errorFlag)
        {
        }
    }
}
