using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions
{
    /// <summary>
    /// A queued write: the configured Transaction with the values of its parameters, in the order of its parameters.
    /// </summary>
    public class WriteTransactionEntry : TransactionEntry
    {
        private readonly DeviceParameterValue[] _parameterValue;

        public WriteTransactionEntry(Transaction transaction, IDictionary context, DeviceParameterValue[] parameterValue)
            : base(transaction, context)
        {
            _parameterValue = parameterValue;
        }

        public DeviceParameterValue[] ParameterValue
        {
            get { return _parameterValue; }
        }

        /// <summary>
        /// The values to write, in the order of the transaction's parameters.
        /// </summary>
        public CoDIAValue[] GetRequestValues()
        {
            return Array.ConvertAll(_parameterValue, v => v.Data);
        }
    }
}
