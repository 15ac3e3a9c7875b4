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
                [ApplyTo("WARNING_STATE", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.High.Value.Label", "c82bd872-d97d-48ef-ba27-03e60acf012c", "Segment Current Alarm High Actual", "Device Model Parameter")]
                [ApplyTo("WARNING_STATE", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.High.Value.Help", "667345c5-1ba9-4707-af3e-e206b5cc95da", "Segment Current Alarm High Actual", "Device Model Parameter")]
                public class AlarmHigh : AlarmNoAlarmOnlineRecordDataObject
                {

                }
                //END Alarm
                //END Online Any
                //BEGIN Configuration 
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.High.Config.Help", "bad36c12-f6cc-421d-a967-0381e4e5ff46", "Segment Current Warning High Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.High.Config.Label", "9d9be77c-2661-435b-8514-22102c0af1c9", "Segment Current Warning High Configuration", "Device Model Parameter")]
                public class AlarmHighConfigOnline : AlarmHoldingNoAlarmOnlineRecordDataObject
                {

                }
                //END Configuration
            }
            //END Device Model Parameter
        }
    }
}
