/*
 * Double-valued topology parameter for trunk length. Its default is 200.0 and its allowed range
 * runs from 1.0 to 1900.0, so zero is rejected. The unit is given by the numeric UnitEnum value on
 * the attribute.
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
      /// Trunk length in meter
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantDoubleDefaultAttribute((Double)(200.0))]
      [PrireLin.Frameworks.DataObjects.ConstantDoubleMaxAttribute((Double)(1900.0))]
      [PrireLin.Frameworks.DataObjects.ConstantDoubleMinAttribute((Double)(1.0))]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.TrunkLength.Help", "7201045f-819e-47be-9ad0-34cbb5314941", "Trunk Length", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.TrunkLength.Label", "73fda270-1729-4f87-9593-54685a315384", "Trunk Length", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.ConstantUnitAttribute((PrireLin.Services.Units.UnitEnum)(10))]
      public class TrunkLength : DoubleDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The range, the default and the unit come from the class
        /// attributes.
        /// </summary>
        public TrunkLength()
        {

        }
      }
    }
  }
}
