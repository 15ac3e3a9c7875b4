/*
 * Enumeration topology parameter for the trunk cable. Its values come from CableTypeEnum, and its
 * default is the entry with value 0. NoConstraintsAttribute adds no further check beyond the
 * enumeration.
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
      /// Trunk cable
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.TrunkCable.Label", "824ec87f-77de-44bd-b64e-6a1788515aa2", "Trunk Cable", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.ConstantEnumerationDefaultAttribute((Int32)(0))]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.TrunkCable.Help", "143a55ca-9231-4696-b0a6-f187360f2e0b", "Trunk Cable", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.DynamicEnumerationEnumAttribute(typeof(Briririx.DataTypes.CableTypeEnumList.CableTypeEnum))]
      [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
      public class TrunkCable : EnumerationDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The cable enumeration and its default come only from the
        /// attributes above the class.
        /// </summary>
        public TrunkCable()
        {

        }
      }
    }
  }
}
