/*
 * Adds no members to DS_66_Enum_DataObjectRecord. Its attributes make Status and Value DA-writable
 * and persistent, and they give Value the DS66_DiscreteStateEnum dynamic enumeration.
 */
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    [ApplyTo("Status", typeof(DAWritableAttribute))]    
    [ApplyTo("Status", typeof(PersistentAttribute))]
    [ApplyTo("Value", typeof(DAWritableAttribute))]
    [ApplyTo("Value", typeof(PersistentAttribute))]
    [ApplyTo("Value", typeof(DynamicEnumerationEnumAttribute), typeof(DS66_DiscreteStateEnum))]
    public class FBMDO_OutParameter : DS_66_Enum_DataObjectRecord
    {
    }
}
