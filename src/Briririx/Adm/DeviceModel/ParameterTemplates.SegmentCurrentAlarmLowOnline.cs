namespace Briririx.Adm.DeviceModel
{
    using Briririx.Adm.DeviceModel;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Services.Units;
    using PrireLin.Frameworks.DataObjects;

    public static partial class ParameterTemplates
    {
        public static partial class Segment
        {
            //BEGIN Device Model Parameter
            public static partial class H1_I
            {
                //BEGIN Online Any
                //BEGIN Alarm
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.Low.Value.Help", "a517ab67-b74a-4358-99c3-755e1bac9024", "Segment Current Alarm Low Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.Low.Value.Label", "9608e078-cc84-4b20-8d8d-27e3430412dc", "Segment Current Alarm Low Actual", "Device Model Parameter")]
                public class AlarmLow : AlarmNoAlarmOnlineRecordDataObject
                {

                }
                //END Alarm
                //END Online Any
                //BEGIN Configuration 
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.Low.Config.Help", "5cab420d-890d-46c7-b0a6-f0a579173ab1", "Segment Current Warning Low Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.Low.Config.Label", "208f01cb-6ccb-4171-91ee-10e26867f09f", "Segment Current Warning Low Configuration", "Device Model Parameter")]
                public class AlarmLowConfigOnline : AlarmHoldingNoAlarmOnlineRecordDataObject
                {

                }
                //END Configuration
            }
            //END Device Model Parameter
        }
    }
}
