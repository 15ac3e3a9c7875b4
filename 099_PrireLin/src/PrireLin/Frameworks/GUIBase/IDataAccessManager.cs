namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// A GUI's access to the device model's data besides its controls: observers of its own
    /// (IDataManager) and one-off reads.
    /// </summary>
    public interface IDataAccessManager : IDataManager
    {
        /// <summary>Reads the data object at the path; done gets the value under clientReference.</summary>
        void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done);

        /// <summary>Writes the values in one request; done (may be null) hears the answer.</summary>
        void Write(BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData[] requestData, WriteCompleteNotificationDelegate done);

        /// <summary>Writes the one value; done (may be null) hears the answer.</summary>
        void Write(BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData requestData, WriteCompleteNotificationDelegate done);
    }
}
