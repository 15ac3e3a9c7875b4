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
                //BEGIN Configuration 
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.Low.Config.Help", "4bf074e4-2c57-455e-b3f9-ff0376602230", "Segment Current Warning Low Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.Low.Config.Label", "3efce7ac-cef5-4698-9d13-6cf24d46dec5", "Segment Current Warning Low Configuration", "Device Model Parameter")]
                public class AlarmLowConfigOffline : AlarmHoldingNoAlarmOfflineRecordDataObject
                {

                }
                //END Configuration
            }
            //END Device Model Parameter
        }
    }
}
