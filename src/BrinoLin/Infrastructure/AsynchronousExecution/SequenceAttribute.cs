using System;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Infrastructure.AsynchronousExecution
{
   /// <summary>
   /// Allows to specify in Configurable MethodCall framework, that this method
   /// should be executed in ascynchronous execution mode.
   /// Note that all private methods called directly or indirectly in such a method
   /// are also executed in ascynchronous execution mode.
   /// But only '<see cref="MessageReceiver"/>' methods are started as Sequences
   /// in asynchronous execution mode.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class SequenceAttribute : Attribute
   {
      /// <summary>
      /// Creates a sequence attribute.
      /// </summary>
      public SequenceAttribute()
      {
         // Any direct construction of this attribute fails the contract, so it is only usable once
         // the post build step has rewritten the marked methods.
         DbC.Fail(this, "Please use CoRoutine Compiler utility in Post Build Step to enable CoRoutines support.");
      }

      /// <summary>
      /// Creates a sequence attribute of a sequence named (an empty name: the method's own), whose
      /// ContextParameters name the parameters the sequence keeps in its context.
      /// </summary>
      public SequenceAttribute( string name )
      {
         DbC.Fail( this, "Please use CoRoutine Compiler utility in Post Build Step to enable CoRoutines support." );
      }

      /// <summary>
      /// The parameters the sequence keeps in its context (by name).
      /// </summary>
      public object[] ContextParameters { get; set; }

      /// <summary>
      /// A sequence marked with its flags is written in the step form already (it tests
      /// ExecutionPosition itself), so it runs as it stands.
      /// </summary>
      public SequenceAttribute( eSequenceFlags flags )
      {
         Flags = flags;
      }

      public eSequenceFlags Flags { get; private set; }

      /// <summary>
      /// The execution context the sequence may run in.
      /// </summary>
      public SeqCtx ExecutionContext { get; set; }

      /// <summary>
      /// What the sequence does after a run of it was aborted.
      /// </summary>
      public OnSequenceAborted RestartBehavior { get; set; }

      /// <summary>
      /// Who wrote, asked for and reviewed the sequence (documentation only).
      /// </summary>
      public string Programmers { get; set; }
      public string Originators { get; set; }
      public string Reviewers { get; set; }

      /// <summary>
      /// Creates a sequence attribute, given the synchronization type.
      /// </summary>      
      /// <param name="sequenceSynchronizationType">How should the invocation be synchronized?</param>
      public SequenceAttribute( SequenceSynchronizationType sequenceSynchronizationType )
      {
         // This overload fails in the same way as the parameterless one; the assert that follows
         // only touches the parameter and checks that it is Required.
         DbC.Fail( this, "Please use CoRoutine Compiler utility in Post Build Step to enable CoRoutines support." );
         DbC.Assert( this, sequenceSynchronizationType == SequenceSynchronizationType.Required, 
                     "this assert is only used to use the parameter once" );
      }
   }
}
