/*
 * A VariantValueForwarder whose Calculatable override returns true unconditionally, with nothing
 * else changed.
 */
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class ValueForwarder : VariantValueForwarder
    {
		public override bool Calculatable()
		{
			return true;
		}        
    }    
}
