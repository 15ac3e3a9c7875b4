/*
 * Contract for the form that shows a host's dialogs and GUIs. Each Sequence_ method takes a
 * SequenceContext plus the IHost that made the request, so one form can serve a given host.
 * Extending ISynchronizeInvoke lets callers check InvokeRequired and marshal these calls onto the
 * form's thread.
 */
using System.ComponentModel;
using System.Windows.Forms;

using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Infrastructure.AsynchronousExecution;

namespace PrireLin.Components.StandAloneHost
{
	public interface IContainerFormBase : ISynchronizeInvoke
	{
		// Methods provided to the Statechart
		void Sequence_ShowInputDialog(SequenceContext context, IHost sender, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
		void Sequence_ShowErrorMessage(SequenceContext context, IHost sender, string text, string caption, MessageBoxIcon icon);
		void Sequence_CloseGui(SequenceContext context, IHost sender, ControlInformation controlInfo, FunctionInstanceHandle handle);
		void Sequence_OpenGui(SequenceContext context, IHost sender, ControlInformation controlInfo, FunctionInstanceHandle handle);
		/// <summary>
		/// Methods to enable and disable GUI interactions
		/// </summary>
		void DisableGui();
		/// <summary>
		/// Counterpart of DisableGui, so calls are expected in pairs around work that must block
		/// user interaction.
		/// </summary>
		void EnableGui();
		/// <summary>
		/// Returns the exceptionsHandler object
		/// </summary>
		ExceptionsHandler ExceptionsHandler{ get;}

	}
}
