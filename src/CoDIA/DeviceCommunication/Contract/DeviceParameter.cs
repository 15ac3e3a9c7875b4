namespace CoDIA.DeviceCommunication.Contract
{
    /// <summary>
    /// A device parameter of the device communication configuration: its name (as the device model
    /// asks for it) and its parameter class (data type, conversion, element count).
    /// </summary>
    public class DeviceParameter
    {
        public string name;
        public ParameterClass _parameterclass;

        public DeviceParameter()
        {
        }

        public DeviceParameter(string name, ParameterClass parameterClass)
        {
            this.name = name;
            _parameterclass = parameterClass;
        }
    }
}
