/*
 * Base of the Profinet response types. It stores the request being answered and hands that
 * request's Reference to TransactionResponseBase, which links each response to its transaction.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    [Serializable]
    public abstract class ProfinetResponse : TransactionResponseBase
    {
        public readonly ProfinetRequest RelatedRequest;

        /// <summary>
        /// relatedRequest must not be null, because its Reference is read in the base call before
        /// this body runs.
        /// </summary>
        protected ProfinetResponse(ProfinetRequest relatedRequest)
            : base(relatedRequest.Reference)
        {
            RelatedRequest = relatedRequest;
        }

        public override string ToString()
        {
            return base.ToString() + " (Request: " + RelatedRequest + ")";
        }

        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            // The related request is added after the base fields, so subclass fields follow it in
            // the hash data.
            customHashFields.Add(RelatedRequest);
        }
    }
}
