/*
 * Marks the target data object not applicable when either of two arguments rules it out: the board
 * type is SAA2006, or the board redundancy is NotRedundant_AB_Out. PerformDbCChecks requires
 * exactly two arguments, a BoardTypeDataObject first and a BoardRedDataObject second. Calculate
 * casts the arguments by position in that same order, so the order in which they are declared
 * matters.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using Briririx.DataTypes;

    public class DataObjectNotApplicableOnStandaloneAndNonRedundantBoard : PrireLin.Frameworks.DataObjects.RulesAndDependencies.ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments.Length == 2,
                 "DataObjectNotApplicableOnStandaloneBoard requires one argument");
              // Check types
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments[0] is BoardTypeDataObject,
                "Argument shall be from type BoardTypeDataObject");          
            // Calculate casts index 1 directly to BoardRedDataObject, so swapping the two
            // arguments would fail these checks.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments[1] is BoardRedDataObject,
                "Argument shall be from type BoardRedDataObject");
        }

        public override void Calculate(object sender)
        {
            BoardTypeDataObject boardType = (BoardTypeDataObject)this.Arguments[0];
            BoardRedDataObject boardRedType = (BoardRedDataObject)this.Arguments[1];
            // The two conditions are joined by OR, so board type SAA2006 on its own, even with a
            // redundant setting, still gives not applicable. Record targets receive the result
            // through RecordIsNotApplicable, and all other targets through IsNotApplicable.
            if(this.DataObject is PrireLin.Frameworks.DataObjects.Framework.IRecordDataObjectBase)
                (this.DataObject as PrireLin.Frameworks.DataObjects.Framework.IRecordDataObjectBase).RecordIsNotApplicable =
                    boardType.Value == BoardTypeEnumList.BoardTypeEnum.SAA2006 ||
                    boardRedType.Value == BoardRedEnumList.BoardRedEnum.NotRedundant_AB_Out;
            else
                this.DataObject.IsNotApplicable = 
                    boardType.Value == BoardTypeEnumList.BoardTypeEnum.SAA2006
                    || boardRedType.Value == BoardRedEnumList.BoardRedEnum.NotRedundant_AB_Out;
        }
    }
}
