using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
   /// <summary>
   /// Allows to specify in the Co-Routine framework ascynchronous execution mode
   /// to maintain the store local variables manually on methods that have
   /// been marked with <see cref="SequenceAttribute"/>
   /// This attribute is used to disable the automatic extraction of local variables
   /// from the state machines and manually specify the storing of local variables.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class ManualLocalVariablesStorageAttribute : Attribute
   {
   }
}
