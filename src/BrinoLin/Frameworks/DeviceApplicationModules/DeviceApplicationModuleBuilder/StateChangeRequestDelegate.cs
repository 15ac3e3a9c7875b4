namespace BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder
{
    /// <summary>
    /// A request to change the activation state of a port or module; the receiver answers with
    /// the response method of the same request id.
    /// </summary>
    public delegate void StateChangeRequestDelegate(int requestId);
}
