/*
 * Tests the rules behind the resource block's overall status through ResourceBlock, an
 * FFOnlineBlock whose dependency attributes chain three derived values. FDDiagnosticState follows
 * the four condition counts, and CombinedBlockErrorAndFDStatus combines the inherited BLOCK_ERR
 * with it. The icon follows the combined bits. Setting a count or BLOCK_ERR through DeviceValue
 * updates the values further down the chain, which the tests read right after each change.
 */
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The overall status of the gateway's resource block (014's rules, wired as its online session
    /// container wires them): the field diagnostic state from the counts of active conditions, the
    /// block error combined with it, and the icon the most severe bit selects.
    /// </summary>
    public class BlockStatusRuleTests
    {
        public class ResourceBlock : FFOnlineBlock
        {
            /// <summary>
            /// Counts of active conditions per category, named by the attribute below as
            /// FDDiagnosticState's inputs.
            /// </summary>
            public U32DataObject FailedCount;
            public U32DataObject MaintenanceCount;
            public U32DataObject AdvisoryCount;
            public U32DataObject AvailableCount;

            [Dependency(typeof(FDDiagnosticStateDependency), "FailedCount", "MaintenanceCount", "AdvisoryCount", "AvailableCount")]
            public GenericNonExtendableEnumerationDataObject<FDDiagnosticStateEnum> FDDiagnosticState;

            /// <summary>
            /// BLOCK_ERR is not declared here; it comes from FFOnlineBlock.
            /// </summary>
            [Dependency(typeof(BlockErrorAndFDStateDependency), EConstraintDependencyUsage.BuildUpDataObject, "BLOCK_ERR", "FDDiagnosticState")]
            public GenericNonExtendableBitEnumerationDataObject<BlockOverallStatusBitEnum> CombinedBlockErrorAndFDStatus;

            [Dependency(typeof(BlockOverallStatusIconDependency), EConstraintDependencyUsage.BuildUpDataObject, "CombinedBlockErrorAndFDStatus")]
            public GenericNonExtendableEnumerationDataObject<BlockOverallStatusEnum> CombinedBlockErrorAndFDStatusIcon;
        }

        private static ResourceBlock Block()
        {
            // The fields have no initializers; Decorate builds the block, and they are read right
            // after it.
            ResourceBlock block = new ResourceBlock();
            block.Decorate(string.Empty, false, null, true);
            return block;
        }

        [Fact]
        public void DiagnosticStateIsTheMostSevereCategoryWithActiveConditions()
        {
            ResourceBlock block = Block();
            // With no counts set the state is NOT_SUPPORTED.
            Assert.Equal(FDDiagnosticStateEnum.NOT_SUPPORTED, block.FDDiagnosticState.Value);

            block.AvailableCount.DeviceValue = new U32Value(3);
            Assert.Equal(FDDiagnosticStateEnum.AVAILABLE, block.FDDiagnosticState.Value);
            block.AdvisoryCount.DeviceValue = new U32Value(1);
            Assert.Equal(FDDiagnosticStateEnum.ADVISORY, block.FDDiagnosticState.Value);
            // Failed and maintenance counts are both set before reading, and FAILED wins.
            block.FailedCount.DeviceValue = new U32Value(2);
            block.MaintenanceCount.DeviceValue = new U32Value(5);
            Assert.Equal(FDDiagnosticStateEnum.FAILED, block.FDDiagnosticState.Value);
            // A count of zero is no longer active, so the next most severe category, MAINTENANCE,
            // takes over.
            block.FailedCount.DeviceValue = new U32Value(0);
            Assert.Equal(FDDiagnosticStateEnum.MAINTENANCE, block.FDDiagnosticState.Value);
        }

        [Fact]
        public void IconShowsTheMostSevereBitOfBlockErrorAndDiagnosticState()
        {
            ResourceBlock block = Block();
            Assert.Equal(BlockOverallStatusEnum.None, block.CombinedBlockErrorAndFDStatusIcon.Value);

            block.BLOCK_ERR.DeviceValue = new U32Value((uint)(EBlockError.OutOfService | EBlockError.SensorFailureDetected));
            // Out of service ranks above a detected sensor failure for the icon.
            Assert.Equal(BlockOverallStatusEnum.OutOfService, block.CombinedBlockErrorAndFDStatusIcon.Value);

            block.BLOCK_ERR.DeviceValue = new U32Value((uint)(EBlockError.OutOfService | EBlockError.ConfigError));
            // A configuration error ranks above out of service.
            Assert.Equal(BlockOverallStatusEnum.ConfigError, block.CombinedBlockErrorAndFDStatusIcon.Value);

            // The state is set directly here, not through the counts.
            block.FDDiagnosticState.Value = FDDiagnosticStateEnum.MinPVFD;
            // The combined value keeps the block error bits and adds the bit the test expects for
            // MinPVFD.
            Assert.Equal((uint)(EBlockError.OutOfService | EBlockError.ConfigError) | 0x40000000u, (uint)block.CombinedBlockErrorAndFDStatus.Value);
            // MinPVFD outranks the configuration error.
            Assert.Equal(BlockOverallStatusEnum.MinPVFD, block.CombinedBlockErrorAndFDStatusIcon.Value);

            block.BLOCK_ERR.DeviceValue = new U32Value((uint)EBlockError.PowerUp);
            block.FDDiagnosticState.Value = FDDiagnosticStateEnum.FAILED;
            // Power-up together with a FAILED state selects Other.
            Assert.Equal(BlockOverallStatusEnum.Other, block.CombinedBlockErrorAndFDStatusIcon.Value);
        }
    }
}
