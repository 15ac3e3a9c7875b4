/*
 * Checks how a segment limit record converts between the device and the model, using a decorated
 * offline jitter-level container. A nonzero float from the device becomes the limit with its
 * warning enabled. A zero disables the warning and leaves the default limit in place, and
 * disabling the warning writes zero back. Two more checks follow: a context value set on the
 * container is seen by the data objects below it, and the static and dynamic field device filters
 * turn a configured device number into a parameter name and an index offset.
 */
using System.Collections;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment;
using BrinoLin.BasicDataTypes;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// 014's segment limit records as the device reads and writes them (a limit of zero on the device
    /// is a disabled warning), and the addressing of a configured field device's parameters.
    /// </summary>
    public class LimitRecordTests
    {
        /// <summary>
        /// Each test gets a freshly decorated container, so no values or context carry over from
        /// one test to the next.
        /// </summary>
        private static H1_JITTER_LEVEL_OfflineContainer Jitter()
        {
            H1_JITTER_LEVEL_OfflineContainer jitter = new H1_JITTER_LEVEL_OfflineContainer();
            jitter.Decorate("Jitter", false, null, true);
            return jitter;
        }

        [Fact]
        public void LimitConvertsThroughTheDeviceFilterBothWays()
        {
            H1_JITTER_LEVEL_OfflineContainer jitter = Jitter();

            // Setting the device value fills both the limit and its enabled flag; reading it back
            // gives the same 3.5.
            jitter.WarningHigh.RecordDeviceValue = new FloatValue(3.5f);
            Assert.Equal(3.5, jitter.WarningHigh.Value.Value);
            Assert.True(jitter.WarningHigh.WarningEnabled.Value);
            Assert.Equal(3.5f, ((FloatValue)jitter.WarningHigh.RecordDeviceValue).Value);

            // Once the warning is disabled, the device value is 0 even though the held limit is
            // still 3.5.
            jitter.WarningHigh.WarningEnabled.Value = false;
            Assert.Equal(0f, ((FloatValue)jitter.WarningHigh.RecordDeviceValue).Value);
        }

        [Fact]
        public void ZeroFromTheDeviceDisablesTheWarningAndKeepsTheDefaultLimit()
        {
            H1_JITTER_LEVEL_OfflineContainer jitter = Jitter();

            jitter.WarningHigh.RecordDeviceValue = new FloatValue(0f);

            Assert.False(jitter.WarningHigh.WarningEnabled.Value);
            // The default is compared to five decimals because a float limit widened to double is
            // not exactly 2.4.
            Assert.Equal(2.4, jitter.WarningHigh.Value.Value, 5);
            Assert.Equal(0f, ((FloatValue)jitter.WarningHigh.RecordDeviceValue).Value);
        }

        [Fact]
        public void ContextSetOnAContainerReachesEveryDataObjectBelowIt()
        {
            H1_JITTER_LEVEL_OfflineContainer jitter = Jitter();

            // The context is set once on the container, and both a flag and a limit record below
            // it see the key.
            jitter.SetContext("FFBlockIndexOffset", new U32Value(100));

            Assert.Equal(100u, ((U32Value)jitter.AlarmHighEnabled.Context["FFBlockIndexOffset"]).Value);
            Assert.Equal(100u, ((U32Value)jitter.WarningHigh.Context["FFBlockIndexOffset"]).Value);
        }

        [Fact]
        public void StaticFieldDevicesAreAddressedThreeToABlock()
        {
            // With three devices to a block, configured device 7 is the first of the third block,
            // so the name index is 1 and the block index offset rises by 2, from 100 to 102.
            FDStaticDeviceAccessFilter filter = new FDStaticDeviceAccessFilter();
            Hashtable context = new Hashtable();
            context["FDConfigured"] = new U32Value(7);
            context["FFBlockIndexOffset"] = new U32Value(100);

            Assert.Equal("DEVICE_1_TAG", filter.FilterDeviceParameterName(null, "DEVICE_{0}_TAG", context));
            IDictionary filtered = filter.FilterContext(null, context);
            Assert.Equal(102u, ((U32Value)filtered["FFBlockIndexOffset"]).Value);
            // The filtered context drops the device number once it has been turned into the
            // offset.
            Assert.False(filtered.Contains("FDConfigured"));

            Hashtable dynamicContext = new Hashtable();
            dynamicContext["FDConfigured"] = new U32Value(7);
            // The dynamic filter puts the configured number into the name unchanged, so 7 stays 7.
            Assert.Equal("DEVICE_7_SIGNAL_LEVEL", new FDDynamicDeviceAccessFilter().FilterDeviceParameterName(null, "DEVICE_{0}_SIGNAL_LEVEL", dynamicContext));
        }
    }
}
