namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
    /// <summary>
    /// The NamespaceDoc class is used merely for documentation reasons.
    /// </summary>
    /// <remarks>
    /// We are using this class to attach extra meta info (through it's XML documentation tags)
    /// to the namespace. The NamespaceDoc class will never be instantiated, and it has no
    /// members.
    /// </remarks>
    public class NamespaceDoc
    {
    }
}
