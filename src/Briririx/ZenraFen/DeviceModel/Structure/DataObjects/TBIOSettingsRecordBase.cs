/*
 * Abstract base for a five-value limit record made of two upper thresholds, two lower thresholds
 * and a hysteresis, all persistent and writable only in OOS block mode. Attribute dependencies
 * chain the thresholds so that each one's Min or Max follows a neighbour. Rules that also take the
 * hysteresis or the opposite limit into account bound the two middle limits and the hysteresis.
 * RecordDeviceValue moves all five values as one 20-byte block, each narrowed to 4 bytes by the
 * two protected helpers and placed at offsets 0, 4, 8, 12 and 16 in declaration order.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using System;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public abstract class TBIOSettingsRecordBase : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// Defaults to positive infinity, so until it is set this outermost upper threshold imposes
        /// no limit; its Min follows HI_MR.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TBIO_SETTINGS_BASE.HI_HI_OOS", "81016c13-188f-454d-82a3-fa9cdb5e9775", "HI HI OOS", "Label Device Parameter TBIO_SETTINGS_BASE. Base class of different TBIO Settings Records")]
        [ConstantDoubleDefault(double.PositiveInfinity)]
        [ConstantDoubleMax(double.PositiveInfinity)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.SelfDependencyOnly)]
        [AttributeDependency("Min", typeof(ValueForwarder), "HI_MR")]
        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        public DoubleDataObject HI_HI_OOS;

        /// <summary>
        /// Sits between its neighbours: Max follows HI_HI_OOS, and Min comes from
        /// WarningMaxLimitMinRule given LO_MR and HYSTERESIS.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TBIO_SETTINGS_BASE.HI_MR", "6206ad16-b1cb-4844-8746-23efd477ea67", "HI MR", "Label Device Parameter TBIO_SETTINGS_BASE. Base class of different TBIO Settings Records")]
        [ConstantDoubleDefault(double.PositiveInfinity)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.SelfDependencyOnly)]
        [AttributeDependency("Min", typeof(WarningMaxLimitMinRule), "LO_MR", "HYSTERESIS")]
        [AttributeDependency("Max", typeof(ValueForwarder), "HI_HI_OOS")]
        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        public DoubleDataObject HI_MR;

        /// <summary>
        /// Mirrors HI_MR: Min follows LO_LO_OOS, and Max comes from WarningMinLimitMaxRule given
        /// HI_MR and HYSTERESIS.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TBIO_SETTINGS_BASE.LO_MR", "9ea8a8ed-adc3-43a3-98a2-7bc55d91c51e", "LO MR", "Label Device Parameter TBIO_SETTINGS_BASE. Base class of different TBIO Settings Records")]
        [ConstantDoubleDefault(double.NegativeInfinity)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.SelfDependencyOnly)]
        [AttributeDependency("Max", typeof(WarningMinLimitMaxRule), "HI_MR", "HYSTERESIS")]
        [AttributeDependency("Min", typeof(ValueForwarder), "LO_LO_OOS")]
        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        public DoubleDataObject LO_MR;

        /// <summary>
        /// Defaults to negative infinity and has no lower bound; its Max follows LO_MR.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TBIO_SETTINGS_BASE.LO_LO_OOS", "18270295-6ea7-4e75-93ab-7279c3d35b59", "LO LO OOS", "Label Device Parameter TBIO_SETTINGS_BASE. Base class of different TBIO Settings Records")]
        [ConstantDoubleDefault(double.NegativeInfinity)]
        [ConstantDoubleMin(double.NegativeInfinity)]
        [Constraint(typeof(MinMaxConstraintIfModified), EConstraintDependencyUsage.SelfDependencyOnly)]
        [AttributeDependency("Max", typeof(ValueForwarder), "LO_MR")]
        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        public DoubleDataObject LO_LO_OOS;

        /// <summary>
        /// Cannot go below 0, and HysteresisLowHighWarningRule computes its Max from LO_MR, HI_MR
        /// and its own AbsMax attribute.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.TBIO_SETTINGS_BASE.HYSTERESIS", "62177a8c-cb15-4603-8246-6cc8d04de791", "HYSTERESIS", "Label Device Parameter TBIO_SETTINGS_BASE. Base class of different TBIO Settings Records")]
        [NoConstraints]
        [ConstantDoubleMin(0.0f)]
        [Constraint(typeof(MinMaxConstraintIfModified), Usage = EConstraintDependencyUsage.SelfDependencyOnly)]
        [AttributeDependency("Max", typeof(HysteresisLowHighWarningRule), "LO_MR", "HI_MR", "HYSTERESIS.AbsMax")]
        [Persistent]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        public DoubleDataObject HYSTERESIS;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Both directions use DeviceValue rather than Value, and the order here must match
                // the offsets in the setter.
                byte[] deviceValue = new byte[20];
                Array.Copy(ConvertDoubleToByteArray(HI_HI_OOS.DeviceValue as DoubleValue), 0, deviceValue, 0, 4);
                Array.Copy(ConvertDoubleToByteArray(HI_MR.DeviceValue as DoubleValue), 0, deviceValue, 4, 4);
                Array.Copy(ConvertDoubleToByteArray(LO_MR.DeviceValue as DoubleValue), 0, deviceValue, 8, 4);
                Array.Copy(ConvertDoubleToByteArray(LO_LO_OOS.DeviceValue as DoubleValue), 0, deviceValue, 12, 4);
                Array.Copy(ConvertDoubleToByteArray(HYSTERESIS.DeviceValue as DoubleValue), 0, deviceValue, 16, 4);
                return new ByteArrayValue(deviceValue, false);
            }

            set
            {
                // The incoming value must be a ByteArrayValue that reaches at least to byte 20,
                // the end of the last slice read below.
                ByteArrayValue val = value as ByteArrayValue;
                HI_HI_OOS.DeviceValue = ConvertByteArrayToDouble(val.GetRangeL(0, 4));
                HI_MR.DeviceValue = ConvertByteArrayToDouble(val.GetRangeL(4, 4));
                LO_MR.DeviceValue = ConvertByteArrayToDouble(val.GetRangeL(8, 4));
                LO_LO_OOS.DeviceValue = ConvertByteArrayToDouble(val.GetRangeL(12, 4));
                HYSTERESIS.DeviceValue = ConvertByteArrayToDouble(val.GetRangeL(16, 4));
            }
        }

        protected DoubleValue ConvertByteArrayToDouble(byte[] val)
        {
            // Builds a fresh filter and converter on each call. The converter reads one 4-byte
            // float from the start of the given slice, and the filter turns it into a DoubleValue.
            FloatToDouble filter = new FloatToDouble();
            PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion.ConvertFloatValueBE converter = new PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion.ConvertFloatValueBE();
            int len;
            FloatValue ft = converter.FromByteArray(val, 0, 4, out len) as FloatValue;
            return filter.Forward(ft) as DoubleValue;
        }

        protected byte[] ConvertDoubleToByteArray(DoubleValue val)
        {
            FloatToDouble filter = new FloatToDouble();
            PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion.ConvertFloatValueBE converter = new PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion.ConvertFloatValueBE();
            // The value is carried as a FloatValue before its 4 bytes are written, so precision
            // beyond a float is lost, and a value sent and read back may differ slightly.
            FloatValue ft = filter.Reverse(val) as FloatValue;
            return converter.ToByteArray(ft); ;
        }
    }
}
