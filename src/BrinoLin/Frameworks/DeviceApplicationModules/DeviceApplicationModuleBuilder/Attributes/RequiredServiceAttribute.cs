using System;

namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes
{
    /// <summary>
    /// A service the port needs before it initializes (RequiredServices.GetService).
    /// The alias names the port of the device application configuration that provides the service.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequiredServiceAttribute : Attribute
    {
        private readonly string _alias;
        private readonly Type _service;

        public RequiredServiceAttribute(string alias, Type service)
        {
            _alias = alias;
            _service = service;
        }

        /// <summary>
        /// Port alias of the providing module.
        /// </summary>
        public string Alias { get { return _alias; } }

        /// <summary>
        /// Server interface of the service.
        /// </summary>
        public Type Service { get { return _service; } }
    }
}
