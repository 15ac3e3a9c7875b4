/*
 * Enumeration topology parameter for the measure position within the segment. Its values come from
 * MeasurePositionEnum, and its default is the entry with value 0. NoConstraintsAttribute adds no
 * further check.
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
      /// Measure position within the segment
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantEnumerationDefaultAttribute((Int32)(0))]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.MeasurePosition.Help", "2e68ac57-eee7-49fb-b06f-61aa9778e265", "Measure Position", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.MeasurePosition.Label", "df4d940b-2314-45e8-a607-506877d5d13a", "Measure Position", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.DynamicEnumerationEnumAttribute(typeof(Briririx.DataTypes.MeasurePositionEnumList.MeasurePositionEnum))]
      [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
      public class MeasurePosition : EnumerationDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The enumeration, the default, the label and the help come
        /// from the attributes above the class.
        /// </summary>
        public MeasurePosition()
        {

        }
      }
    }
  }
}
