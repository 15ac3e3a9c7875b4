/*
 * Marks the target data object not applicable unless its single enumeration argument holds the
 * UserDefined trunk type; Calculate casts without testing, so it relies on the argument shape that
 * the contract checks require.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Target is applicable only when the trunk type is UserDefined.
    /// </summary>
    public class ApplicableIfUserDefinedTrunk : ExtendedListeningDependencyBase
    {
        #region DbC checks

        public override void PerformDbCChecks()
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments.Length == 1, "ApplicableIfUserDefinedTrunk requires one argument");
            // The length check above must come first, since this line indexes Arguments[0].
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[0] is EnumerationDataObject, "Source data objects shall be of type EnumerationDataObject");
        }
        #endregion

        #region Implementations
        public override void Calculate(object sender)
        {
            // The raw enumeration value is cast straight to TrunkTypes; any value other than
            // UserDefined sets IsNotApplicable to true.
            DataTypes.I32EnumValues.TrunkTypes trunk = (DataTypes.I32EnumValues.TrunkTypes)((EnumerationDataObject)this.Arguments[0]).Value;
            ((IDataObjectStateWritable)this.DataObject).IsNotApplicable = (trunk != DataTypes.I32EnumValues.TrunkTypes.UserDefined);
        }
        #endregion
    }
}
