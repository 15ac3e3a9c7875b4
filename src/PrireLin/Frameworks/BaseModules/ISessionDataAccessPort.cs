using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// A port whose session the data access service serves: its data objects by path, commit and
    /// rollback of the session, the access mode and the numbers of the subscriptions.
    /// </summary>
    internal interface ISessionDataAccessPort
    {
        DataObjectBase FindSessionDataObject(string path);

        void Commit();

        void Rollback();

        DataAccessMode AccessMode { get; set; }

        int NextSubscriptionId();
    }
}
