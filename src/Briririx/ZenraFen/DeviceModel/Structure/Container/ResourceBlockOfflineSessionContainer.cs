/*
 * Session-only resource block. It adds the session DGW parameters, a localized block name built
 * from BLOCK_TAG, and ten FD condition entries. After base decoration, Decorate assigns each entry
 * one FDConditionsEnum value in the order that Enum.GetValues returns them.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  [SessionOnlyContainer]
  [ProcessClassAttributes]
  public class ResourceBlockOfflineSessionContainer : ResourceBlockOfflineContainerBase
  {
    public DgwResourceBlockSessionOfflineContainer DgwResourceBlockParameters;

    #region Smu-Definitions
    /// <summary>
    /// The text comes from the format "Resource ({0})" with BLOCK_TAG inserted, so a tag of FT-101
    /// would show as Resource (FT-101).
    /// </summary>
    [NoConstraints]
    [BlockNameDependency("BLOCK_TAG", "Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.BlockName.Format", "eee89481-1a93-4058-b5ac-aa4973fdf217", "Resource ({0})", "Format specifier for the Block Name of the ResourceBlock")]
    public LocalizedStringDataObject BlockName;

    /// <summary>
    /// Ten entries are created. The index i receives the i-th enum value.
    /// </summary>
    [DataObjectContainerArray(10)]
    public FDConditionOfflineContainer[] FDCondition;
    #endregion

    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      // Enum.GetValues sorts values by their unsigned magnitude, not by declaration order, so
      // FDCondition[0] gets the smallest FDConditionsEnum value.
      Array conditions = Enum.GetValues(typeof(FDConditionsEnum)) as uint[];
      for (int i = 0; i < conditions.Length; i++)
      {
        // Because the loop runs over the enum's values, FDConditionsEnum must have no more than
        // ten values, or the index passes the array's length.
        FDCondition[i].Condition.Value = (FDConditionsEnum)conditions.GetValue(i);
      }
    }
  }
}
