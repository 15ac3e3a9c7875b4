/*
 * Double-valued topology parameter for trunk resistance. Its default is 44.0 and its allowed range
 * runs from 0.0 to 112.0. Unlike the trunk length, zero is allowed. The unit is given by the
 * numeric UnitEnum value on the attribute.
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
      /// Trunk resistance in ohm
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantDoubleDefaultAttribute((Double)(44.0))]
      [PrireLin.Frameworks.DataObjects.ConstantDoubleMaxAttribute((Double)(112.0))]
      [PrireLin.Frameworks.DataObjects.ConstantDoubleMinAttribute((Double)(0.0))]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.TrunkResistance.Help", "40129a32-2f3e-471d-8f4b-4611dfc682ba", "Trunk Resistance", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.TrunkResistance.Label", "ee2387ac-6a95-4630-b8eb-b3bfddf9344e", "Trunk Resistance", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.ConstantUnitAttribute((PrireLin.Services.Units.UnitEnum)(11))]
      public class TrunkResistance : DoubleDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The bounds, the default and the unit come only from the
        /// attributes above the class.
        /// </summary>
        public TrunkResistance()
        {

        }
      }
    }
  }
}
