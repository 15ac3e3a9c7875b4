namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>The end of a step the GUI waited for (e.g. making the session unmodified): whether the caller may go on.</summary>
    public delegate void SequenceResultDelegate(bool canContinue);
}
