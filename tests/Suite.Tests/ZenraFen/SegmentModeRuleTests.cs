/*
 * Declares a segment container whose three Boolean flags are computed by rules from H1_MODE and,
 * for one flag, the block's Target mode. The test sets device values and reads the flags right
 * away, so each rule is checked as its inputs change. H1_MODE arrives from the device as a byte
 * and is widened to the enumeration's integer before the rules see it.
 */
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The state of an ADM segment derived from its H1_MODE (a U8 on the device) and the block's
    /// target mode: enabled, commissioned, not yet commissioned and in service.
    /// </summary>
    public class SegmentModeRuleTests
    {
        /// <summary>
        /// The strings in the Dependency attributes are member names of this container, so renaming
        /// a field without changing them unbinds its rule.
        /// </summary>
        public class Segment : DataObjectContainerBase
        {
            /// <summary>
            /// The enumeration holds 1 until the device is read; the U8ToI32 filter explains why
            /// the test sets a U8Value rather than an integer.
            /// </summary>
            [ConstantEnumerationDefault(1)]
            [ConstantDeviceFilter(typeof(U8ToI32))]
            public GenericNonExtendableEnumerationDataObject<SegmentModeEnum> H1_MODE;

            public NonExtendableBitEnumerationDataObject Target;

            [Dependency(typeof(IsSegmentEnabledRule), "H1_MODE")]
            public BooleanDataObject IsEnabled;

            [Dependency(typeof(IsSegmentCommissionedRule), "H1_MODE")]
            public BooleanDataObject IsCommissioned;

            /// <summary>
            /// This is the only rule with two inputs: the mode must show the segment uncommissioned
            /// and the target must not be out of service.
            /// </summary>
            [Dependency(typeof(IsUncommissionedAndNotInOOSRule), "H1_MODE", "Target")]
            public BooleanDataObject IsUncommissionedAndNotInOOS;
        }

        [Fact]
        public void SegmentStateFollowsTheModeReadFromTheDevice()
        {
            Segment segment = new Segment();
            // The container is decorated before any value is set, so its rules are in place when
            // the values arrive.
            segment.Decorate(string.Empty, false, null, true);

            // In Auto the segment counts as enabled but not commissioned; with an Auto target it
            // is also uncommissioned and not out of service.
            segment.H1_MODE.DeviceValue = new U8Value((byte)SegmentModeEnum.Auto);
            segment.Target.DeviceValue = new U32Value((uint)EBlockMode.Auto);
            Assert.True(segment.IsEnabled.Value);
            Assert.False(segment.IsCommissioned.Value);
            Assert.True(segment.IsUncommissionedAndNotInOOS.Value);

            // Only Target changes here, which shows that this flag reads the target and not just
            // the mode.
            segment.Target.DeviceValue = new U32Value((uint)EBlockMode.OOS);
            Assert.False(segment.IsUncommissionedAndNotInOOS.Value);

            // Operation is the mode that counts as commissioned.
            segment.H1_MODE.DeviceValue = new U8Value((byte)SegmentModeEnum.Operation);
            Assert.True(segment.IsCommissioned.Value);

            // Out of service clears both enabled and commissioned.
            segment.H1_MODE.DeviceValue = new U8Value((byte)SegmentModeEnum.Out_Of_Service);
            Assert.False(segment.IsEnabled.Value);
            Assert.False(segment.IsCommissioned.Value);
        }
    }
}
