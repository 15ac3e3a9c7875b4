using System;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// Adm specific device instance locator.
    /// </summary>
    public class AdmSnapshotLocationProxyServer : SnapshotLocationProxyServerBase
    {
        private AdmFdtParametersAdapterDataset _dataset;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmSnapshotLocationProxyServer"/> class.
        /// </summary>
        /// <param name="sequenceDomain">Name of the sequence domain.</param>
        public AdmSnapshotLocationProxyServer(string sequenceDomain)
            : base(sequenceDomain)
        {
        }

        /// <summary>
        /// Sets the data set.
        /// </summary>
        /// <param name="dataset">The data set.</param>
        public void SetDataset(AdmFdtParametersAdapterDataset dataset)
        {
            // The null check is made here, so GetUniqueClientId can rely on _dataset once this
            // setter has run.
            DbC.RequireParameterNotNull(this, dataset);

            _dataset = dataset;
        }

        /// <summary>
        /// Provides the unique client id for application topology resolution, taken from the dataset's Uuid.
        /// </summary>
        /// <param name="uniqueClientId">The unique client id.</param>
        /// <returns>The unique client id of the dataset.</returns>
        protected override Guid GetUniqueClientId(Guid uniqueClientId)
        {
            // SetDataset must have been called before this method is used.
            DbC.RequireMemberNotNull(this, _dataset);

            // The passed-in id is ignored, and the result is always built from the dataset's Uuid.
            // The Guid constructor throws if that value is not in a valid Guid form.
            return new Guid(_dataset.Uuid.Value);
        }
    }
}
