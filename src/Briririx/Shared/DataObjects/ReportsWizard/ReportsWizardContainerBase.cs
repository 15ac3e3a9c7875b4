/*
 * Base container for a report wizard. A CreateReport command starts a resumable sequence. The
 * sequence resets progress and status and waits on module-timer synchronization. It then runs the
 * subclass's Sequence_Execute for the selected report type. Finally it stores either an error
 * message, or a SOAP-serialized and Base64-encoded ReportResult, in ReportData. CancelReport only
 * sets IsCancelled, which the sequence resets at each start. Decorate attaches the command
 * handlers, and Initialize must supply "SequenceDomain" and "ModuleTimerServer" before a report is
 * created. While suspended, the sequence keeps its locals on the SequenceContext stack.
 */
namespace Briririx.Shared.DataObjects.ReportsWizard
{
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.DefaultTrees;
	using PrireLin.Services.Infrastructure.ModuleTimerService;
	using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    using Briririx.DataTypes.Reports;
    using System.Collections;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Soap;
    using System;
    using System.Diagnostics;
    using BrinoLin.Infrastructure.DesignByContract;

	[ProcessClassAttributes]
    public abstract class ReportsWizardContainerBase : DataObjectContainerBase
    {
		/// <summary>
		/// The selected value is passed as the report type to Sequence_Execute.
		/// </summary>
		[ConstantHelp("Briririx.Shared.DataObjects.Strings", "ReportWizard.ReportTypesHelp", "9fae128c-ea28-4f0d-b9a6-93fd8365e58c", "Available report types", "Report types enumeration device model parameter help")]
		[ConstantLabel("Briririx.Shared.DataObjects.Strings", "ReportWizard.ReportTypes", "79df7210-c433-43ab-809e-f453749d65a2", "Report Types", "Report types enumeration device model parameter")]
		[NoConstraints]
		[ProcessClassAttributes]
		[DAWritable]
        public NonExtendableEnumerationDataObject ReportTypes;
		
		[NoConstraints]
		[ConstantLabel("Briririx.Shared.DataObjects.Strings", "ReportWizard.ReportComment", "f048eff7-e272-4ebc-93a2-2e8d54188ef8", "Report Comment", "Report comment device model parameter")]
		[DAWritable]
		[ConstantHelp("Briririx.Shared.DataObjects.Strings", "ReportWizard.ReportCommentHelp", "956abe79-0ca6-4351-b819-795636a907c7", "Please enter a comment for the report", "Report comment device model parameter help")]
        public StringDataObject ReportComment;
        
        /// <summary>
        /// Holds the CreateReport and CancelReport commands plus the Progress percentage and Status
        /// text updated while the sequence runs.
        /// </summary>
        public WizardCommand Progress;

        /// <summary>
        /// Receives the Base64 text of the SOAP-serialized ReportResult when the report succeeds.
        /// </summary>
        [NoConstraints]
        public StringDataObject ReportData;

        /// <summary>
        /// Receives the ErrorReportResult message when the report fails.
        /// </summary>
        [NoConstraints]
        public StringDataObject ErrorMessage;

        /// <summary>
        /// Domain given to each new SequenceContext that CreateReport starts.
        /// </summary>
        private string _sequenceDomain;
        /// <summary>
        /// Asked to synchronize the context's request before the first and the last wait of the
        /// sequence.
        /// </summary>
        private IModuleTimerServer _moduleTimer;

        /// <summary>
        /// Set by CancelReport and reset to false when a report run starts; it is protected, so
        /// subclasses can read it.
        /// </summary>
        protected bool IsCancelled;

        /// <summary>
        /// Runs on a child of the wizard's context. After it finishes, the parent context's
        /// ExecutionResult.Result must convert to a ReportResult, or the assertion fails; an
        /// ErrorReportResult marks a failed report.
        /// </summary>
        [Sequence]
        protected abstract void Sequence_Execute(SequenceContext context, int reportType);

		public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);

