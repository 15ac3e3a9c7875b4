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
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantHelpAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.High.Config.Help", "dd809c9b-b998-4e38-8585-c44b842e03e7", "Segment Current Warning High Configuration", "Device Model Parameter")]
                [ApplyTo("WARNING_ON_OFF", typeof(ConstantLabelAttribute), "Briririx.Adm.DeviceModel", "A_H1_I.High.Config.Label", "8ba566a7-9ecf-4f08-bb00-0b7cb5a94955", "Segment Current Warning High Configuration", "Device Model Parameter")]
                public class AlarmHighConfigOffline : AlarmHoldingNoAlarmOfflineRecordDataObject
                {

                }
                //END Configuration
            }
            //END Device Model Parameter
        }
    }
}
