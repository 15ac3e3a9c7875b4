namespace Briririx.Adm.DeviceModel
{
    using BrinoLin.BasicDataTypes;
    using Briririx.Adm.DeviceModel.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.Filters;
    using CommunicationContext = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext;

    /// <summary>
    /// Online view of the H1 segment value: adds the measured value, its alarm limits, the writable
    /// limit configuration and derived min and max on top of the base segment class.
    /// </summary>
    public class DmaSegmentOnline_H1_U : DmaSegment_H1_U
    {
        /// <summary>
        /// Datenbasis des Applikationsleistungsparameters für die Grafik auf Segmentebene 
        /// wird Datenbasis des Segmentwertes für die Histgramme auf Lastverteilerebene
        /// Wertebereich: 0..1.0E+6
        /// </summary>
        [DeviceParameter("D_H1_U")]
        [ConstantDeviceFilter(0, typeof(U16ToDouble))]
        [ConstantDeviceFilter(1, typeof(DoubleScaler), 0.1, 1)]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.D_BOARD_TYPE")]
        [ProcessClassAttributes]
        [ApplicablePropagationInhibited]
        public ParameterTemplates.Segment.H1_U.Actual Actual;

        /// <summary>
        /// Istwert des, die obere Meldegrenze eines Segment Applikationsparameters erzeugenden H1 Segmentdruckes 
        /// Wertebereich: 0...1.0E+6
        /// </summary>
        [DeviceParameter("AD_H1_U_HIGH")]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_U.AlarmHigh AlarmHigh;

        /// <summary>
        /// Istwert des, die untere Meldegrenze eines Segment Applikationsparameters erzeugenden H1 Segmentdruckes 
        /// Wertebereich: 0...1.0E+6
        /// </summary>
        [DeviceParameter("AD_H1_U_LOW")]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_U.AlarmLow AlarmLow;

        /// <summary>
        /// Konfiguration der oberen Meldegrenze und der Meldehysterese  eines Segment Applikationsparameters
        /// für den H1 Segmentdruck.
        /// </summary>
        [DeviceParameterWritable("AC_H1_U_HIGH", ImplicitReadAfterWrite = true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.DeviceValues)]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_U.AlarmHighConfigOnline AlarmHighConfig;

        /// <summary>
        /// Konfiguriert die Werte für die untere Meldegrenze und Hysterese eines Segment Applikationsparameters
        /// für den H1 Segmentdruck.
        /// </summary>
        [DeviceParameterWritable("AC_H1_U_LOW", ImplicitReadAfterWrite = true)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.DeviceValues)]
        [Dependency(typeof(DataObjectNotApplicableOnDartBoard), "$.Board.C_BOARD_TYPE")]
        [ApplicablePropagationInhibited]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_U.AlarmLowConfigOnline AlarmLowConfig;

        /// <summary>
        /// Derived from Actual by a rule rather than read from the device, so it follows every
        /// change of Actual.
        /// </summary>
        [Dependency(typeof(DoubleOnlineMinCalcRule), "Actual")]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_U.ActualMinimum ActualMinimum;

        /// <summary>
        /// Derived from Actual by a rule rather than read from the device, so it follows every
        /// change of Actual.
        /// </summary>
        [Dependency(typeof(DoubleOnlineMaxCalcRule), "Actual")]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_U.ActualMaximum ActualMaximum;



        #region IInitializableObject

        /// <summary>
        /// Runs the base decoration first so both alarm configs exist before their initial values
        /// are set.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Online alarm switches start off, unlike the offline record whose ALARM_ON_OFF
            // defaults to true.
            AlarmHighConfig.ALARM_ON_OFF.InitialVariantValue = new BooleanValue(false);
            AlarmLowConfig.ALARM_ON_OFF.InitialVariantValue = new BooleanValue(false);
            
        }

        #endregion

    }
}
