using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// Runs the FDT frame stand-in as its own process, as a user starts it, closing the windows the
    /// DTM shows (FDTFRAME_CLOSE_WHEN_SHOWN); a frame that has not ended in time is killed.
    /// </summary>
    internal static class FrameProcess
    {
        public static bool Run(string arguments, int timeoutMs, out string output)
        {
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FdtFrame.exe"), arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["FDTFRAME_CLOSE_WHEN_SHOWN"] = "1";
            using (Process frame = Process.Start(start))
            {
                Task<string> read = frame.StandardOutput.ReadToEndAsync();
                bool ended = frame.WaitForExit(timeoutMs);
                if (!ended)
                    frame.Kill();
                output = read.Result;
                return ended;
            }
        }
    }
}
