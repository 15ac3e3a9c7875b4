/*
 * Modes a client passes to IDataAccessServer.SetAccessModeRequest.
 */
namespace BrinoLin.Services.Application.DataAccess.DataAccessService
{
    public enum DataAccessMode
    {
        Undefined,
        DirectMode,
        BlockMode
    }
}
