/*
 * Checks that two dependency rules mark the secondary supply and the DC unbalance parameters not
 * applicable from the board type and redundancy values of a decorated container. The test changes
 * one board value at a time and reads IsNotApplicable straight after each set, so every assertion
 * relies on the rules reacting when a field they name changes.
 */
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// Parameters of an ADM that its board does not have (010's board applicability rules): a stand-alone
    /// board has no redundant supply, a non-redundant one neither, a DART board no DC unbalance measurement.
    /// </summary>
    public class BoardApplicabilityTests
    {
        public class System : DataObjectContainerBase
        {
            [NoConstraints]
            public BoardTypeDataObject D_BOARD_TYPE;

            [NoConstraints]
            public BoardRedDataObject D_BOARD_RED;

            /// <summary>
            /// The strings are the names of the sibling fields this rule reads, so renaming either
            /// field breaks the binding.
            /// </summary>
            [NoConstraints]
            [Dependency(typeof(DataObjectNotApplicableOnStandaloneAndNonRedundantBoard), "D_BOARD_TYPE", "D_BOARD_RED")]
            public DoubleDataObject U_PWR_SEC;

            [NoConstraints]
            [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "D_BOARD_TYPE")]
            public DoubleDataObject H1_DC_UNBALANCE;
        }

        [Fact]
        public void ParametersFollowTheBoard()
        {
            System system = new System();
            system.Decorate(null, false, null, true);

            system.D_BOARD_TYPE.Value = BoardTypeEnumList.BoardTypeEnum.BIS;
            system.D_BOARD_RED.Value = BoardRedEnumList.BoardRedEnum.RED;
            Assert.False(system.U_PWR_SEC.IsNotApplicable);
            Assert.False(system.H1_DC_UNBALANCE.IsNotApplicable);

            // Only the redundancy changes here, with the board type still BIS, so this case shows
            // that not redundant alone hides U_PWR_SEC.
            system.D_BOARD_RED.Value = BoardRedEnumList.BoardRedEnum.NotRedundant_AB_Out;
            Assert.True(system.U_PWR_SEC.IsNotApplicable);

            // Setting RED back first leaves the board type as the only cause of the next result.
            system.D_BOARD_RED.Value = BoardRedEnumList.BoardRedEnum.RED;
            // SAA2006 with RED still hides U_PWR_SEC but leaves H1_DC_UNBALANCE applicable.
            system.D_BOARD_TYPE.Value = BoardTypeEnumList.BoardTypeEnum.SAA2006;
            Assert.True(system.U_PWR_SEC.IsNotApplicable);
            Assert.False(system.H1_DC_UNBALANCE.IsNotApplicable);

            // Dart is the reverse case: the secondary supply is applicable again, and the DC
            // unbalance is not.
            system.D_BOARD_TYPE.Value = BoardTypeEnumList.BoardTypeEnum.Dart;
            Assert.False(system.U_PWR_SEC.IsNotApplicable);
            Assert.True(system.H1_DC_UNBALANCE.IsNotApplicable);
        }
    }
}
