using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataAccessService;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>Receives the result of a read of the data access manager.</summary>
    public delegate void ReadCompleteNotificationDelegate(CoDIAException exception, ReadResponseData[] dataObjects);
}
