using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Components.FFDMComm.Transactions
{
    /// <summary>
    /// The request of the PD tag read: a system management identify of the device the connection
    /// is opened to (address, link and selector of the FF open parameters in the transaction's
    /// context; 0 where the context holds none).
    /// </summary>
    public sealed partial class GetPDtag
    {
        static FFRequest CreateRequest(TransactionEntry t, uint reference)
        {
            ushort index;
            byte subIndex;
            bool mayFail;
            GetTransactionParams(t, out index, out subIndex, out mayFail);

            FFOpenRequestParameters open = null;
            foreach (object value in t.TransactionContext.Values)
            {
                open = value as FFOpenRequestParameters;
                if (open != null)
                    break;
            }
            if (open == null)
                return new FFSmIdentifyRequest(reference, mayFail, 0, 0, 0);
            return new FFSmIdentifyRequest(reference, mayFail, open.Address, open.LinkId, open.Selector);
        }
    }
}
