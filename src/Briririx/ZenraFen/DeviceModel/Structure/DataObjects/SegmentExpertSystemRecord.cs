using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes.ZenraFen;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    /// A segment's expert system as the ADM transducer block reports it (EXPERT_SYSTEM): the overall
    /// status in its first byte, as the segment statuses of XDStatusRecord, and the diagnosis
    /// messages the segment details show. The layout of the messages behind the status byte is not
    /// in the repository: they are kept as the device model sets them, not read from the record.
    /// </summary>
    public class SegmentExpertSystemRecord : SimpleRecordDataObjectBase
    {
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "SegmentExpertSystemRecord.OVERALL_STATUS", "*none*", "Overall Status", "SegmentExpertSystemRecord.OVERALL_STATUS")]
        [NoConstraints]
        [DynamicEnumerationEnum(typeof(ExpertSystemStatusEnum))]
        public EnumerationDataObject OVERALL_STATUS;

        [NoConstraints]
        public DiagnosisAnalysisResultArrayDataObject Messages;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                return new ByteArrayValue(new byte[] { System.Convert.ToByte(OVERALL_STATUS.Value) }, false);
            }
            set
            {
                ByteArrayValue byteArrayValue = value as ByteArrayValue;
                BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, byteArrayValue != null && byteArrayValue.Length >= 1, "Require at least 1 byte");
                OVERALL_STATUS.DeviceValue = new I32Value(byteArrayValue.Value[0]);
            }
        }
    }
}
