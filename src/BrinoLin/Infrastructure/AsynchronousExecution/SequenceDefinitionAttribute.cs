using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
    /// <summary>
    /// Marks a sequence written in the CoRoutine Compiler's half-woven form: the body as written,
    /// each wait "context.Yield(); if (context.WaitForResponse(n)) return; else
    /// context.BreakAfterYield = true;", its end "context.ExecutionState = Finished". Its callers call
    /// it as a plain method; started with CoRoutine.BeginSequenceDefinition it runs in one piece.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SequenceDefinitionAttribute : Attribute
    {
    }
}
