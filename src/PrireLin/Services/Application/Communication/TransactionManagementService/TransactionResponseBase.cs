using System;
using System.Collections;
using BrinoLin.Services.Application.Communication;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Services.Application.Communication.TransactionManagementService
{
    /// <summary>
    /// Base class for responses for transactions which contains
    /// the data common for all transaction responses
    /// </summary>
    [Serializable]
    public abstract class TransactionResponseBase : ConnectionParametersBase
    {
        /// <summary>
        /// A reference to identify a transaction response in a 
        /// collection of transaction responses
        /// </summary>
        /// <remark>
        /// This is normally a reference to a specifique table object
        /// in the device description.
        /// </remark>
        public uint Reference;
                        
        /// <summary>
        /// Hidden from the editor; it exists only so that serialization can create an empty
        /// instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected TransactionResponseBase()
        {}

        /// <summary>
        /// The reference picks this response out of a collection of transaction responses.
        /// </summary>
        protected TransactionResponseBase(uint reference)
        {
            Reference = reference;
        }

        /// <summary>
        /// Appends the reference to the base description.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " Reference: " + Reference;
        }

        /// <summary>
        /// Only the reference is added here, so two responses that differ in nothing else give the
        /// same hash data.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(Reference);
        }
    }

}//PrireLin.Services.Application.Communication.TransactionManagementService
