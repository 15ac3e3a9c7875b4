/*
 * Session-only commissioning container that adds a rule to the inherited DeviceTag: the ".*"
 * pattern accepts any text, so only the 0 to 16 bounds restrict it.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    [SessionOnlyContainer]
    [ApplyTo("DeviceTag",
        typeof(ConstantStringValidationRegexAttribute),
        ".*",
        0,
        16 // Must be 16 octets or less: http://www.fieldbus.org/images/Marketing/Feilds/Device_tag_Issue_a_MJA_20051010.pdf
    )]
	public class CommissioningNodeTagContainer : Adm.DeviceModel.Container.Commissioning.CommissioningNodeTagContainer
    {
		public CommissioningNodeTagContainer() : base() {}
    }
}
