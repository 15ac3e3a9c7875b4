/*
 * Holds one segment's offline measured values as data objects: voltage, current, noise, jitter,
 * low and high signal level and DC unbalance, plus a stored baseline report.
 */
using System.ComponentModel;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.Filters;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment.H1_I;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    public class MeasuredDataOfflineContainer : DataObjectContainerBase
    {
        public DmaSegmentOffline_H1_U H1_U;
        public DmaSegmentOffline_H1_I H1_I;
        public DmaSegmentOffline_H1_NOISE_LEVEL H1_NOISE_LEVEL;
        public DmaSegmentOffline_H1_JITTER_LEVEL H1_JITTER_LEVEL;
        /// <summary>
        /// The MIN and MAX fields use the Low and High signal-level types.
        /// </summary>
        public DmaSegmentOffline_SIGNAL_LEVEL_Low H1_SIGNAL_LEVEL_MIN;
        public DmaSegmentOffline_SIGNAL_LEVEL_High H1_SIGNAL_LEVEL_MAX;
        public DmaSegmentOffline_H1_DC_UNBALANCE H1_DC_UNBALANCE;
        /// <summary>
        /// The fields above carry no attributes here. The report is persisted and has no value
        /// constraints.
        /// </summary>
        [NoConstraints, Persistent]
        public StringDataObject BaselineReport;

    }
}
