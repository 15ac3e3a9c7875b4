using Briririx.DataTypes.Fdh1;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// Converts a segment's status in the project database to the device model's commissioning
    /// type and back: uncommissioned = baseline, commissioned = commissioned, commissioned
    /// manually = the customized segment.
    /// </summary>
    public static class DatabaseHelper
    {
        public static CommissioningTypeEnum ConvertSegmentState_DB2DM(SqlDatabaseDef.Segments.Status_Values status)
        {
            switch (status)
            {
                case SqlDatabaseDef.Segments.Status_Values.Commissioned: return CommissioningTypeEnum.Commissioned;
                case SqlDatabaseDef.Segments.Status_Values.CommissionedManual: return CommissioningTypeEnum.Customized;
                default: return CommissioningTypeEnum.Baseline;
            }
        }

        public static SqlDatabaseDef.Segments.Status_Values ConvertSegmentState_DM2DB(CommissioningTypeEnum commissioningType)
        {
            switch (commissioningType)
            {
                case CommissioningTypeEnum.Commissioned: return SqlDatabaseDef.Segments.Status_Values.Commissioned;
                case CommissioningTypeEnum.Customized: return SqlDatabaseDef.Segments.Status_Values.CommissionedManual;
                default: return SqlDatabaseDef.Segments.Status_Values.Uncommissioned;
            }
        }
    }
}
