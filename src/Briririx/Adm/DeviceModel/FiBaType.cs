/*
 * Enumeration topology parameter whose values come from FiBaTypeEnum. Its default is the entry
 * with value 0. NoConstraintsAttribute adds no constraint beyond the enumeration itself. The label
 * and help texts are constant resources.
 */
using System;
using PrireLin.Services;
using PrireLin.Services.Implementation.Application;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using Adm = Briririx.Adm.DeviceModel;
using PrireLin.Services.Implementation.Application.Communication;

namespace Briririx.Adm.DeviceModel
{
  public static partial class ParameterTemplates
  {
    public static partial class Topology
    {
      /// <summary>
      /// Type of the field barrier
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantEnumerationDefaultAttribute((Int32)(0))]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.FiBaType.Help", "cf0f3110-695f-41a5-9aa0-24f3287f7104", "Field Barrier Type", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.DynamicEnumerationEnumAttribute(typeof(Briririx.DataTypes.FiBaTypeEnumList.FiBaTypeEnum))]
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.FiBaType.Label", "038f3987-e29b-48ba-bbdb-487664bfc26a", "Field Barrier Type", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
      public class FiBaType : EnumerationDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The default and the allowed enumeration come only from
        /// the attributes above the class.
        /// </summary>
        public FiBaType()
        {

        }
      }
    }
  }
}