			// Handlers are attached after base.Decorate has run; each Decorate call adds one more
			// subscription to each command.
			Progress.CreateReport.ExecuteCommandEvent += new EventHandler<PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs>(this.Commands_ExecuteCommandEvent);
            Progress.CancelReport.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(this.CancelReport_ExecuteCommandEvent);
		}

		public override void Initialize(IDictionary initData)
		{
			base.Initialize(initData);
            // Direct casts: a value of another type throws InvalidCastException here rather than
            // later in the sequence.
            _sequenceDomain = (string)initData["SequenceDomain"];
            _moduleTimer = (IModuleTimerServer)initData["ModuleTimerServer"];
		}

		private void Commands_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Each CreateReport execution uses a brand-new context, so a run never resumes an
            // earlier report's state.
            Sequence_ExecuteCommand(new SequenceContext(_sequenceDomain));
        }

        private void CancelReport_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Cancelling only raises the flag and finishes the cancel command with success and no
            // results; the running sequence is not stopped here.
            this.IsCancelled = true;
            this.Progress.CancelReport.ExecutionFinishedWithSuccess(new string[0]);
        }

        /// <summary>
        /// Resumable state machine keyed on ExecutionPosition. Position 0 is a fresh start, and 1
        /// to 3 are the resume points after WaitForResponse(1..3). Each block runs only while
        /// position is below its number. A resume at 2, for example, skips the first two blocks and
        /// runs only the result step. When WaitForResponse returns false, the response is already
        /// there: BreakAfterYield is set and control falls straight into the next block within the
        /// same call.
        /// </summary>
        private void Sequence_ExecuteCommand_Impl_C5A5ACC9(SequenceContext context)
        {
            ReportResult reportResult = null;
            ErrorReportResult errorReportResult = null;
            MemoryStream memoryStream = null;
            SoapFormatter soapFormatter = null;
            string[] results = null;

            // Ensure that the SequenceContext is new or in wait state
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			// Change execution state
			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            // Load local variables of a resumed sequence
            if (context.ExecutionPosition != 0)
            {
                // Popped in reverse of the push order used when suspending, so the two lists must
                // stay mirrored.
                results = (string[])context.PopObject();
                soapFormatter = (SoapFormatter)context.PopObject();
                memoryStream = (MemoryStream)context.PopObject();
                errorReportResult = (ErrorReportResult)context.PopObject();
                reportResult = (ReportResult)context.PopObject();
            }

            int position = context.ExecutionPosition;

            // Sequence is finished
            if (position > 3)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

            bool suspended = false;

            // Start of script
            if (position < 1)
            {
                // Before each step the automatic-breakpoint check may stop in an attached
                // debugger.
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                IsCancelled = false;
                Progress.Progress.Value = 0;
                Progress.Status.Value = new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "ReportWizard.Status.CreatingReport", "5fd99b01-cbfc-4ddd-816c-4fe1c1d88032", "Creating report...", "Status message when report is being created");
                // Waits on response 1 after the timer-server synchronization, so the reset
                // progress and status are applied before the report runs.
                _moduleTimer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                suspended = context.WaitForResponse(1);
                if (!suspended)
                    context.BreakAfterYield = true;
            }

            // Run the report sequence
            if (!suspended && position < 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                // Runs the subclass's sequence as a child, so its result and exceptions come back
                // through this context after response 2.
                Sequence_Execute(context.NewChild(), ReportTypes.Value);
                context.Yield();
                suspended = context.WaitForResponse(2);
                if (!suspended)
                    context.BreakAfterYield = true;
            }

            // Take the report result
            if (!suspended && position < 3)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    System.Diagnostics.Debugger.Break();
                // Exceptions from the child sequence surface here, before its result is read.
                context.ExecutionResult.UnhandledExceptions.Rethrow();

                // Ignore type of context.ExecutionResult.Result, because we are not interested in concrete implementation
                reportResult = context.ExecutionResult.Result.ToObject() as ReportResult;
                DbC.Assert(this, reportResult != null, "Sequence_Execute did not return ReportResult");

                // Progress reaches 100 and is synchronized again before the final wait.
                Progress.Progress.Value = 100;
                _moduleTimer.SynchronizeRequest(context.RequestIdentifier);
                context.Yield();
                suspended = context.WaitForResponse(3);
                if (!suspended)
                    context.BreakAfterYield = true;
            }

            // All five locals are pushed, even null ones, so a resume always pops the same count
            // in the same order.
            if (suspended)
            {
                // Keep local variables until the sequence is resumed
                context.PushObject(reportResult);
                context.PushObject(errorReportResult);
                context.PushObject(memoryStream);
                context.PushObject(soapFormatter);
                context.PushObject((object)results);
                return;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                System.Diagnostics.Debugger.Break();
            // ErrorReportResult is a kind of ReportResult, so this test splits the single result
            // into the failure and success paths.
            if (reportResult is ErrorReportResult)
            {
                errorReportResult = reportResult as ErrorReportResult;
                DbC.Assert(this, errorReportResult != null, "Report creation failed but no ErrorReportResult was returned");

                this.ErrorMessage.Value = errorReportResult.ErrorMessage;

                // On failure the error message is the only command result.
                results = new string[] { errorReportResult.ErrorMessage };
                Progress.CreateReport.ExecutionFinishedWithError(results);
            }
            else
            {
                // Save report result and pass it to commander
                memoryStream = new MemoryStream();
                // The stream is closed only after ToArray has copied its bytes into the Base64
                // string.
                soapFormatter = new SoapFormatter();
                soapFormatter.Serialize(memoryStream, reportResult);
                this.ReportData.Value = Convert.ToBase64String(memoryStream.ToArray());
                memoryStream.Close();

                Progress.CreateReport.ExecutionFinishedWithSuccess(new string[0]);
            }
            
            // End of Script
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }
        
        /// <summary>
        /// This proxy is the function bound into the context; it only forwards the context to the
        /// implementation.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_ExecuteCommand_Proxy_C5A5ACC9(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ExecuteCommand_Impl_C5A5ACC9(context);
        }

        /// <summary>
        /// A null context is replaced by a new one, and a disposed context is rejected. The proxy
        /// is bound as the sequence function, and execution starts with no parameters.
        /// </summary>
        private void Sequence_ExecuteCommand(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ExecuteCommand_Proxy_C5A5ACC9);
            
            // Execute sequence
            if (context == null)
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
			object[] parameters = new object[0];
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
        }
    }
}
