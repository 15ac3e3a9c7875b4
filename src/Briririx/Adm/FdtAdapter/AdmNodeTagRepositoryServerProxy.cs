using System;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// This component exchanges primary segment and data guid number for a given atribute as specified in FDT.
    /// </summary>
    public class AdmNodeTagRepositoryServerProxy : NodeTagRepositoryProxyBase
    {
        /// <summary>
        /// This member references the dataset from where to take the default tag and address information
        /// </summary>
        private AdmFdtParametersAdapterDataset _dataset; 

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmNodeTagRepositoryServerProxy"/> class.
        /// </summary>
        /// <param name="sequenceDomain">set of sequence domainName for service access interface</param>
        public AdmNodeTagRepositoryServerProxy(string sequenceDomain)
            : base(sequenceDomain)
        {
        }

        /// <summary>
        /// Set the datasets required to return data from datasets.
        /// </summary>
        /// <param name="dataset"><see cref="AdmFdtParametersAdapterDataset"/> data with default information</param>
        public void SetDataset(AdmFdtParametersAdapterDataset dataset)
        {
            DbC.RequireParameterNotNull(this, dataset);

            _dataset = dataset;
        }

        /// <summary>
        /// The guid for the port
        /// </summary>
        /// <param name="portId"></param>
        /// <returns>Empty guid</returns>
        protected override Guid ExchangePortId(Guid portId)
        {
            // This server holds no port id, so only an empty input is accepted and an empty guid
            // is returned.
            DbC.Require(this, portId == Guid.Empty, "portId must be empty for this server");
            return Guid.Empty;
        }

        /// <summary>
        /// Provide the guid for the ADM
        /// </summary>
        /// <param name="admId">The input must not be set for this server</param>
        /// <returns>Guid defined for the ADM</returns>
        protected override Guid ExchangeAdmId(Guid admId)
        {
            DbC.Require(this, admId == Guid.Empty, "admId must be empty for this server");
            var uuid = _dataset.Uuid.Value;
            // A null or empty Uuid fails here; a non-empty but malformed one still throws in the
            // Guid constructor.
            DbC.Require(this, !string.IsNullOrEmpty(uuid), "ADM UUID is not set in FdtAdapter Dataset");
            return new Guid(uuid);
        }
    }
}
