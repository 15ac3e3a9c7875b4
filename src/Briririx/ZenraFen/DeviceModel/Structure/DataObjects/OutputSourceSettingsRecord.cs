/*
 * Converts the OUTPUT_SOURCE record to and from 4 bytes, one per output in a fixed order: relay 1,
 * relay 2, buzzer, common alarm. Each output is an EnumerationDataObject whose enumeration list
 * comes from OutputSourceSettingsEnumDependency. That dependency is driven by the resource block's
 * ADM_MODE_DM and, for the common alarm, also by the sibling IO_BOARD_INFO.BOARD_TYPE. For
 * example, received bytes [1, 0, 3, 2] set RELAY_OUTPUT_1 = 1, RELAY_OUTPUT_2 = 0, BUZZER_OUTPUT =
 * 3 and COMMON_ALARM_OUTPUT = 2, and reading the record back yields the same four bytes.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    public class OutputSourceSettingsRecord : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// The "$." path starts at the device root and reaches the resource block's ADM_MODE_DM.
        /// Every constraint of this output is re-evaluated against it.
        /// </summary>
        [AttributeDependency("EnumerationList", typeof(OutputSourceSettingsEnumDependency), EConstraintDependencyUsage.EveryConstraint,
            "$.ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OUTPUT_SOURCE.RELAY_OUTPUT", "85dba6fa-1ccc-449c-bf06-e825c8fadcae", "RELAY_OUTPUT_{0}", "Label Device Parameter OUTPUT_SOURCE.RELAY_OUTPUT_1", 1)]
        [DAWritableInBlockMode(EBlockMode.Service)]
        [NoConstraints]
        [Persistent]
        public EnumerationDataObject RELAY_OUTPUT_1;

        [AttributeDependency("EnumerationList", typeof(OutputSourceSettingsEnumDependency), EConstraintDependencyUsage.EveryConstraint,
            "$.ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OUTPUT_SOURCE.RELAY_OUTPUT", "17642424-acc9-4474-922e-5f27ab0eb064", "RELAY_OUTPUT_{0}", "Label Device Parameter OUTPUT_SOURCE.RELAY_OUTPUT_2", 2)]
        [DAWritableInBlockMode(EBlockMode.Service)]
        [NoConstraints]
        [Persistent]
        public EnumerationDataObject RELAY_OUTPUT_2;

        [AttributeDependency("EnumerationList", typeof(OutputSourceSettingsEnumDependency), EConstraintDependencyUsage.EveryConstraint,
            "$.ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OUTPUT_SOURCE.BUZZER_OUTPUT", "a27c25af-b6de-489c-81fe-09df19e214e2", "BUZZER_OUTPUT", "Label Device Parameter OUTPUT_SOURCE.BUZZER_OUTPUT")]
        [DAWritableInBlockMode(EBlockMode.Service)]
        [NoConstraints]
        [Persistent]
        public EnumerationDataObject BUZZER_OUTPUT;

        /// <summary>
        /// The extra "^." path is relative to the parent, so this record and IO_BOARD_INFO must
        /// stay siblings for the alarm list to resolve.
        /// </summary>
        [AttributeDependency("EnumerationList", typeof(OutputSourceSettingsEnumDependency), EConstraintDependencyUsage.EveryConstraint,
            "$.ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM", "^.IO_BOARD_INFO.BOARD_TYPE")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.OUTPUT_SOURCE.COMMON_ALARM_OUTPUT", "5fe70ba8-c11c-406b-a8ef-518c2c80a976", "COMMON_ALARM_OUTPUT", "Label Device Parameter OUTPUT_SOURCE.COMMON_ALARM_OUTPUT")]
        [DAWritableInBlockMode(EBlockMode.Service)]
        [NoConstraints]
        [Persistent]
        public EnumerationDataObject COMMON_ALARM_OUTPUT;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                byte[] values = new byte[4];

                // Each output's I32 device value must be in 0 to 255, because Convert.ToByte
                // throws outside that range.
                values[0] = Convert.ToByte((RELAY_OUTPUT_1.DeviceValue as I32Value).Value);
                values[1] = Convert.ToByte((RELAY_OUTPUT_2.DeviceValue as I32Value).Value);
                values[2] = Convert.ToByte((BUZZER_OUTPUT.DeviceValue as I32Value).Value);
                values[3] = Convert.ToByte((COMMON_ALARM_OUTPUT.DeviceValue as I32Value).Value);

                return new ByteArrayValue(values, false);
            }
            set
            { 
                ByteArrayValue received = value as ByteArrayValue;

                // Bytes beyond the fourth are ignored.
                DbC.Require(this, received.Length >= 4, "Require 4 bytes, but received " + received.Length);

                // Each byte is widened to I32Value, so values read from the device are always in 0
                // to 255.
                RELAY_OUTPUT_1.DeviceValue = new I32Value(received.Value[0]);
                RELAY_OUTPUT_2.DeviceValue = new I32Value(received.Value[1]);
                BUZZER_OUTPUT.DeviceValue = new I32Value(received.Value[2]);
                COMMON_ALARM_OUTPUT.DeviceValue = new I32Value(received.Value[3]);
            }
        }

    }
}
