using System.ComponentModel;

namespace PrireLin.Frameworks.GUIBase.StandardControls
{
    /// <summary>
    /// Asks for the argument a command button hands its command; Cancel stops the command.
    /// </summary>
    public class QueryCommandArgsEventArgs : CancelEventArgs
    {
        public string CommandArgs { get; set; }
    }
}
