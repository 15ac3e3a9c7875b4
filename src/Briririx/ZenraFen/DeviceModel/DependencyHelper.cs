/*
 * Constructing it creates an instance of the Adm device model's DependencyHelper and discards it.
 */
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel
{
    public class DependencyHelper
    {
        public DependencyHelper()
        {
            new Briririx.Adm.DeviceModel.DependencyHelper();            
        }
    }
}
