using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The access of a managed data component to the device model's data: its observers are
    /// subscribed, and values it writes go to the data objects (the client reference names the
    /// write to the caller).
    /// </summary>
    public interface IDataManager
    {
        void AddObserver(Observer observer);

        /// <summary>Reads the data object; done hears the answer.</summary>
        void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done);

        /// <summary>Reads the data objects in one request; done gets their values under the references' client references.</summary>
        void Read(BrinoLin.Services.Application.DataAccess.DataReference[] dataReferences, ReadCompleteNotificationDelegate done);

        /// <summary>Reads the data object; done gets its value under the reference's client reference.</summary>
        void Read(BrinoLin.Services.Application.DataAccess.DataReference dataReference, ReadCompleteNotificationDelegate done);

        /// <summary>Adds each observer of the collection.</summary>
        void AddObserver(ObserverCollection observers);

        void Write(int clientReference, DataPath dataPath, CoDIAValue value);

        /// <summary>Writes the value; done (may be null) hears the answer.</summary>
        void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done);
    }
}
