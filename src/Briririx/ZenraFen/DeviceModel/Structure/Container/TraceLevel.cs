namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// How important a Trace message is.
    /// </summary>
    public enum TraceLevel
    {
        Info,
        Warning,
        Error,
    }
}
