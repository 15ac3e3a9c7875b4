/*
 * A base for FF transaction responses that marks their hash data with its own type.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.ProtocolSpecific.FF
{
    [Serializable]
    public abstract class FFResponseBase : TransactionResponseBase
    {
        protected FFResponseBase(UInt32 reference) : base (reference)
        {
        }

	    protected override void OnGetHashData(ArrayList customHashFields)
	    {
	        // The base fields come first and the FFResponseBase type is appended after them, which
	        // sets these responses' hash data apart from responses with equal base fields.
	        base.OnGetHashData(customHashFields);
		    customHashFields.Add(typeof(FFResponseBase));
	    }
    }
}
