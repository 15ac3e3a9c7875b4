/*
 * Serializable FF get-OD transaction response that adds no data or behaviour to
 * TransactionResponseBase.
 */
using System;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Components.FdtFFAdapter.ProtocolSpecific
{
    [Serializable]
    public class FFFmsGetOdResponse : TransactionResponseBase
    {
        #region Constructors
        public FFFmsGetOdResponse()
        {}
        #endregion
    }
}
