/*
 * Defines the DS_65 base record that formats Value with two decimals, for example 3.14159 shown as
 * 3.14.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

    [ProcessClassAttributes, ApplyTo("Value", typeof(ConstantFormatStringAttribute), "{0:0.00}")]
    public class FormatedDS65DataObject : DS_65_DataObjectRecord
    {
    }

}
