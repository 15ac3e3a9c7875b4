/*
 * Boolean topology switch shown as a radio group. One choice ignores the segment topology settings
 * for diagnostic calculation. The other choice uses the following topology settings. Each state
 * has its own localized text.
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
      /// The default is true, so a new instance starts in the state whose text reads as ignoring
      /// topology settings. The topology values are then not applied until a user selects the other
      /// choice.
      /// </summary>
      [PrireLin.Frameworks.DataObjects.ConstantBooleanDefaultAttribute((Boolean)(true))]
      [PrireLin.Frameworks.DataObjects.ConstantFalseStringAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.FalseString", "7738fb06-4030-4d1d-bac6-d3b4023dd165", "Use following Segment Topology settings", "Online Text shown in a radio group for using the specified topology settings", null)]
      [PrireLin.Frameworks.DataObjects.NoConstraintsAttribute()]
      [PrireLin.Frameworks.DataObjects.ConstantHelpAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.Help", "dd9b53f2-54ae-455e-b20e-690f2ad379f7", "Enable to ignore topology settings for the expert system", "Online Helptext", null)]
      [PrireLin.Frameworks.DataObjects.ConstantLabelAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.Label", "73677041-e280-4695-a56b-79d8a6869938", "Ignore Topology settings", "Online Label", null)]
      [PrireLin.Frameworks.DataObjects.ConstantTrueStringAttribute("Briririx.Adm.DeviceModel", "TopologyContainer.IgnoreTopologySettings.TrueString", "759e7c25-c1c0-4b0d-975e-715a367b58ac", "Ignore Topology settings for diagnostic calculation", "Online Text shown in a radio group for ignoring topology settings", null)]
      public class IgnoreTopologySettings : BooleanDataObject
      { 
        /// <summary>
        /// The constructor adds no state. The default and both radio-group texts come from the
        /// class attributes.
        /// </summary>
        public IgnoreTopologySettings()
        {

        }
      }
    }
  }
}
