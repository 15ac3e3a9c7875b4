/*
 * Parameterless callback type for state entry, unlike the coroutine variant that takes a context.
 */
namespace PrireLin.Infrastructure.Statemachine
{
    public delegate void EntryHandler();
}
