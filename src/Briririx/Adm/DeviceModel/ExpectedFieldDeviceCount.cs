/*
 * Unsigned 16-bit topology parameter for a count of field devices. Its default is 0 and its
 * allowed range is 0 to 32. Label and help text come from localized resources under the
 * MaximumFieldDeviceCount keys.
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
      /// It is the maximum possible count of field devices connected to the segment, up to 32.
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantU16DefaultAttribute((UInt16)(0))]
      [PrireLin.Frameworks.DataObjects.ConstantU16MaxAttribute((UInt16)(32))]
      [PrireLin.Frameworks.DataObjects.ConstantU16MinAttribute((UInt16)(0))]
      [PrireLin.Frameworks.DataObjects.DynamicHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.MaximumFieldDeviceCount.Help", "32e12edf-4abd-4df8-aff7-cc2e389ff08b", "Maximum Field Device Count", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.DynamicLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.MaximumFieldDeviceCount.Label", "f329d122-8b59-43e1-9a4b-1c790a495fe7", "Maximum Field Device Count", "Online Label", null)]
      public class ExpectedFieldDeviceCount : U16DataObject
      { 
        /// <summary>
        /// The constructor adds no state. Default, range, label and help come only from the class
        /// attributes, which the data-object framework reads.
        /// </summary>
        public ExpectedFieldDeviceCount()
        {

        }
      }
    }
  }
}
