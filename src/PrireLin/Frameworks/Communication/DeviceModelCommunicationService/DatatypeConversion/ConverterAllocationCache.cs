using System;
using System.Collections.Generic;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion
{
    /// <summary>
    /// One converter instance a conversion class, made on first use and shared after that.
    /// </summary>
    public static class ConverterAllocationCache
    {
        private static readonly Dictionary<Type, IConvertDatatype> _converters = new Dictionary<Type, IConvertDatatype>();

        /// <summary>
        /// The converter of the conversion class; null when the class is no IConvertDatatype.
        /// </summary>
        public static IConvertDatatype GetDatatypeConverter(Type conversionClass)
        {
            if (conversionClass == null)
                return null;
            lock (_converters)
            {
                IConvertDatatype converter;
                if (!_converters.TryGetValue(conversionClass, out converter))
                {
                    converter = Activator.CreateInstance(conversionClass) as IConvertDatatype;
                    _converters[conversionClass] = converter;
                }
                return converter;
            }
        }

        private static readonly Dictionary<Type, object> _genericConverters = new Dictionary<Type, object>();

        /// <summary>
        /// The shared instance of any other conversion class (e.g. a register address conversion),
        /// made on first use.
        /// </summary>
        public static object GetGenericConverter(Type conversionClass)
        {
            if (conversionClass == null)
                return null;
            lock (_genericConverters)
            {
                object converter;
                if (!_genericConverters.TryGetValue(conversionClass, out converter))
                {
                    converter = Activator.CreateInstance(conversionClass);
                    _genericConverters[conversionClass] = converter;
                }
                return converter;
            }
        }
    }
}
