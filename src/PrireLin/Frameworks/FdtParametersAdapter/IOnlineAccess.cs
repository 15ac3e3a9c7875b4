using BrinoLin.Infrastructure.AsynchronousExecution;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// The FDT adapter's online data access of a DTM (IDtmSingleDeviceDataAccess: the item list and
    /// the read of items), for the frame it runs in.
    /// </summary>
    public interface IOnlineAccess
    {
        void SetFrame(string name);

        void Sequence_IDtmSingleDeviceDataAccessItemListRequest(SequenceContext context);

        void Sequence_IDtmSingleDeviceDataAccessReadRequest(SequenceContext context, string[] itemSelectionList);
    }
}
