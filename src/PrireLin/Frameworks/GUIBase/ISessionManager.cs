namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The GUI's session as its session controllers (navigation trees, mode controllers) steer it:
    /// they hold back the subscription of observers while they switch the data shown, and act on
    /// the session.
    /// </summary>
    public interface ISessionManager
    {
        /// <summary>
        /// Holds back the subscription of observers registered from now on until every holder has
        /// resumed (calls of one holder add up).
        /// </summary>
        void SuspendObserverRegistration(object holder);

        /// <summary>Takes back one suspension of the holder; once none is left the held observers are subscribed.</summary>
        void ResumeObserverRegistration(object holder);

        /// <summary>How many suspensions the holder has not yet taken back.</summary>
        int GetObserverRegistrationSuspendedCount(object holder);

        void PerformSessionAction(SessionAction action);
    }
}
