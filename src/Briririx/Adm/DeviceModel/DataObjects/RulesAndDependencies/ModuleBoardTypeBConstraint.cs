/*
 * Validates the module type configured for slot B against the module type in slot A and the board
 * redundancy setting. PerformDbCChecks requires two arguments, an EnumerationDataObject for module
 * A and a BoardRedDataObject, plus a target for module B that is a writable, device-parameter
 * EnumerationDataObject. Calculate returns false and sets ErrorHelp on the target when the
 * combination is rejected. On RedundantIn_AB_Out, B must be 0 or equal to A; on
 * NotRedundant_AB_Out, B must be 0, the value the message calls No Module. Any other redundancy
 * value passes, and so does any pair that was not modified in the session.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using Briririx.DataTypes;

    public class ModuleBoardTypeBConstraint : ConstraintBase
    {
        #region IConstraint Members

        /// <summary>
        /// <see cref="PrireLin.Frameworks.DataObjects.RulesAndDependencies.IConstraint.PerformDbCChecks" />
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Check right number of arguments
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments.Length == 2,
                "ModuleBoardTypeBRule requires exactly two argument - C_H1_MODULE_TYPE_A and C_BOARD_RED");
            // Check types
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments[0] is EnumerationDataObject,
                "argument shall be from type EnumerationDataObject");
            // The redundancy argument must be the dedicated BoardRedDataObject, because Calculate
            // compares its Value with BoardRedEnum members.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments[1] is BoardRedDataObject,
                "argument shall be from type BoardRedDataObject");
            // The target must be an enumeration, because Calculate compares its numeric Value with
            // 0 and with module A's Value.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.DataObject is EnumerationDataObject,
                "target shall be from type EnumerationDataObject");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.DataObject.Writable,
                "Destination data object must be writeable");
            // Beyond being a writable enumeration, the target must also be a device parameter.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.DataObject.IsDeviceParameter,
                "Destination data object must be DeviceParameter");
        }

        public override bool Calculate()
        {            
            // Argument 0 plays the role of module A and argument 1 the redundancy, while the
            // target itself holds module B.
            EnumerationDataObject ModuleAType = this.Arguments[0] as EnumerationDataObject;
            BoardRedDataObject BoardRedType = this.Arguments[1] as BoardRedDataObject;
            EnumerationDataObject ModuleBType = this.DataObject as EnumerationDataObject;

            // If neither module type has been modified in the current session, the constraint
            // passes without looking at redundancy. A combination left untouched in the session is
            // therefore never reported here.
            if (!ModuleBType.IsSessionModified && !ModuleAType.IsSessionModified)
            {
                return true;
            }
            if (BoardRedType.Value == BoardRedEnumList.BoardRedEnum.RedundantIn_AB_Out)
            {
                // For example, A = 3 with B = 3 passes, A = 3 with B = 0 passes, and A = 3 with B
                // = 5 fails.
                if ((ModuleBType.Value != 0)
                 && (ModuleBType.Value != ModuleAType.Value))
                {
                    // This method only sets ErrorHelp on a failing path and never resets it when
                    // the check passes. The three LocalizedString arguments fill {0}, {1} and {2}
                    // with the labels for module B, module A and No Module.
                    this.DataObject.ErrorHelp = new LocalizedStringValue(
                            "Briririx.Adm.DeviceModel",
                            "C_H1_MODULE_TYPE_B.WrongTypeRedundant.ErrorHelp",
                            "b4c68c28-9413-4cfc-84ab-a5741b2330ed",
                            "On a redundant Motherboard, '{0}' has to be the same as '{1}' or '{2}'.",
                            "Error message that shown when a redundant motherboard type is configured " +
                            "and the Module B Type is not the same as Module A Type and not No Module.", 
                            new LocalizedString("Briririx.Adm.DeviceModel", "C_H1_MODULE_TYPE_B.Label",
                                "724d5940-9231-4c72-878a-9b47d457b69b",
                                "Module Type (B)", "Used in Error Message for Module Type B Constraint."),
                            new LocalizedString("Briririx.Adm.DeviceModel", "C_H1_MODULE_TYPE_A.Label",
                                "9a96e77b-5468-4b38-91f6-8db6fad617aa",
                                "Module Type (A)", "Used in Error Message for Module Type B Constraint."),
                            new LocalizedString("Briririx.Adm.DeviceModel", "ModuleTypeEnum.NoModule.Label",
                                "5605df40-1cab-4f72-9dae-44fb2b4577ff",
                                "No Module", "Used in Error Message for Module Type B Constraint."));
                    // Returning false reports the constraint as violated after ErrorHelp has been
                    // set.
                    return false;
                }
            }
            else
            {
                // This else branch covers every redundancy value other than RedundantIn_AB_Out,
                // but only NotRedundant_AB_Out restricts B. Any other value falls through to true.
                if ((BoardRedType.Value == BoardRedEnumList.BoardRedEnum.NotRedundant_AB_Out)
                 && (ModuleBType.Value != 0))
                {
                    // Here the message needs only two placeholders: the label for module B and the
                    // label for No Module.
                    this.DataObject.ErrorHelp = new LocalizedStringValue(
                            "Briririx.Adm.DeviceModel",
                            "C_H1_MODULE_TYPE_B.WrongTypeNonRedundant.ErrorHelp",
                            "16f642c6-3b71-4572-bf5b-265224f7caf9",
                            "On a non-redundant Motherboard, '{0}' has to be '{1}'.",
                            "Error message that shown when a non-redundant motherboard type is configured " +
                            "and the Module B Type is not set to No Module.", 
                            new LocalizedString("Briririx.Adm.DeviceModel", "C_H1_MODULE_TYPE_B.Label",
                                "7c131e66-74a1-4280-a715-159b39188bf7",
                                "Module Type (B)", "Used in Error Message for Module Type B Constraint."),
                            new LocalizedString("Briririx.Adm.DeviceModel", "ModuleTypeEnum.NoModule.Label",
                                "b36e669b-a221-417c-842f-c9e122591159",
                                "No Module", "Used in Error Message for Module Type B Constraint."));
                    // B is rejected for being non-zero on a non-redundant board. For example, B =
                    // 2 fails and B = 0 passes.
                    return false;
                }
            }
            // This point is reached when no rule was broken, or when the redundancy value imposes
            // no restriction.
            return true;
        }
        #endregion IConstraint Members
    }
}
