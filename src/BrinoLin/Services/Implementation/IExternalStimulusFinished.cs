namespace BrinoLin.Services.Implementation
{
    /// <summary>
    /// Handler raised when all services have stopped and no more external stimulus will come.
    /// </summary>
    public delegate void ExternalStimulusFinishedDelegate();

    /// <summary>
    /// For services that can provide event handlers which are supposed to be
    /// notified if all services are stopped (and therefore will guarantee that
    /// no external stimulus is generated anymore).
    /// </summary>
    public interface IExternalStimulusFinished
    {
        /// <summary>
        /// Supertype should provide that event in counterpart object type in order
        /// that ExternalStimulusHandler is a valid event target type.
        /// </summary>
        event ExternalStimulusFinishedDelegate ExternalStimulusFinishedEvent;
    }
}
