/*
 * Sends trace messages at three levels to one log4net logger, and formats them only when arguments
 * are given.
 */
using log4net;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// Writes the containers' trace messages to the log (logger "Briririx.ZenraFen.DeviceModel.Trace").
    /// </summary>
    public static class Trace
    {
        private static readonly ILog _log = LogManager.GetLogger("Briririx.ZenraFen.DeviceModel.Trace");

        public static void Write(TraceLevel level, string format, params object[] args)
        {
            // Without arguments the format string is logged unchanged, so literal braces cannot
            // make string.Format throw.
            string message = args.Length == 0 ? format : string.Format(format, args);
            // Any level other than Info or Warning is logged as an error.
            if (level == TraceLevel.Info) _log.Info(message);
            else if (level == TraceLevel.Warning) _log.Warn(message);
            else _log.Error(message);
        }
    }
}
