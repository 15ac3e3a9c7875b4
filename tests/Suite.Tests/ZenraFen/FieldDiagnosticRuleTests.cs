using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The field diagnostic rules of the gateway's resource block (014): each diagnostic condition
    /// shows, from the block's map, mask and simulate bit fields, whether it is mapped and masked and
    /// whether it is simulated, and a change made there by the user goes back into the condition's
    /// bit of those fields.
    /// </summary>
    public class FieldDiagnosticRuleTests
    {
        public class FdSimulateRecord : DataObjectContainerBase
        {
            public U32DataObject DIAGNOSTIC_SIMULATE_VALUE;
        }

        public class ResourceBlockParameters : DataObjectContainerBase
        {
            [DAWritable]
            public U32DataObject FD_FAIL_MAP;
            [DAWritable]
            public U32DataObject FD_FAIL_MASK;
            public FdSimulateRecord FD_SIMULATE;
        }

        public class FDCondition : DataObjectContainerBase
        {
            public GenericNonExtendableBitEnumerationDataObject<FDConditionsEnum> Condition;

            [DAWritable(Initial = false)]
            [Dependency(typeof(FDMapMaskDependency), "Condition", "^.FFResourceBlockParameters.FD_FAIL_MAP", "^.FFResourceBlockParameters.FD_FAIL_MASK")]
            public GenericNonExtendableEnumerationDataObject<FDConditionMapMaskEnum> FAIL_MAP_MASK;

            [DAWritable(Initial = false)]
            [Dependency(typeof(FDSimulateDependency), "Condition", "^.FFResourceBlockParameters.FD_SIMULATE.DIAGNOSTIC_SIMULATE_VALUE")]
            public BooleanDataObject SIMULATE;
        }

        public class ResourceBlock : DataObjectContainerBase
        {
            public ResourceBlockParameters FFResourceBlockParameters;
            public FDCondition AdmFailure;
        }

        private static ResourceBlock Decorated()
        {
            ResourceBlock block = new ResourceBlock();
            block.Decorate(null, false, null, true);
            block.AdmFailure.Condition.Value = FDConditionsEnum.AdmFailure;
            return block;
        }

        [Fact]
        public void MapAndMaskOfAConditionFollowTheDeviceAndGoBackToIt()
        {
            ResourceBlock block = Decorated();
            ResourceBlockParameters rb = block.FFResourceBlockParameters;

            // Read from the device: the condition's bit (16) is mapped, another one is masked.
            rb.FD_FAIL_MASK.Value = 0x4;
            rb.FD_FAIL_MAP.Value = 0x10 | 0x4;
            Assert.Equal(FDConditionMapMaskEnum.Mapped, block.AdmFailure.FAIL_MAP_MASK.Value);
            Assert.False(block.AdmFailure.FAIL_MAP_MASK.IsSessionModified);
            Assert.True(block.AdmFailure.FAIL_MAP_MASK.IsDAWritable);

            // The user masks the condition: only its bit is added to the mask.
            block.AdmFailure.FAIL_MAP_MASK.Value = FDConditionMapMaskEnum.MappedAndMasked;
            Assert.Equal(0x14u, rb.FD_FAIL_MASK.Value);
            Assert.Equal(0x14u, rb.FD_FAIL_MAP.Value);

            // ... and unmaps it: its bit leaves both, the other condition's bits stay.
            block.AdmFailure.FAIL_MAP_MASK.Value = FDConditionMapMaskEnum.NotMapped;
            Assert.Equal(0x4u, rb.FD_FAIL_MASK.Value);
            Assert.Equal(0x4u, rb.FD_FAIL_MAP.Value);
        }

        [Fact]
        public void SimulationOfAConditionFollowsTheSimulateValueAndGoesBackToIt()
        {
            ResourceBlock block = Decorated();
            U32DataObject simulate = block.FFResourceBlockParameters.FD_SIMULATE.DIAGNOSTIC_SIMULATE_VALUE;

            simulate.Value = 0x10 | 0x1;
            Assert.True(block.AdmFailure.SIMULATE.Value);
            Assert.False(block.AdmFailure.SIMULATE.IsSessionModified);

            block.AdmFailure.SIMULATE.Value = false;
            Assert.Equal(0x1u, simulate.Value);
        }
    }
}
