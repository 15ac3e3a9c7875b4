namespace PrireLin.Components.StandAloneHost.SingleFormSingleHostApplication
{
    /// <summary>
    /// The marker class to create a single host instance.
    /// </summary>
    public class SfshHost:HostBase
    {
    }
}
