/*
 * Declares AdmSelector, an unconstrained U16 data object field, in a sealed class.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;


namespace Briririx.ZenraFen.DeviceModel.Structure
{
    public sealed class ParameterTemplates
    {
        /// <summary>
        /// Private, so no code outside the class can create an instance.
        /// </summary>
        private ParameterTemplates()
        {
        }

        [NoConstraints]
        public U16DataObject AdmSelector;
    }
}
