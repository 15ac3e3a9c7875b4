using System;

namespace CoDIA.DeviceCommunication.Contract
{
    /// <summary>
    /// The class of a device parameter: the value type the device model sees (Tdatatype), the
    /// converter between it and the device's bytes (Tconversionclass, an IConvertDatatype), and how
    /// many elements one value holds.
    /// </summary>
    public class ParameterClass
    {
        public Type Tdatatype;
        public Type Tconversionclass;
        public int elementcount = 1;

        public ParameterClass()
        {
        }

        public ParameterClass(Type datatype, Type conversionClass, int elementCount)
        {
            Tdatatype = datatype;
            Tconversionclass = conversionClass;
            elementcount = elementCount;
        }
    }
}
