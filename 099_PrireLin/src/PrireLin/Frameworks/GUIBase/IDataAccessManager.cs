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
    }
}
