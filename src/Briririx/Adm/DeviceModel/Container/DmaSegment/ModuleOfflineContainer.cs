using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    /// <summary>   Module offline container.  </summary>
    public class ModuleOfflineContainer : DataObjectContainerBase
    {
        #region Data Objects

        /// <summary>   Primary module type.    </summary>
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public C_H1_MODULE_TYPE_A C_H1_MODULE_TYPE_A;

        /// <summary>
        /// Secondary module type.
        /// </summary>
        [Dependency(typeof(DataObjectNotApplicableOnStandaloneAndNonRedundantBoard), "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED")]
        [ApplicablePropagationInhibited]
        [DynamicAttribute("ErrorHelp")]
        [ProcessClassAttributes]
        [Constraint(typeof(ModuleBoardTypeBConstraint), nameof(C_H1_MODULE_TYPE_A), "^.^.Board.C_BOARD_RED", Usage = EConstraintDependencyUsage.Primary)]
        public C_H1_MODULE_TYPE_B C_H1_MODULE_TYPE_B;
        #endregion
        #region segments

        /// <summary>
        /// Alarm if primary and secondary masterboards are not equal.
        /// </summary>
        public DmaSegmentOffline_H1_MODULE_MISMATCH_A A_H1_MODULE_MISMATCH_A;

        /// <summary>
        /// Alarm if primary and secondary masterboards are not equal.
        /// </summary>
        public DmaSegmentOffline_H1_MODULE_MISMATCH_B A_H1_MODULE_MISMATCH_B;

        /// <summary>
        /// Alarm is primary and secondary masterboard are not equal. Alarm, if all masterboards are not equals.
        /// </summary>
        public DmaSegmentOffline_H1_MODULE_MISMATCH A_H1_MODULE_MISMATCH;

        /// <summary>
        /// Alarm if dependant primary masterboard is not active.
        /// </summary>
        public DmaSegmentOffline_H1_MODULE_FAILURE_A A_H1_MODULE_FAILURE_A;

        /// <summary>
        /// Alarm if dependant secondary masterboards is not active.
        /// </summary>
        public DmaSegmentOffline_H1_MODULE_FAILURE_B A_H1_MODULE_FAILURE_B;


        #endregion

    }
}
