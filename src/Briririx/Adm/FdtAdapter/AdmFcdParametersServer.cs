/*
 * Translates between the shared ADM dataset and the FCD parameter objects exchanged by the
 * parameters server base. GetPrivateParameters builds the prm variant when PrmId is nonzero and
 * otherwise a plain ADM object that carries the autodetect flag. SetPrivateParameters writes an
 * incoming object back and resets PrmId unless the object is the prm variant.
 */
using System;
using Briririx.Services.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;
using BrinoLin.Frameworks.BasicDataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using PrireLin.Frameworks.FdtParametersAdapter;

namespace Briririx.Adm.FdtAdapter
{
    /// <summary>
    /// Implementation of the interface.
    /// </summary>
    public class AdmFcdParametersServer : ParametersServerBase
    {
        /// <summary>
        /// Reference to the parameter dataset object
        /// </summary>
        private readonly AdmFdtParametersAdapterDataset _dataset;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdmFcdParametersServer"/> class.
        /// </summary>
        /// <param name="sequenceDomain"><see cref="ParametersServerBase.SequenceDomain"/></param>
        /// <param name="dataset">link to dataset object containing the parameter main objects</param>
        /// <param name="mainPort">The objects responsible for the port parameter implementation</param>
        public AdmFcdParametersServer(string sequenceDomain, AdmFdtParametersAdapterDataset dataset, StaticMainPort mainPort)
            : base(sequenceDomain, mainPort)
        {
            // The same container instance the port takes from its module dataset, so reads and
            // writes here act directly on the persistent data objects.
            _dataset = dataset;
        }

        /// <summary>
        /// <see cref="ParametersServerBase.GetPrivateParameters"/>
        /// </summary>
        /// <returns>New properly initialized parameter object</returns>
        protected override FcdDtmParameters GetPrivateParameters()
        {
            var tag = _dataset.Tag.Value;
            var address = _dataset.Address.Value;
            var strUuid = _dataset.Uuid.Value;
            var segmentTags = new[] {_dataset.SegmentTag1.Value, _dataset.SegmentTag2.Value, _dataset.SegmentTag3.Value, _dataset.SegmentTag4.Value};
            var uuid = Guid.Empty;
            // A null or empty UUID string gives Guid.Empty; a non-empty string that is not a valid
            // GUID makes the Guid constructor throw.
            if (!string.IsNullOrEmpty(strUuid)) uuid = new Guid(strUuid);
            var prmId = _dataset.PrmId.Value;
            // A nonzero PrmId takes precedence over Address, so PrmId 1234 yields the prm variant,
            // and the autodetect flag is not passed on in that case.
            if (prmId != 0)
                return new FcdPrmAdmParameters(uuid, tag, address, segmentTags, prmId);
            return new FcdAdmParameters(uuid, tag, address, _dataset.AddressAutodetected.Value, segmentTags);
        }

        /// <summary>
        /// <see cref="ParametersServerBase.SetPrivateParameters"/>
        /// </summary>
        /// <param name="parameters">non null</param>
        protected override void SetPrivateParameters(FcdDtmParameters parameters)
        {
            DbC.RequireParameterNotNull(this, parameters);

            var adm = parameters as FcdAdmParameters;
            DbC.Require(this, adm != null, "parameters.Parameters are no FcdAdmParameters");
            // Fewer than four tags leave the remaining dataset tags unchanged; for example, two
            // tags update only SegmentTag1 and SegmentTag2.
            DbC.Require(this, adm.SegmentTags.Length >= 1 && adm.SegmentTags.Length <= 4,
                        "invalid number of segments: " + adm.SegmentTags.Length);

            _dataset.Tag.Value = adm.Tag;
            _dataset.Address.Value = adm.Address;
            // Stored as the Guid string form that GetPrivateParameters parses back.
            _dataset.Uuid.Value = adm.Uuid.ToString();
            _dataset.AddressAutodetected.Value = adm.AddressAutoDetected;

            var segmentDataObjects = new[] {_dataset.SegmentTag1, _dataset.SegmentTag2, _dataset.SegmentTag3, _dataset.SegmentTag4};
            for (var i = 0; i < adm.SegmentTags.Length; i++) segmentDataObjects[i].Value = adm.SegmentTags[i];

            var admPrm = parameters as FcdPrmAdmParameters;

            // Plain ADM parameters reset PrmId to 0, so the next GetPrivateParameters call returns
            // the plain variant again.
            uint prmid = 0;
            if (admPrm != null) prmid = admPrm.PrmId;
            _dataset.PrmId.Value = prmid;
        }
    }
}
