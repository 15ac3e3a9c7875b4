/*
 * Marks the target data object not applicable only when its single BoardTypeDataObject argument
 * equals SAA2006, and clears the flag for any other board type. PerformDbCChecks enforces the
 * one-argument shape that the direct cast in Calculate depends on.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using Briririx.DataTypes;

    public class DataObjectNotApplicableOnStandaloneBoard : PrireLin.Frameworks.DataObjects.RulesAndDependencies.ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments.Length == 1,
                 "DataObjectNotApplicableOnStandaloneBoard requires one argument");
              // Check types
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments[0] is BoardTypeDataObject,
                "Argument shall be from type BoardTypeDataObject");          
        }

        public override void Calculate(object sender)
        {
            BoardTypeDataObject boardType = (BoardTypeDataObject)this.Arguments[0];
            // Record data objects keep a separate RecordIsNotApplicable flag, so the same
            // comparison result is sent there instead of to IsNotApplicable.
            if(this.DataObject is PrireLin.Frameworks.DataObjects.Framework.IRecordDataObjectBase)
                (this.DataObject as PrireLin.Frameworks.DataObjects.Framework.IRecordDataObjectBase).RecordIsNotApplicable =
                    boardType.Value == BoardTypeEnumList.BoardTypeEnum.SAA2006;
            else
                this.DataObject.IsNotApplicable = boardType.Value == BoardTypeEnumList.BoardTypeEnum.SAA2006;
        }
    }
}
