namespace BrinoLin.Services.AbstractService
{
    /// <summary>
    /// Base of every service server contract: what a port returns for a requested service.
    /// </summary>
    public interface IAbstractServer
    {
    }
}
