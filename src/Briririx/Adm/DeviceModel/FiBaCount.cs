/*
 * Unsigned 16-bit topology parameter for the number of field barriers. Its default and minimum are
 * both 1, so zero is rejected. Its maximum of 4 is set through the Dynamic form of the attribute,
 * unlike the Constant form used for the minimum and default.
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
      /// Count of field barrier within the segment
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.FiBaCount.Help", "42a5d055-ecc3-4a96-abd9-31529aaad11f", "Field Barrier Count", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.FiBaCount.Label", "1662429b-d5dc-49fa-a199-44a7b278c16f", "Field Barrier Count", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.ConstantU16DefaultAttribute((UInt16)(1))]
      [PrireLin.Frameworks.DataObjects.ConstantU16MinAttribute((UInt16)(1))]
      [PrireLin.Frameworks.DataObjects.DynamicU16MaxAttribute((UInt16)(4))]
      public class FiBaCount : U16DataObject
      { 
        /// <summary>
        /// The constructor adds no state. Every rule for this value comes from the class
        /// attributes.
        /// </summary>
        public FiBaCount()
        {

        }
      }
    }
  }
}
