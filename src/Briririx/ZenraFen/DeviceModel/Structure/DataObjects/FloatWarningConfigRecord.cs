/*
 * Models a device warning whose single device value encodes both the limit and whether it is
 * active, with zero meaning disabled; RecordDeviceValue splits an incoming value into Value and
 * WarningEnabled and recombines them on the way out, and Value is editable only while
 * WarningEnabled is true.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class FloatWarningConfigRecord : SimpleRecordDataObjectBase
    {
        [DAWritable(Initial = false)]
        [NoConstraints]
        [ConstantFormatString("{0:0.0}")]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "WarningEnabled"), Persistent]
        [ConstantDeviceFilter(typeof(FloatToDouble))]
        public DoubleDataObject Value;

        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [NoConstraints]
        public BooleanDataObject WarningEnabled;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                if (this.Value.IsSourceSynchronized)
                {
                    // A zero limit clears the enable flag; a nonzero limit is sent only when
                    // enabled, and otherwise, or when Value is not source-synchronized, zero goes
                    // out, so 3.0 with the flag off is written as 0.
                    if (this.Value.Value == 0)
                        this.WarningEnabled.Value = false;
                    else if (this.WarningEnabled.Value)
                        return this.Value.DeviceValue;
                }

                return this.Value.DeviceFilter.Reverse(new DoubleValue(0d));
            }
            set
            {
                DoubleValue limitValue = this.Value.DeviceFilter.Forward(value) as DoubleValue;

                // A device zero stores Value's default instead of 0, so with a 2.4 default it
                // reads back as 2.4 with the warning off.
                if (limitValue.Value == 0)
                {
                    this.Value.DeviceValue = this.Value.DeviceFilter.Reverse(this.Value.DefaultValue);
                    this.WarningEnabled.Value = false;
                }
                else
                {
                    this.Value.DeviceValue = value;
                    this.WarningEnabled.Value = true;
                }

                // Both members are marked synchronized so the getter sends the stored limit back.
                this.Value.IsSourceSynchronized = true;
                this.WarningEnabled.IsSourceSynchronized = true;
            }
        }
    }
}
