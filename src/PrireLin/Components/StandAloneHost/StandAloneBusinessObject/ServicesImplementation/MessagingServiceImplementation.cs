/*
 * Answers input-dialog and error-message requests from a messaging client by running each one as a
 * resumable sequence on the GUI thread. A public request method creates a SequenceContext in the
 * stored domain. The matching Sequence_ method registers a proxy and hands the arguments to
 * CoRoutine.ExecuteSequence, and the proxy unpacks them from context.SequenceParameters into the
 * Impl method. Depending on the dataset's private dialog setting, Impl either forwards the dialog
 * to the host callbacks and waits, or replies at once; either way it ends by sending a response to
 * the client. Impl can be entered twice, so everything it needs after resuming is stored on the
 * context before it returns.
 */
using System;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.ServicesImplementation
{
	/// <summary>
	/// Dispose nulls every reference field, so a request handled after disposal would dereference
	/// null.
	/// </summary>
	internal class MessagingServiceImplementation : ServiceBase, IMessagingServer
	{
		/// <summary>
		/// Domain given to each SequenceContext created by the public request methods; the
		/// constructor does not check it.
		/// </summary>
		private readonly string _sequenceDomain;

		/// <summary>
		/// Receives every ShowInputDialogResponse and ShowErrorMessageResponse; it is not
		/// null-checked here.
		/// </summary>
		private IMessagingClient _serviceClient;
		/// <summary>
		/// Supplies both the private dialog setting that picks the response path and the host
		/// callbacks that display dialogs.
		/// </summary>
		private StandAloneBusinessObjectImpl _standAloneBusinessObject;
		/// <summary>
		/// Turns the localized title and description into display strings before they go to the
		/// host callbacks.
		/// </summary>
		private IResourceManager _resourceManager;

		/// <summary>
		/// Only resourceManager and moduleContainer are checked; a null serviceClient is accepted
		/// and fails only when a response is sent.
		/// </summary>
		public MessagingServiceImplementation(string sequenceDomain, StandAloneBusinessObjectImpl moduleContainer, IMessagingClient serviceClient, IResourceManager resourceManager)
		{
			DbC.RequireParameterNotNull(this, resourceManager);
			DbC.Assert(this, moduleContainer != null, "Value should be not null. MessagingServiceImplementation.");

			_sequenceDomain = sequenceDomain;
			_standAloneBusinessObject = moduleContainer;
			_serviceClient = serviceClient;
			_resourceManager = resourceManager;
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes the client only when it implements IDisposable, then drops all three references
		/// before the base cleanup runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ( (_serviceClient != null) && (_serviceClient is IDisposable) )
				{
					(_serviceClient as IDisposable).Dispose();
				}
				_serviceClient = null;
				_resourceManager = null;
				_standAloneBusinessObject = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region IMessagingServer Members

		/// <summary>
		/// Starts a new sequence for each request, so separate requests never share a context or
		/// its object stack.
		/// </summary>
		public void ShowInputDialogRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description, InputDialogIcon icon, InputDialogButtons buttons, InputDialogButton defaultButton)
		{
			Sequence_ShowInputDialogRequest(new SequenceContext(_sequenceDomain), requestId, title, description, icon, buttons, defaultButton);
		}

		/// <summary>
		/// Two-step coroutine: position 0 is the first entry and position 1 is the resume point
		/// after the host dialog; a negative position throws ExecutionNotStartedException and a
		/// position above 1 throws ExecutionFinishedException.
		/// </summary>
		[SynchronousExecutionAllowed]
		private void Sequence_ShowInputDialogRequest_Impl_D89821F0(SequenceContext context,  int RequestId,  LocalizedStringValue Title,  LocalizedStringValue Description,  InputDialogIcon Icon,  InputDialogButtons Buttons,  InputDialogButton DefaultButton)
		{
			if ( context.ExecutionPosition < 0 ) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

			MessageBoxIcon icon;
			MessageBoxButtons msgBoxButtons;
			MessageBoxDefaultButton msgBoxDefaultButton;

			// On a resumed entry the three converted values come back off the object stack, popped
			// in the reverse of the order in which they were pushed (icon, buttons, default
			// button).
			if ( context.ExecutionPosition != 0 )
			{
				msgBoxDefaultButton = (MessageBoxDefaultButton) context.PopObject();
				msgBoxButtons = (MessageBoxButtons) context.PopObject();
				icon = (MessageBoxIcon) context.PopObject();
			}
			if ( context.ExecutionPosition != 1 )
			{
				if ( context.ExecutionPosition > 1 ) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

				// Both steps assert that they run on the GUI thread.
				DbC.AssertCurrentThreadIsGuiThread(this);

				// The description text is logged as is when it has no format arguments; otherwise
				// String.Format fills in StringArgs first.
				if ( ((GenericValueBase<LocalizedString>) Description).Value.StringArgs == null )
				{
					Log.Info(this, "ShowInputDialogRequest: "+ ((GenericValueBase<LocalizedString>) Description).Value.DefaultText, null);
				}
				else
				{
					Log.Info(this, "ShowInputDialogRequest: "+ String.Format(((GenericValueBase<LocalizedString>) Description).Value.DefaultText, ((GenericValueBase<LocalizedString>) Description).Value.StringArgs), null);
				}

				// With either of these two settings the dialog goes to the host and the method
				// waits for its answer; any other setting gets an immediate reply carrying the
				// requested default button.
				if
					(
						(_standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.DeviceFunctionsInformation.PrivateDialogSetting.Value == PrireLin.DataTypes.EPrivateDialogSetting.SuppressAllPrivateDialogs)
						||
						(_standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.DeviceFunctionsInformation.PrivateDialogSetting.Value == PrireLin.DataTypes.EPrivateDialogSetting.AnswerPrivateDialogsAutomatically)
					)
				{

					// MessageBoxIcon-Ermittlung auf Basis des betreffenden Enums
					icon = ConvertInputDialogToMessageBoxIcon(Icon);
					// Example: YesNoCancel with default Cancel gives MessageBoxButtons.YesNoCancel
					// and Button3.
					ConvertInputDialogToMessageBoxButtons(Buttons, DefaultButton, out msgBoxButtons, out msgBoxDefaultButton);

					// The host call gets a child context, and the host's choice is read after
					// resuming as a DialogResult from context.ExecutionResult.
					_standAloneBusinessObject.HostRuntimeInformation.HostCallbacks.Sequence_ShowInputDialog(context.NewChild(), _resourceManager.GetString(((GenericValueBase<LocalizedString>) Description).Value), _resourceManager.GetString(((GenericValueBase<LocalizedString>) Title).Value), msgBoxButtons, icon, msgBoxDefaultButton);
					context.Yield();

					// A true result suspends the sequence: the converted values are pushed and the
					// parameters are stored so the proxy can rebuild this call on resume.
					if (context.WaitForResponse(1))
					{
						context.PushObject(icon);
						context.PushObject(msgBoxButtons);
						context.PushObject(msgBoxDefaultButton);

						// These indices must match the casts in the proxy; reordering either one
						// breaks the resumed call.
						context.SequenceParameters[0] = RequestId;
						context.SequenceParameters[1] = Title;
						context.SequenceParameters[2] = Description;
						context.SequenceParameters[3] = Icon;
						context.SequenceParameters[4] = Buttons;
						context.SequenceParameters[5] = DefaultButton;
						return;
					}
 
					// Otherwise execution falls through to the response step below within this
					// same call instead of returning.
					context.BreakAfterYield = true;
				}
				else
				{
					// Bezüglich Buttons bleibt dann nichts anderes übrig, als einfach den default-Button in Response zu setzen
					_serviceClient.ShowInputDialogResponse(RequestId, CoDIAException.Success, DefaultButton);
					// Marks the sequence finished without creating a child context or showing
					// anything.
					context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
					return;
				}
			}
			if ( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

			DbC.AssertCurrentThreadIsGuiThread(this);

			// Maps the host's DialogResult back to an InputDialogButton; the status sent is always
			// Success, whichever button was clicked.
			_serviceClient.ShowInputDialogResponse(RequestId, CoDIAException.Success, ConvertDialogResult2InputDialogButton((DialogResult) context.ExecutionResult.Result.ToObject()));

			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
		}

		[SynchronousExecutionAllowed]
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_ShowInputDialogRequest_Proxy_D89821F0(SequenceContext context)
		{
			// Unpacks the six values in the order that Sequence_ShowInputDialogRequest packed
			// them.
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_ShowInputDialogRequest_Impl_D89821F0(context, (int) sequenceParameters[0], (LocalizedStringValue) sequenceParameters[1], (LocalizedStringValue) sequenceParameters[2], (InputDialogIcon) sequenceParameters[3], (InputDialogButtons) sequenceParameters[4], (InputDialogButton) sequenceParameters[5]);
		}

		/// <summary>
		/// A null context is replaced by a new one without a domain; a disposed context is
		/// rejected, so a finished sequence cannot be run again.
		/// </summary>
		public void Sequence_ShowInputDialogRequest(SequenceContext context, int RequestId, LocalizedStringValue Title, LocalizedStringValue Description, InputDialogIcon Icon, InputDialogButtons Buttons, InputDialogButton DefaultButton)
		{
			SequenceFunction function = new SequenceFunction(this.Sequence_ShowInputDialogRequest_Proxy_D89821F0);
			if (context == null)
			{
				context = new SequenceContext();
			}
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = function;
			// The order of this array defines the indices that the proxy reads and that Impl
			// writes back before suspending.
			CoRoutine.ExecuteSequence(context, new object[] { RequestId, Title, Description, Icon, Buttons, DefaultButton });
		}


		/// <summary>
		/// Each call gets its own context in the configured domain.
		/// </summary>
		public void ShowErrorMessageRequest(int requestId, LocalizedStringValue title, LocalizedStringValue description)
		{
			Sequence_ShowErrorMessageRequest(new SequenceContext(_sequenceDomain), requestId, title, description);
		}

		/// <summary>
		/// Uses the same two-position scheme as the input dialog, but has no locals to save, so
		/// nothing is pushed or popped.
		/// </summary>
		[SynchronousExecutionAllowed]
		private void Sequence_ShowErrorMessageRequest_Impl_1BB498AE(SequenceContext context,  int RequestId,  LocalizedStringValue Title,  LocalizedStringValue Description)
		{
			if ( context.ExecutionPosition < 0 ) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

			if ( context.ExecutionPosition != 1 )
			{
				if ( context.ExecutionPosition > 1 ) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

				DbC.AssertCurrentThreadIsGuiThread(this);

				// Logged at error level, with the same formatting rule for arguments as the input
				// dialog.
				if ( ((GenericValueBase<LocalizedString>) Description).Value.StringArgs == null )
				{
					Log.Error(this, "ShowErrorMessageRequest: "+ ((GenericValueBase<LocalizedString>) Description).Value.DefaultText, null);
				}
				else
				{
					Log.Error(this, "ShowErrorMessageRequest: "+ String.Format(((GenericValueBase<LocalizedString>) Description).Value.DefaultText, ((GenericValueBase<LocalizedString>) Description).Value.StringArgs), null);
				}

				// These two settings route the message to the host; any other value acknowledges
				// it immediately without showing anything.
				if
					(
						(_standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.DeviceFunctionsInformation.PrivateDialogSetting.Value == PrireLin.DataTypes.EPrivateDialogSetting.SuppressAllPrivateDialogs)
						||
						(_standAloneBusinessObject.StandAloneBusinessObjectMainPort.Dataset.DeviceFunctionsInformation.PrivateDialogSetting.Value == PrireLin.DataTypes.EPrivateDialogSetting.AnswerPrivateDialogsAutomatically)
					)
				{
					// The icon is always Error, whatever the request contains.
					_standAloneBusinessObject.HostRuntimeInformation.HostCallbacks.Sequence_ShowErrorMessage(context.NewChild(), _resourceManager.GetString(((GenericValueBase<LocalizedString>) Description).Value), _resourceManager.GetString(((GenericValueBase<LocalizedString>) Title).Value), MessageBoxIcon.Error);
					context.Yield();

					if (context.WaitForResponse(1))
					{
						// Only three parameters are stored, matching what the proxy below reads.
						context.SequenceParameters[0] = RequestId;
						context.SequenceParameters[1] = Title;
						context.SequenceParameters[2] = Description;
						return;
					}
 
					context.BreakAfterYield = true;
				}
				else
				{
					_serviceClient.ShowErrorMessageResponse(RequestId, CoDIAException.Success);
					context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
					return;
				}
			}
			if ( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

			DbC.AssertCurrentThreadIsGuiThread(this);

			// Reached both after resuming and when WaitForResponse returned false; the
			// acknowledgement carries no user choice.
			_serviceClient.ShowErrorMessageResponse(RequestId, CoDIAException.Success);

			context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
		}

		[SynchronousExecutionAllowed]
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_ShowErrorMessageRequest_Proxy_1BB498AE(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_ShowErrorMessageRequest_Impl_1BB498AE(context, (int) sequenceParameters[0], (LocalizedStringValue) sequenceParameters[1], (LocalizedStringValue) sequenceParameters[2]);
		}

		/// <summary>
		/// Follows the same context rules as Sequence_ShowInputDialogRequest.
		/// </summary>
		public void Sequence_ShowErrorMessageRequest(SequenceContext context, int RequestId, LocalizedStringValue Title, LocalizedStringValue Description)
		{
			SequenceFunction function = new SequenceFunction(this.Sequence_ShowErrorMessageRequest_Proxy_1BB498AE);
			if (context == null)
			{
				context = new SequenceContext();
			}
			if (context.IsDisposed())
			{
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			}
			context.ContextInformation.SequenceFunction = function;
			CoRoutine.ExecuteSequence(context, new object[] { RequestId, Title, Description });
		}



		/// <summary>
		/// Example: Information maps to Asterisk and Error maps to Hand; any other value triggers
		/// DbC.Fail.
		/// </summary>
		private MessageBoxIcon ConvertInputDialogToMessageBoxIcon(InputDialogIcon dialogIcon)
		{
			switch(dialogIcon)
			{
				case InputDialogIcon.Information: return MessageBoxIcon.Asterisk;
				case InputDialogIcon.Warning: return MessageBoxIcon.Exclamation;
				case InputDialogIcon.Error: return MessageBoxIcon.Hand;
				case InputDialogIcon.Question: return MessageBoxIcon.Question;
				default:
					// Fehler
					DbC.Fail(this, "No valid Icon: "+dialogIcon);
					return MessageBoxIcon.None; // Rückgabe nur zum Kompilieren
			}
		}

		private void ConvertInputDialogToMessageBoxButtons(InputDialogButtons buttons, InputDialogButton defaultButton, out MessageBoxButtons msgBoxButtons, out MessageBoxDefaultButton msgBoxDefaultButton)
		{
			// Button1 is the fallback whenever the requested default button is not matched for the
			// chosen set, for example Ok with default Cancel.
			msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
			switch(buttons)
			{
				case InputDialogButtons.AbortRetryIgnore:
					msgBoxButtons = MessageBoxButtons.AbortRetryIgnore;
					// Abort is the first button, so it keeps Button1; Retry and Ignore select the
					// second and third buttons.
					switch(defaultButton)
					{
						case InputDialogButton.Retry: msgBoxDefaultButton = MessageBoxDefaultButton.Button2; break;
						case InputDialogButton.Ignore: msgBoxDefaultButton = MessageBoxDefaultButton.Button3; break;
					}
					break;
				case InputDialogButtons.Ok:
					msgBoxButtons = MessageBoxButtons.OK;
					break;
				case InputDialogButtons.OkCancel:
					msgBoxButtons = MessageBoxButtons.OKCancel;
					switch(defaultButton)
					{
						case InputDialogButton.Cancel: msgBoxDefaultButton = MessageBoxDefaultButton.Button2; break;
					}
					break;
				case InputDialogButtons.RetryCancel:
					msgBoxButtons = MessageBoxButtons.RetryCancel;
					switch(defaultButton)
					{
						case InputDialogButton.Cancel: msgBoxDefaultButton = MessageBoxDefaultButton.Button2; break;
					}
					break;
				case InputDialogButtons.YesNo:
					msgBoxButtons = MessageBoxButtons.YesNo;
					switch(defaultButton)
					{
						case InputDialogButton.No: msgBoxDefaultButton = MessageBoxDefaultButton.Button2; break;
					}
					break;
				case InputDialogButtons.YesNoCancel:
					msgBoxButtons = MessageBoxButtons.YesNoCancel;
					switch(defaultButton)
					{
						case InputDialogButton.No: msgBoxDefaultButton = MessageBoxDefaultButton.Button2; break;
						case InputDialogButton.Cancel: msgBoxDefaultButton = MessageBoxDefaultButton.Button3; break;
					}
					break;
				default: 
					// Fehler				
					DbC.Fail(this, "No valid Input Dialog Button: "+buttons);
					// Rückgabe nur zum Kompilieren
					msgBoxDefaultButton = MessageBoxDefaultButton.Button1;
					msgBoxButtons = MessageBoxButtons.YesNo;
					break;
			}
		}

		/// <summary>
		/// Results not listed fall back to None, the same as DialogResult.None.
		/// </summary>
		private InputDialogButton ConvertDialogResult2InputDialogButton(DialogResult result)
		{
			switch(result)
			{
				case DialogResult.Abort: return InputDialogButton.Abort;
				case DialogResult.Cancel: return InputDialogButton.Cancel;
				case DialogResult.Ignore: return InputDialogButton.Ignore;
				case DialogResult.No: return InputDialogButton.No;
				case DialogResult.None: return InputDialogButton.None;
				case DialogResult.OK: return InputDialogButton.OK;
				case DialogResult.Retry: return InputDialogButton.Retry;
				case DialogResult.Yes: return InputDialogButton.Yes;
				default: return InputDialogButton.None; // Anm.: unbehandelbar wäre: Fehler im Implementation-Switch
			}
		}

		#endregion
	}
}
