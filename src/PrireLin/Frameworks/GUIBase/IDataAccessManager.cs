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

        /// <summary>Holds back the registration of observers added meanwhile (counted per holder) until ResumeObserverRegistration.</summary>
        void SuspendObserverRegistration(object holder);

        /// <summary>Ends one suspension of the holder; with none left the held observers are registered.</summary>
        void ResumeObserverRegistration(object holder);

        /// <summary>As SuspendObserverRegistration with the manager itself as the holder.</summary>
        void SuspendObserverRegistration();

        /// <summary>As ResumeObserverRegistration with the manager itself as the holder.</summary>
        void ResumeObserverRegistration();

        /// <summary>Writes the one value (no one hears the answer).</summary>
        void Write(BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData requestData);

        /// <summary>Writes the one value; done (may be null) hears the answer.</summary>
        void Write(BrinoLin.Services.Application.DataAccess.DataAccessService.WriteRequestData requestData, WriteCompleteNotificationDelegate done);
    }
}
