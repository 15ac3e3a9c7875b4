namespace PrireLin.Infrastructure.Statemachine
{
    /// <summary>
    /// This delegate is used in the <see cref="TransitionCompletedEventArgs"/> event system.
    /// </summary>
    public delegate void TransitionCompletedEventHandler(object sender, TransitionCompletedEventArgs e);
}
