using System.ComponentModel;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The GUI is asked to close (GuiManager.Close): a handler sets Cancel to keep it open; with
    /// DelayedResult as well, it answers later through DelayedResultDelegate (true: close after all).
    /// </summary>
    public class DelayedCancelEventArgs : CancelEventArgs
    {
        public DelayedCancelEventArgs(SequenceResultDelegate delayedResultDelegate)
        {
            DelayedResultDelegate = delayedResultDelegate;
        }

        /// <summary>The answer comes later, through DelayedResultDelegate.</summary>
        public bool DelayedResult { get; set; }

        /// <summary>Takes the later answer: true closes the GUI, false keeps it open.</summary>
        public SequenceResultDelegate DelayedResultDelegate { get; private set; }
    }
}
