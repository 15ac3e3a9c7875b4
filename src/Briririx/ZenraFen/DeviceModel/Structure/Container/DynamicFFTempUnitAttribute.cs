/*
 * Restricts the dynamic FFUnitEnum enumeration to the four values passed to the base constructor.
 * It can be applied at most once per class or field.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using System;
    using PrireLin;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
   
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, AllowMultiple = false)]
    public class DynamicFFTempUnitAttribute : DynamicEnumerationEnumAttribute
    {
        public DynamicFFTempUnitAttribute()
            : base(typeof(FFUnitEnum), 1001, 1002, 1000, 1003)
        { }
    }
}
