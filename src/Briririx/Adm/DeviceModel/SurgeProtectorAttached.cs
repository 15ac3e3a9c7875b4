/*
 * Boolean topology parameter that marks whether a surge protector with diagnostics is attached to
 * the trunk. Its default is true, so a new instance counts the protector in diagnostic
 * calculation. NoConstraintsAttribute adds no further check.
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
      /// Defines the existence of Surge Protector attached to trunk
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantBooleanDefaultAttribute((Boolean)(true))]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.SurgeProtectorAttached.Help", "3b0940fb-1e57-423a-b8a6-38db1a473f5a", "Enable to consider Surge Protector for diagnostic calculation", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.SurgeProtectorAttached.Label", "7db1a66e-449c-4cb5-ac5e-2d29ee92372b", "Surge Protector with Diagnostic attached to trunk", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
      public class SurgeProtectorAttached : BooleanDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The default, the label and the help come from the class
        /// attributes.
        /// </summary>
        public SurgeProtectorAttached()
        {

        }
      }
    }
  }
}
