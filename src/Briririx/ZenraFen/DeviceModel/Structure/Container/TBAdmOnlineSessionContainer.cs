/*
 * Builds the session-only tree of the Adm transducer block: a block name, a System sub-container,
 * four Segment containers, a Commissioning container and two status values derived through
 * dependencies. TreeXDStatus depends on RB_MODE_BLK.TARGET and System.XD_STATUS, and
 * BlockOverallStatusIcon depends on BLOCK_ERR. After the base decoration, Decorate narrows the
 * modes offered by MODE_BLK.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container {
  using System;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using System.Xml.Serialization;
  using BrinoLin.BasicDataTypes;
  using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
  using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
  using PrireLin.Frameworks.DataObjects.Communication;

  [SessionOnlyContainer]
  public class TBAdmOnlineSessionContainer : Briririx.ZenraFen.DeviceModel.Structure.Container.ZenraFenBlock {

    [NoConstraints]
    [BlockNameDependency(@"BLOCK_TAG_LowPrio", @"TransducerBlockAdm", @"Briririx.ZenraFen.DeviceModel.Strings", @"TBAdm.BlockName.Format", @"34ce9e43-02e9-47b5-86a2-2e1f29ef8d23", @"Adm {1} ({0})", @"Format specifier for the Block Name of the TB ADM")]
    public LocalizedStringDataObject BlockName;

    public TBAdmSystemOnlineSessionContainer System;

    [DynamicEnumerationEnum(typeof(Briririx.DataTypes.ZenraFen.TreeExpertSystemStatusEnum))]
    [NoConstraints]
    [VirtualDeviceParameter]
    [Dependency(typeof(TreeXDStatusDependency), new String[] { @"RB_MODE_BLK.TARGET", @"System.XD_STATUS" })]
    public EnumerationDataObject TreeXDStatus;

    [NoConstraints]
    [SessionOnlyDataObject]
    [VirtualDeviceParameter]
    [Dependency(typeof(BlockOverallStatusIconDependency), EConstraintDependencyUsage.UsedForConstraints, new String[] { @"BLOCK_ERR" })]
    public GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ZenraFen.BlockOverallStatusEnum> BlockOverallStatusIcon;

    /// <summary>
    /// Its attribute sizes the array at 4 segment containers.
    /// </summary>
    [DataObjectContainerArray(4)]
    public TBAdmSegmentOnlineSessionContainer[] Segment;

    public TBAdmCommissioningOnlineSessionContainer Commissioning;


    public override void Decorate(String name, Boolean forceInternal, DecorationFinishedHandler initializationFinished, Boolean isSession)
    {
      // call decoration of parent class
      base.Decorate(name, forceInternal, initializationFinished, isSession);

      // One mask, 136, serves as the visible mask of both TARGET and NORMAL and as the default and
      // initial value of PERMITTED, so the permitted set starts equal to the modes offered.
      // Changing one of these uses without the others would make them disagree.
      UInt32 vmask = 136u;
      this.MODE_BLK.TARGET.SetVisibleMask(vmask, typeof(PrireLin.Services.ProtocolSpecific.FF.EBlockMode));
      this.MODE_BLK.NORMAL.SetVisibleMask(vmask, typeof(PrireLin.Services.ProtocolSpecific.FF.EBlockMode));

      this.MODE_BLK.PERMITTED.Default = vmask;
      this.MODE_BLK.PERMITTED.InitialVariantValue = new U32Value(vmask);
    }

    public delegate void BlockNameHandler();
  }
}
