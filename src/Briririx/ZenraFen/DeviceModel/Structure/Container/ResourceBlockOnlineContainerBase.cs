/*
 * Defines the resource-block container of the online device model. A nested container types the
 * FD_* diagnostic parameters as enumerations. Extra fields add text constants and a second,
 * low-priority view of BLOCK_TAG. Decorate runs after the base decoration: it narrows which block
 * modes and resource features are visible and sets the permitted-mode value. The concrete
 * ResourceBlockOnlineContainer at the end adds the Dgw parameter set on top of this base.
 */
using Briririx.ZenraFen.DeviceModel.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// BLOCK_TAG gets a DynamicAttribute with "Default" and a ReadParametersAfterWrite naming
    /// BLOCK_TAG_LowPrio, which ties writes of the tag to the low-priority field declared further
    /// down.
    /// </summary>
    [TreenodeCommContext("Area", "DeviceResourceBlock")]
    [ApplyTo("BLOCK_TAG", typeof (DynamicAttributeAttribute), "Default")]
    [ApplyTo("BLOCK_TAG", typeof(ReadParametersAfterWriteAttribute), "BLOCK_TAG_LowPrio")]
    public abstract class ResourceBlockOnlineContainerBase : FFOnlineBlock
    {
        /// <summary>
        /// Adds no members. The attributes type FD_RECOMMEN_ACT as a plain enumeration of
        /// FDRecommenActEnum. They type the twelve FD_*_MAP, _MASK and _ACTIVE parameters as bit
        /// enumerations over FDConditionsEnum, so every FD condition bitfield shares one flag set.
        /// </summary>
        [ApplyTo("FD_RECOMMEN_ACT", typeof(DynamicEnumerationEnumAttribute), typeof(FDRecommenActEnum))]
        [ApplyTo("FD_MAINT_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_FAIL_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_FAIL_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_FAIL_ACTIVE", typeof (DynamicBitEnumerationEnumAttribute), typeof (FDConditionsEnum))]
        [ApplyTo("FD_OFFSPEC_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_OFFSPEC_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_OFFSPEC_ACTIVE", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_CHECK_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_CHECK_ACTIVE", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_MAINT_MAP", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_MAINT_ACTIVE", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        [ApplyTo("FD_CHECK_MASK", typeof(DynamicBitEnumerationEnumAttribute), typeof(FDConditionsEnum))]
        public class ZenraFenResourceBlockOnlineContainer : FFResourceBlockOnlineContainer
        {
        }

        // FF resource blocks parameters:
        public ZenraFenResourceBlockOnlineContainer FFResourceBlockParameters;

        // Additional parameters of a zenrafen resource block:
		// Displays the ManufacturerId as Text
        [ConstantLocalizedStringDefault("Briririx.ZenraFen.DeviceModel.Strings", "ManufacturerId", "693f03db-c037-4a74-b79f-fb72705737bc", "ObneRel", "ManufacturerId as Text")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ManufacturerId.Label", "8602ecd7-41a6-47a4-8579-bfa8019003a0", "ManufacturerId", "Label for the control which shows the ManufacturerId as Text")]
        [NoConstraints]
        public LocalizedStringDataObject ManufacturerId;
		// Displays the DeviceType as Text
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "DeviceType.Label", "f39ff251-3902-43ad-ad3d-b269c410e354", "Device Type", "Label for the control which shows the DeviceType as Text")]
        [NoConstraints]
        [ConstantLocalizedStringDefault("Briririx.ZenraFen.DeviceModel.Strings", "DeviceType", "1f1e8ba8-f231-4c7f-86c7-9f6e58a06cbb", "HD2-GT-2AD.FF.IO", "DeviceType as Text")]
        public LocalizedStringDataObject DeviceType;

        /// <summary>
        /// Reads the same device parameter as BLOCK_TAG, but at low priority with a forced refresh.
        /// Filter 0 turns the raw bytes into an ASCII string, and filter 1 pads or trims it on the
        /// right with 32 as its width argument.
        /// </summary>
        [ConstantDeviceFilter(1, typeof(PrireLin.Frameworks.DataObjects.Filters.StringPadAndTrimRight), 32)]
        [NoConstraints]
        [ConstantContextEntry("Priority", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.Priority.Low)]
        [DeviceParameter("BLOCK_TAG")]
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Forced)]
        [ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
        public StringDataObject BLOCK_TAG_LowPrio;


        public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base decoration runs first, so the masks and defaults set below replace whatever
            // it assigned instead of being overwritten by it.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            Trace.Write(TraceLevel.Info, "Start {0}", "Decorate");

            // Any exception in this block is caught and only logged as a warning. The statements
            // after the one that threw are skipped, so a failure on MODE_BLK leaves the feature
            // masks unset.
            try
            {
                // Decorate Target Mode block, set visible items
                MODE_BLK.TARGET.SetVisibleMask(0x0088, typeof(EBlockMode));
                // 0x0088 has only bits 3 and 7 set, and target and normal mode share it, so both
                // show the same two EBlockMode flags.
                MODE_BLK.NORMAL.SetVisibleMask(0x0088, typeof(EBlockMode));

                // PERMITTED takes the same 0x0088 as both its Default and its initial value,
                // wrapped as U32Value, so it starts out matching the visible mask above.
                MODE_BLK.PERMITTED.Default = 0x0088;
                MODE_BLK.PERMITTED.InitialVariantValue = new U32Value(0x0088);

                // Decorate Features
                FFResourceBlockParameters.FEATURES.SetVisibleMask(0x040F, typeof(EResourceFeatures));

                // FEATURES and FEATURES_SEL share 0x040F, which is bits 0 to 3 and bit 10, so both
                // lists show the same five EResourceFeatures bits.
                FFResourceBlockParameters.FEATURES_SEL.SetVisibleMask(0x040F, typeof(EResourceFeatures));
            }
            catch
            { Trace.Write(TraceLevel.Warning, "Could not set Visibility"); }
		}
	}




    /// <summary>
    /// The concrete container inherits everything from the base and adds the Dgw resource block
    /// parameter set as one more field.
    /// </summary>
    [ProcessClassAttributes]
    [DeviceModelOnlyContainer]
    public class ResourceBlockOnlineContainer : ResourceBlockOnlineContainerBase
    {
        public DgwResourceBlockOnlineContainer DgwResourceBlockParameters;
    }
}
