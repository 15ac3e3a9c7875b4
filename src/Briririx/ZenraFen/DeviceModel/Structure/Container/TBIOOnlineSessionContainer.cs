/*
 * Builds the session-only view of the IO transducer block and tags it with the DeviceIO_TB_Block
 * tree communication context. The status values form a chain of dependencies. BlockOverallStatus
 * combines IOParameters.XD_ERROR with BLOCK_ERR, and BlockOverallStatusIcon derives from
 * BlockOverallStatus. The two Tree values derive from RB_MODE_BLK.TARGET together with that status
 * and that icon. Decorate restricts the mode block in the same way as the Adm block.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
  using System;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using System.Xml.Serialization;
  using BrinoLin.BasicDataTypes;
  using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.Communication;
  using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;

  [SessionOnlyContainer]
  [TreenodeCommContext(@"Area", "DeviceIO_TB_Block")]
  public class TBIOOnlineSessionContainer : Briririx.ZenraFen.DeviceModel.Structure.Container.ZenraFenBlock {

    [NoConstraints]
    [BlockNameDependency(@"BLOCK_TAG_LowPrio", @"Briririx.ZenraFen.DeviceModel.Strings", @"TB_IO.BlockName.Format", @"5a7ff0be-e88e-478b-b8ae-28f926da535b", @"IO ({0})", @"Format specifier for the Block Name of the ResourceBlock")]
    public LocalizedStringDataObject BlockName;

    public TBIOParametersOnlineSessionContainer IOParameters;

    /// <summary>
    /// Depends on BlockOverallStatus, so it follows the combined XD_ERROR and BLOCK_ERR value
    /// rather than BLOCK_ERR alone. Its other input is RB_MODE_BLK.TARGET.
    /// </summary>
    [NoConstraints]
    [VirtualDeviceParameterAttribute]
    [Dependency(typeof(TreeBlockOverallStatusDependency), new String[] { @"RB_MODE_BLK.TARGET", @"BlockOverallStatus" })]
    public GenericNonExtendableBitEnumerationDataObject<Briririx.DataTypes.ZenraFen.BlockOverallStatusBitEnum> TreeBlockOverallStatus;

    [NoConstraints]
    [VirtualDeviceParameterAttribute]
    [Dependency(typeof(TreeBlockOverallStatusIconDependency), new String[] { @"RB_MODE_BLK.TARGET", @"BlockOverallStatusIcon" })]
    public GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ZenraFen.BlockOverallStatusEnum> TreeBlockOverallStatusIcon;

    /// <summary>
    /// Unlike the Tree values, this dependency is marked UsedForConstraints. This icon is in turn
    /// an input of TreeBlockOverallStatusIcon.
    /// </summary>
    [SessionOnlyDataObject]
    [VirtualDeviceParameterAttribute]
    [NoConstraints]
    [Dependency(typeof(BlockOverallStatusIconDependency), EConstraintDependencyUsage.UsedForConstraints, new String[] { @"BlockOverallStatus" })]
    public GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ZenraFen.BlockOverallStatusEnum> BlockOverallStatusIcon;

    [NoConstraints]
    [VirtualDeviceParameterAttribute]
    [ConstantLabelAttribute(@"Briririx.ZenraFen.DeviceModel.Strings", @"TBIO.BlockOverallStatus", @"a8fbc535-49b7-4abd-80f4-1c7cce4a2cb5", @"BlockOverallStatus", @"Label combined Device Parameters XD_ERROR and Block Error")]
    [ConstantHelp(@"Briririx.ZenraFen.DeviceModel.Strings", @"TBIO.BlockOverallStatus.Help", @"e1675a28-0c7e-4c13-adf1-382ec0332129", @"BlockOverallStatus Help", @"Help text combined Device Parameters XD_ERROR and Block Error")]
    [Dependency(typeof(CombineXDErrorAndBlockErrorDependency), new String[] { @"IOParameters.XD_ERROR", @"BLOCK_ERR"})]
    public GenericNonExtendableBitEnumerationDataObject<Briririx.DataTypes.ZenraFen.BlockOverallStatusBitEnum> BlockOverallStatus;


    /// <summary>
    /// Uses the same mask as the Adm block, written here as the literal 136 four times. TARGET and
    /// NORMAL receive it as their visible mask, and PERMITTED receives it as its default and
    /// initial value, so all four must be changed together.
    /// </summary>
    public override void Decorate(String name, Boolean forceInternal, DecorationFinishedHandler initializationFinished, Boolean isSession)
    {
      // call decoration of parent class
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      this.MODE_BLK.TARGET.SetVisibleMask(136, typeof(PrireLin.Services.ProtocolSpecific.FF.EBlockMode));
      this.MODE_BLK.NORMAL.SetVisibleMask(136, typeof(PrireLin.Services.ProtocolSpecific.FF.EBlockMode));

      this.MODE_BLK.PERMITTED.Default = 136u;
      this.MODE_BLK.PERMITTED.InitialVariantValue = new U32Value(136u);
    }
  }
}
