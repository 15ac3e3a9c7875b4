using PrireLin.Frameworks.DataObjects;
using static Briririx.Services.CommonLibrary.CommonFunctions;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.DataTypes;


namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Holds the online data around the H1_NOISE_LEVEL parameter
    /// </summary>
    //DCI-Name: D_H1_NOISE_LEVEL
    public class DmaSegmentOnline_H1_NOISE_LEVEL : DmaSegment_H1_NOISE_LEVEL
    {
        #region Public Properties

        #region Actual parameters

        /// <summary>
        /// Holds maximum noise level four bus signals (segment 1 primary/secondary and segment 2 primary/secondary
        /// </summary>
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        [ProcessClassAttributes]
        [DeviceParameter("D_H1_NOISE_LEVEL")]
        public ParameterTemplates.Segment.H1_NOISE_LEVEL.Actual Actual;
        #endregion

        #region Config parameters
        /// <summary>
        /// Holds High Alarm Threshold for noise level
        /// Noise s very dependend of topology and load of network and most config faults
        /// result in really high noise level, but do not influence the diagnostic functions
        /// (e.g. jitter level is still going down, because signal level is uneffected of those faults
        /// </summary>
        [DeviceParameter("AD_H1_NOISE_HIGH")]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_NOISE_LEVEL.AlarmHigh AlarmHigh;

        /// <summary>
        /// Writable Alarm Threshold
        /// </summary>
        [DeviceParameterWritable("AC_H1_NOISE_HIGH", ImplicitReadAfterWrite = true)]
        [ConstantContextEntry("RefreshType",
                              CommunicationContext.RefreshType.Full)]
        [ProcessClassAttributes]
        public ParameterTemplates.Segment.H1_NOISE_LEVEL.AlarmHighConfigOnline AlarmHighConfig;

        #endregion

        #region Limit parameters

        /// <summary>
        /// Minimum and maximum are computed from Actual by the rules, not read from the device.
        /// </summary>
        [Dependency(typeof(Adm.DeviceModel.DataObjects.RulesAndDependencies.DoubleOnlineMinCalcRule), "Actual")]
        [ProcessClassAttributes]
        public Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL.ActualMinimum ActualMinimum;

        [Dependency(typeof(Adm.DeviceModel.DataObjects.RulesAndDependencies.DoubleOnlineMaxCalcRule), "Actual")]
        [ProcessClassAttributes]
        public Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_NOISE_LEVEL.ActualMaximum ActualMaximum;

        #endregion

        #endregion
   }
}
