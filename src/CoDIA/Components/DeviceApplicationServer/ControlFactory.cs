using System;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;

namespace CoDIA.Components.DeviceApplicationServer
{
    /// <summary>
    /// Names the control of a GUI module (its assembly and class) that the host creates.
    /// </summary>
    public class ControlFactory : IControlFactory
    {
        private readonly Type _controlType;

        public ControlFactory(Type controlType)
        {
            _controlType = controlType;
        }

        public string GetControlClass()
        {
            return _controlType.FullName;
        }

        public string GetControlAssembly()
        {
            return _controlType.Assembly.FullName;
        }
    }
}
