using System;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
   /// <summary>
   /// Allows to per-method overwrite the inheritace of SynchronousExecutionAttribute
   /// of its containing class.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class SynchronousExecutionAllowedAttribute : Attribute
   {}
}
