/*
 * Shared base for the device's FF resource block containers, in both device-model and session
 * forms. A nested subclass sets the default values and bit-enumeration types of the standard
 * resource block parameters. Initialize requires a messaging service and a sequence domain in the
 * init data before the base initializes. Decorate runs after base decoration and narrows block
 * modes to OOS and Auto, and limits the visible feature bits.
 */
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  [TreenodeCommContext("Area", "DeviceResourceBlock")]
  [ApplyTo("BLOCK_TAG", typeof(DynamicAttributeAttribute), "Default")]

  [ProcessClassAttributes]
  public class ResourceBlockOfflineContainerBase : FFOfflineBlock
  {
    #region DataObject-Definitions

    /// <summary>
    /// Every FD map and mask parameter gets FDConditionsEnum as its bit enumeration. Only the four
    /// maps get device-specific defaults. SHRED_ROUT, SHRED_RCAS and CONFIRM_TIME share one U32
    /// default.
    /// </summary>
    [ApplyTo("FD_OFFSPEC_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    [ApplyTo("SHRED_ROUT", typeof(ConstantU32DefaultAttribute), 0x0009C400u)]
    [ApplyTo("FD_FAIL_MAP", typeof(DynamicBitEnumerationDefaultAttribute), 0x00000130u)]
    [ApplyTo("FD_CHECK_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    [ApplyTo("FD_MAINT_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    [ApplyTo("FD_MAINT_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    [ApplyTo("FD_CHECK_MAP", typeof(DynamicBitEnumerationDefaultAttribute), 0x00000009u)]
    [ApplyTo("FD_CHECK_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    [ApplyTo("LIM_NOTIFY", typeof(ConstantU8DefaultAttribute), (byte)0x08)]
    [ApplyTo("FD_OFFSPEC_MAP", typeof(DynamicBitEnumerationDefaultAttribute), 0x00000044u)]
    [ApplyTo("FEATURES_SEL", typeof(DynamicBitEnumerationDefaultAttribute), 0x0000000Fu)]
    [ApplyTo("FD_FAIL_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    [ApplyTo("CONFIRM_TIME", typeof(ConstantU32DefaultAttribute), 0x0009C400u)]
    [ApplyTo("SHRED_RCAS", typeof(ConstantU32DefaultAttribute), 0x0009C400u)]
    [ApplyTo("FD_MAINT_MAP", typeof(DynamicBitEnumerationDefaultAttribute), 0x00000282u)]
    [ApplyTo("FD_OFFSPEC_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    [ApplyTo("FD_FAIL_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
    public class ZenraFenResourceBlockOfflineContainer : FFResourceBlockOfflineContainer
    {
    }
    /// <summary>
    /// The FDConditionOfflineContainer dependencies reach these FD map and mask parameters by the
    /// name FFResourceBlockParameters.
    /// </summary>
    public ZenraFenResourceBlockOfflineContainer FFResourceBlockParameters;
    #endregion

    private IMessagingServer _messagingServer;
    private string _sequenceDomain;

    /// <summary>
    /// Both values are read with as, so a missing key or an object of another type gives null. The
    /// DbC checks then report it before base.Initialize runs.
    /// </summary>
    public override void Initialize(System.Collections.IDictionary initData)
    {
      _messagingServer = initData["MessagingService"] as IMessagingServer;
      _sequenceDomain = initData["SequenceDomain"] as string;
      DbC.RequireMemberNotNull(this, _messagingServer);
      DbC.RequireMemberNotNull(this, _sequenceDomain);
      base.Initialize(initData);
    }

    /// <summary>
    /// The base is decorated first, so MODE_BLK and FFResourceBlockParameters exist before they are
    /// adjusted.
    /// </summary>
    public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
    {
      base.Decorate(name, forceInternal, initializationFinished, isSession);
      // TARGET and NORMAL show only OOS and Auto. Other EBlockMode values are hidden.
      MODE_BLK.TARGET.SetVisibleMask((uint)(EBlockMode.OOS | EBlockMode.Auto), typeof(EBlockMode));
      MODE_BLK.NORMAL.SetVisibleMask((uint)(EBlockMode.OOS | EBlockMode.Auto), typeof(EBlockMode));

      // Each mode sets both Default and InitialVariantValue. PERMITTED starts as Auto|OOS and
      // NORMAL starts as Auto.
      MODE_BLK.PERMITTED.Default = (uint)(EBlockMode.Auto | EBlockMode.OOS);
      MODE_BLK.PERMITTED.InitialVariantValue = new BrinoLin.BasicDataTypes.U32Value((uint)(EBlockMode.Auto | EBlockMode.OOS));
      MODE_BLK.NORMAL.Default = (uint)(EBlockMode.Auto);
      MODE_BLK.NORMAL.InitialVariantValue = new BrinoLin.BasicDataTypes.U32Value((uint)(EBlockMode.Auto));

      // Only the feature bits in mask 1039 are visible for FEATURES_SEL.
      FFResourceBlockParameters.FEATURES_SEL.SetVisibleMask(1039u, typeof(EResourceFeatures));
    }
  }
}
