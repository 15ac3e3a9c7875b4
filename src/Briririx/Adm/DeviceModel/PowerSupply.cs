/*
 * Enumeration topology parameter for the segment's power supply. Its values come from
 * PowerSupplyTypeEnum, and its default is the entry with value 6 rather than 0. Unlike the other
 * enumeration parameters here, it does not start at the first value.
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
      /// Power supply of the segment
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.PowerSupply.Label", "69c10735-f411-4dc4-99f8-03cd70cb4c15", "Power Supply", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.ConstantEnumerationDefaultAttribute((Int32)(6))]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.PowerSupply.Help", "86eddd31-4907-4eb6-ac14-c278ce640e5b", "Power Supply", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.DynamicEnumerationEnumAttribute(typeof(Briririx.DataTypes.PowerSupplyTypeEnumList.PowerSupplyTypeEnum))]
      [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
      public class PowerSupply : EnumerationDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The default of 6 and the allowed values come only from
        /// the class attributes.
        /// </summary>
        public PowerSupply()
        {

        }
      }
    }
  }
}
