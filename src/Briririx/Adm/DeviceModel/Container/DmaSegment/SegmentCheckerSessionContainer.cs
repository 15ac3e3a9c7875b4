/*
 * Provides a session-only command that loads a Segment Checker project file into the segment
 * topology through a resumable coroutine sequence. Decorate hooks the command handler, and
 * Initialize takes the sequence domain and messaging server from the init data. Activate stores
 * the topology and must run before the command executes or ChangedIndication fires, since both
 * dereference that topology. The command is writable only while the topology's
 * IgnoreTopologySettings flag is writable and false. Executing it parses the file as XML and
 * passes it to SegmentCheckerLoader. On failure it shows an error dialog, may suspend for the
 * answer by saving its variables on the context, and ends the command with an error.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Xml;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.Adm.DeviceModel.Algorithms.TopologyAnalyser;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
	/// <summary>
	/// Session container that loads a Segment Checker project file into the segment topology
	/// </summary>
	[SessionOnlyContainer]
	public class SegmentCheckerSessionContainer : DataObjectContainerBase, ISyncSubscriber
	{
		#region Command Fields
		/// <summary>
		/// Starts unwritable; ChangedIndication switches its writability once the topology is
		/// attached.
		/// </summary>
		[
		DAWritable( Initial = false ),
		ConstantLabel("Briririx.Adm.DeviceModel","TopologyOnlineSessionContainer.LoadSegmentCheckerFile.Label", "2125ad4c-fb9c-4126-9218-bce9237c2b29", "Load Segment Checker file","Command which loads a Segment Checker project file"),
		ConstantHelp("Briririx.Adm.DeviceModel","TopologyOnlineSessionContainer.LoadSegmentCheckerFile.Help", "1ef0ec76-b6a4-44ef-a573-bd22c205a198", "Load Segment Checker file", "Help text for Command which loads a Segment Checker project file"),
		NoConstraints
		]
		public SessionFreezingCommandDataObject LoadFile;
		#endregion

		/// <summary>
		/// Null until Activate runs.
		/// </summary>
		private ISegmentTopology _segmentTopology;
		/// <summary>
		/// Each execution of LoadFile builds a new SequenceContext in this domain.
		/// </summary>
		private string _sequenceDomain;
		/// <summary>
		/// Shows the error dialog when the file cannot be loaded.
		/// </summary>
		private BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer  _messagingServer;

		public override void Decorate( string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession )
		{
			base.Decorate( name, forceInternal, initializationFinished, isSession );

			// Each call adds one more subscription, so the handler would run once per Decorate
			// call.
			LoadFile.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>( LoadSegmentCheckerFile_ExecuteCommandEvent );
		}

		public override void Initialize(IDictionary initData)
		{
			// A missing key or a value of another type leaves the field null, which the contract
			// checks below reject.
			_sequenceDomain = initData["SequenceDomain"] as string;
			_messagingServer = initData["MessagingService"] as BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer;
			DbC.RequireMemberNotNull( this, _messagingServer);
			DbC.RequireMemberNotNull( this, _sequenceDomain);

			base.Initialize(initData);
		}

		public void ChangedIndication( object sender, IPublishingReasons reason, object argument )
		{
			// Reacts only to the IgnoreTopologySettings object: a writable setting with value
			// false enables the command, while a value of true or a read-only setting disables it.
			if( sender == _segmentTopology.IgnoreTopologySettings)
				this.LoadFile.IsDAWritable = ( _segmentTopology.IgnoreTopologySettings.IsDAWritable && !_segmentTopology.IgnoreTopologySettings.Value);
		}

		/// <summary>
		/// Activate Segment Checker
		/// </summary>
		/// <param name="segmentTopology">heart bit of the Segment checker</param>
		///
		public void Activate( ISegmentTopology segmentTopology)
		{
			DbC.RequireParameterNotNull( this, segmentTopology );

			_segmentTopology = segmentTopology;

			// The subscription must come after the assignment, because ChangedIndication reads
			// _segmentTopology.
			_segmentTopology.IgnoreTopologySettings.AddListeningSubscriberFireUpdate( this );
		}

		private void LoadSegmentCheckerFile_ExecuteCommandEvent( object sender, CommandExecutionEventArgs e )
		{
			// The command argument is passed on as the project file name.
			SequenceContext context = new SequenceContext( _sequenceDomain );
			Sequence_LoadProject( context, e.Command, e.Argument);
		}

		#region Sequences

		// Original sequence implementation
		private void Sequence_LoadProject_Impl_41DB0AA3( SequenceContext context ,PrireLin.Frameworks.DataObjects.CommandDataObject sender, string projectFilename)
		{
			System.Exception exception = null;
      if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
      context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionStarted;
			// Throw here executions first time
			bool exceptionCaught;
			XmlDocument segmentXml;
			// Any position other than 0 is a resume after the dialog. The three variables saved
			// before suspending are popped in reverse push order: exception, then segmentXml, then
			// exceptionCaught.
			if ( context.ExecutionPosition != 0 )
			{
        // Restore the system
        // - First in SequenceParameters are all input and output parameters in the correct order
        // - IFlowControl objects are addded after the input/ouput parameters in the same order as configured in the sequence depedencies: first the BreakAfterFlowControl object, then calling Yield() adds the WaitFlowControl object.
        // - Attributes can not be used in C#DAB config sequences.
        // - Use DequeueObject to retrieve all the other sequence variables in the reverse order they were lastly queued.
        // - Never change the order in wich DequeueObject is called
        exception = (System.Exception)context.PopObject();
        segmentXml = (XmlDocument)context.PopObject();
        exceptionCaught = (bool)context.PopObject();
			}

			// Position 0 performs the load, position 1 skips straight to the error finish below,
			// and any higher position means the sequence has already ended.
			if ( context.ExecutionPosition != 1 )
			{
				// Throw here to suspend the execution call
				if ( context.ExecutionPosition > 1 )  throw new ExecutionFinishedException();

        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
        exceptionCaught = false;
				segmentXml = new XmlDocument();
				// With no resolver, external resources referenced by the file, such as DTDs or
				// external entities, are not fetched.
				segmentXml.XmlResolver = null;

				try
				{
					// A missing file or malformed XML throws here.
					segmentXml.Load( projectFilename );	// throw exception if the file is not accessable
				}
				catch(Exception ex)
				{
					// Kept in a variable so it can be saved across the suspension.
					exception=ex;
					Log.Warn( this, "Unable to load segment checker file", exception );
					exceptionCaught = true;
				}
				// Success needs both a parsed document and a true result from LoadProject. A false
				// result leads to the same dialog as a load exception.
				if( exceptionCaught == false && SegmentCheckerLoader.LoadProject( segmentXml, _segmentTopology ) )
				{
					sender.ExecutionFinishedWithSuccess();
					context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
					return;
				}

				// show message box.
				_messagingServer.ShowInputDialogRequest(
					context.RequestIdentifier,
					new LocalizedStringValue("Briririx.Adm.DeviceModel", "TopologyOnlineSessionContainer.MessageBox.ErrorLoadingSCProject.Title", "b21cebc5-1bb9-408c-9cf4-858f3f5310e6", "Error opening Segment Checker project file", "Title of the error messagebox if the segment checker project file could not be loaded" ),
					new LocalizedStringValue("Briririx.Adm.DeviceModel", "TopologyOnlineSessionContainer.MessageBox.ErrorLoadingSCProject.Description", "e7ad6d6f-9a0e-47f5-b75c-74ef3d15bebf", "Error opening Segment Checker project file.\r\nThe given file could not be loaded.\r\nPlease ensure that this file is contains a valid segment. If the file is opened in the Segment Checker there should be no warning or error shown.", "Description of the error messagebox if the segment checker project file could not be loaded" ),
					InputDialogIcon.Error,
					InputDialogButtons.Ok,
					InputDialogButton.Button1
				);

            // If the answer must be awaited, the variables are pushed in the order the pops above
            // expect. The parameters are written back into SequenceParameters, and the method
            // returns to suspend. The resumed run then enters at position 1.
            context.Yield();
            if (context.WaitForResponse(1))
            {
              // Break after yield: keep the sequence variables for the resumed execution
              context.PushObject(exceptionCaught);
              context.PushObject(segmentXml);
              context.PushObject(exception);
              context.SequenceParameters[0] = sender;
              context.SequenceParameters[1] = projectFilename;
              return;
            }
            // The answer was already available, so execution falls through to the error finish
            // without suspending.
            context.BreakAfterYield = true;
			}
        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
        // Both the immediate path and the resumed path end here. The dialog has only an OK button,
        // so every answer gives an error result.
        sender.ExecutionFinishedWithError();

      // Signal finished execution
      context.ExecutionState = SequenceContext.SequenceExecutionState.ExecutionFinished;
    }

    #region Proxy for sequence sequence
    [SequenceImplementationFound]
    [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
    private void Sequence_LoadProject_Proxy_41DB0AA3( SequenceContext context)
    {
      // Reads the parameters in the order Sequence_LoadProject stored them: the command first,
      // then the file name.
      object[] parameter = context.SequenceParameters;
      Sequence_LoadProject_Impl_41DB0AA3( context, (PrireLin.Frameworks.DataObjects.CommandDataObject)parameter[0], (string)parameter[1] );
    }

    private void Sequence_LoadProject( SequenceContext context , PrireLin.Frameworks.DataObjects.CommandDataObject sender, string projectFilename)
    {
      SequenceFunction impl = new SequenceFunction(Sequence_LoadProject_Proxy_41DB0AA3);
      if (context == null) context = new SequenceContext();
      if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
      context.ContextInformation.SequenceFunction = impl;

      object[] parameter = new object[2];
      parameter[0] = sender;
      parameter[1] = projectFilename;
      // The array set up above becomes the SequenceParameters that the proxy reads back by the
      // same indices.
      CoRoutine.ExecuteSequence(context, parameter);
    }
    #endregion
    #endregion
  }
}
