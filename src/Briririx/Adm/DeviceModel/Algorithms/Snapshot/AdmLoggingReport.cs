namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Localization;
    
    using PrireLin.DataTypes;
    
    using Briririx.DataTypes;
    using Briririx.DataTypes.Snapshot;
    using Briririx.DataTypes.Snapshot.DataStore;
    using Briririx.DataTypes.Snapshot.QualityAnalyser;

    /// <summary>
    /// Subclass of report for ADM-only. Contains additional quality related fields.
    /// </summary>
    public class AdmLoggingReport : AdmLoggingReportBase
    {
        private ExpertSystemRuleResult[] _expertSystemResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmLoggingReport"/> class.
        /// </summary>
        /// <param name="baselineMode">Indicates whether the report will be a baseline report or not.</param>
        /// <param name="moduleType">Indicates which type of Module this report is used for.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="swRevision">The swRevision of the module being reported.</param>
        /// <param name="deviceName">The name of the device being reported.</param>
        /// <param name="dtmRevision">The DTM revision of the device being repoted.</param>
        /// <param name="topologyInformation">The topology information of the device being repoted.</param>
        /// <param name="protocolRevision">The revision of this protocol (file format).</param>
        /// <param name="capabilities">The supported report capabilities.</param>
        public AdmLoggingReport(
            bool baselineMode,
            STEFieldbusModuleType moduleType,
            string serialNumber,
            string swRevision,
            string deviceName,
            string dtmRevision,
            TopologyInformation topologyInformation,
            uint protocolRevision,
            ulong capabilities)
            : base(baselineMode,
                moduleType,
                serialNumber,
                swRevision,
                deviceName,
                dtmRevision,
                topologyInformation,
                4,
                protocolRevision,
                capabilities)
        {
        }

        /// <summary>
        /// Fills the SnapshotEntry[] into the LoggingReport
        /// </summary>
        /// <param name="entry"></param>
        public void Fill(SnapshotEntry[] entry)
        {
            // This only fills the report; the quality is computed later by Analyse.
            FillSnapshotReport(entry);
        }

        /// <summary>
        /// Signals the report that filling has been finished and it shall
        /// start doing calculation of the overall quality.
        /// </summary>
        /// <param name="ignoreErrors">true if the entries with UncertainQuality shall be
        /// ignored for the overall calculation of the report quality.</param>
        /// <param name="baseline">Baseline of the same STE.</param>
        /// <param name="resourceManager">Resourcemanager to retrieve additional info</param>
        public void Analyse(bool ignoreErrors, bool expertSystemLicensed, SnapshotDataStore baseline, IResourceManager resourceManager)
        {
            STEQuality quality;
            // Only DMA module reports need a baseline.
            bool algoSnapshotRequired = Snapshot.ModuleType == STEFieldbusModuleType.DMA;

            QualityAnalyserBase analyzer;
            NonBaselineQualityAnalyzer nonBaselineAnalyzer;
            if( Snapshot.IsBaselineReport )
            {
                if( baseline != null )
                {
                    // The baseline must come from the same segment, since its values are compared
                    // with this snapshot.
                    DbC.Assert( this, Snapshot.Segment.Nr == baseline.Segment.Nr,
                        "Segment index of current Snapshot (" + Snapshot.Segment.Nr +
                        ") differs from the Baseline Snapshot's (" + baseline.Segment.Nr + ")" );
                    Snapshot.BaselineComment = baseline.Description;
                    Snapshot.BaselineDateTime = baseline.StartTime;
                    Snapshot.BaselineResult = baseline.ReportResult;
                }
                else
                {
                    DbC.Assert( this, !algoSnapshotRequired, "Baseline report is required for DM-AM!" );

                    // A missing baseline is written as empty comment, MinValue time and None
                    // result.
                    Snapshot.BaselineComment = string.Empty;
                    Snapshot.BaselineDateTime = System.DateTime.MinValue;
                    Snapshot.BaselineResult = STEQuality.None;
                }
            }

            if( Snapshot.IsBaselineReport )
            {
                STEFieldbusModuleType moduleType = Snapshot.ModuleType;
                if( moduleType == STEFieldbusModuleType.DMA )
                {
                    analyzer = new DMAMBaselineQualityAnalyzer( Snapshot, baseline );
                }
                else
                {
                    analyzer = new StationaryBaselineQualityAnalyzer( Snapshot );
                }
                quality = analyzer.Calculate();
            }
            else
            {
                nonBaselineAnalyzer = new NonBaselineQualityAnalyzer( Snapshot );
                quality = nonBaselineAnalyzer.Calculate( ignoreErrors );
            }

            // Expert system rules run for baseline and non-baseline reports alike; licensing is
            // passed to ExpertSystem.Calculate.
            _expertSystemResult = ExpertSystem.Calculate( Snapshot, baseline, expertSystemLicensed );
            STEQuality expertSystemQuality = CalculateExpertSystemQuality( Snapshot, _expertSystemResult, ignoreErrors, resourceManager );
            // The final result is the worse of the expert system quality and the analyzer quality,
            // so either one can lower it.
            Snapshot.ReportResult = SnapshotAnalysis.GetWorseQuality( expertSystemQuality, quality );
        }

        /// <summary>
        /// Null until Analyse has run.
        /// </summary>
        public ExpertSystemRuleResult[] ExpertSystemResult
        {
            get { return _expertSystemResult; }
        }
    }
}
