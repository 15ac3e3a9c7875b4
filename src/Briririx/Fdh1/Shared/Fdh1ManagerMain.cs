namespace Briririx.Fdh1.Shared
{
    using System;

    /// <summary>
    /// Entry point of the FDH-1 Manager: runs the host form with the command line arguments.
    /// </summary>
    public static class Fdh1ManagerMain
    {
        [STAThread]
        public static void Main(string[] args)
        {
            new SingleControlHostForm(args).Run();
        }
    }
}
