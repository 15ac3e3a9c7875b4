using System;
using Briririx.Services.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;
using BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// This class knows how to establish the connection to the device for online parameter access
    /// </summary>
    internal class OnlineAccess : OnlineAccessBase
    {
        /// <summary>
        /// reference to parameter dataset
        /// </summary>
        private readonly AdmFdtParametersAdapterDataset _dataset;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineAccess"/> class.
        /// </summary>
        /// <param name="sequenceDomain">Reference to sequence domain for creation of all underlying sequences</param>
        /// <param name="dataset">Reference to parameter dataset</param>
        public OnlineAccess(string sequenceDomain, AdmFdtParametersAdapterDataset dataset)
            : base(sequenceDomain)
        {
            _dataset = dataset;
        }

        /// <summary>
        /// This method provides adapter specific data used to connect and setup the device
        /// </summary>
        /// <param name="port"><see cref="FcdPortParameters"/> no longer used in context of ADM</param>
        /// <param name="adm"><see cref="FcdAdmParameters"/> gives connection and communications details</param>
        protected override void GetFcdDtmParameters(out FcdPortParameters port, out FcdAdmParameters adm)
        {
            // The four segment tags are always passed in fixed order one to four, so position in
            // the array is the segment number.
            var segmentTags = new[] {_dataset.SegmentTag1.Value, _dataset.SegmentTag2.Value, _dataset.SegmentTag3.Value, _dataset.SegmentTag4.Value};
            // new Guid throws FormatException if the stored Uuid is empty or not a valid guid, so
            // the dataset must hold a parsable value before connecting.
            adm = new FcdAdmParameters(
                new Guid(_dataset.Uuid.Value),
                _dataset.Tag.Value,
                _dataset.Address.Value,
                segmentTags);

            // The port parameters are not used here, so callers must accept a null port.
            port = null;
        }
    }
}
