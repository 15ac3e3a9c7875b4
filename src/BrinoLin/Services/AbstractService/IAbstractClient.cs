namespace BrinoLin.Services.AbstractService
{
    /// <summary>
    /// Base of every service client contract: what a port hands to a server so that the server
    /// can answer and notify it.
    /// </summary>
    public interface IAbstractClient
    {
    }
}
