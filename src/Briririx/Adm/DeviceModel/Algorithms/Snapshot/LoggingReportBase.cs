/*
 * Builds the data for a snapshot logging report. The constructor fills the shared
 * SnapshotDataStore with a new id and the device's identity, revision, topology and capability
 * values. Derived classes then call CalculateExpertSystemQuality to reduce expert-system rule
 * results to one overall quality and a list of localized diagnoses, which it writes back onto the
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using Briririx.DataTypes.Snapshot;
using System.Text;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
    public abstract class LoggingReportBase
    {
        #region Ctor

        /// <summary>
        /// Runs after the Snapshot field initializer, so the store already exists here. Each report
        /// instance gets a fresh Guid as its id.
        /// </summary>
        protected LoggingReportBase(bool baselineMode, STEFieldbusModuleType moduleType, string serialNumber, string swRevision, string deviceName, string dtmRevision, TopologyInformation topologyInformation, uint snapshotRevision, uint protocolRevision, ulong capabilities)
        {
            // Only topologyInformation is checked. The string arguments are stored as given,
            // including null.
            DbC.RequireParameterNotNull(this, topologyInformation);

            Snapshot.Id = Guid.NewGuid();
            Snapshot.Revision = snapshotRevision;
            Snapshot.SerialNumber = serialNumber;
            Snapshot.SWRevision = swRevision;
            Snapshot.DeviceName = deviceName;
            Snapshot.DTMRevision = dtmRevision;
            Snapshot.ModuleType = moduleType;
            Snapshot.TopologyInfo = topologyInformation;
            // Protocol revision and capabilities are handed over together in one call rather than
            // set as two separate properties.
            Snapshot.SetProtocolRevisionAndCapabilities(protocolRevision, capabilities);
            Snapshot.IsBaselineReport = baselineMode;
        }

        #endregion

        #region Protected Methods

        protected virtual STEQuality CalculateExpertSystemQuality(SnapshotDataStore snapshot, ExpertSystemRuleResult[] expertSystemRuleResult, bool ignoreErrors, IResourceManager resourceManager)
        {
            DbC.RequireParameterNotNull(typeof(LoggingReportBase), snapshot, resourceManager);

            // Starts at Unknown and only ever moves to a worse quality. If the array is null or
            // empty, or every result is outdated, the result stays Unknown.
            var expertSystemQuality = STEQuality.Unknown;
            var expertDiagnosis = new List<ExpertDiagnosis>();
            if(expertSystemRuleResult != null)
            {
                foreach (var expertSystemRuleResultItem in expertSystemRuleResult)
                {
                    // The quality is adapted once, and the adapted value is used both for the
                    // overall result and for the diagnosis entry.
                    var quality = SnapshotAnalysis.AdaptQuality(expertSystemRuleResultItem.Quality, ignoreErrors);
                    // Outdated results do not affect the overall quality, but they are still added
                    // below as diagnoses.
                    if (!expertSystemRuleResultItem.Outdated)
                        expertSystemQuality = SnapshotAnalysis.GetWorseQuality(expertSystemQuality, quality);
                    var diagnosis = new ExpertDiagnosis
                                        {
                                            MessageId = expertSystemRuleResultItem.PhenomenonId,
                                            Message = resourceManager.GetString(expertSystemRuleResultItem.Phenomenon),
                                            Quality = quality
                                            
                                        };
                    expertDiagnosis.Add(diagnosis);
                }

            }
            // Both fields are written even when there are no results, which leaves Unknown and an
            // empty diagnosis array.
            snapshot.ExpertDiagnosisResult = expertSystemQuality;
            snapshot.ExpertDiagnosis = expertDiagnosis.ToArray();
            return expertSystemQuality;
        }

        #endregion

        #region Public Methods

        #region Backup

        /// <summary>
        /// Public and readonly: the store instance cannot be replaced, but callers can change its
        /// contents.
        /// </summary>
        public readonly SnapshotDataStore Snapshot = new SnapshotDataStore();

        #endregion

        #endregion
    }
}
