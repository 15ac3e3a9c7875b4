/*
 * Callbacks toward the host side. The Raise methods publish notifications: user capabilities,
 * progress, menu data and a finished function. The Sequence_ methods ask, within a
 * SequenceContext, for control modules, dialogs and GUIs. Unlike IContainerFormBase, these dialog
 * and GUI methods carry no IHost sender.
 */
using System.Windows.Forms;

using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Infrastructure.AsynchronousExecution;

using PrireLin.DataTypes;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;

namespace PrireLin.Components.StandAloneHost
{
	public interface IHostCallbacks
	{
		void RaiseUserCapabilitiesChanged(EUserCapabilities caps);
		void RaiseHideProgress();
		/// <summary>
		/// Progress is described by a title plus minimum, maximum and current values, and
		/// RaiseHideProgress closes it.
		/// </summary>
		void RaiseShowProgress(string title, int min, int max, int current);
		void RaiseMenuDataChanged(MenuDescriptor[] descriptor, FunctionDescriptor[] functions);
		void RaiseFunctionFinished(FunctionInstanceHandle functionHandle, FunctionResult functionResult);
		void Sequence_CreateControlModule(SequenceContext context, FunctionIdentifier function, FunctionInstanceHandle handle, FunctionParameters parameter );
		void Sequence_CloseControlModule(SequenceContext context, FunctionInstanceHandle handle);
		void Sequence_ShowInputDialog(SequenceContext context, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
		void Sequence_ShowErrorMessage(SequenceContext context, string text, string caption, MessageBoxIcon icon);
		void Sequence_OpenGui(SequenceContext context, ControlInformation controlInfo, FunctionInstanceHandle handle);
		void Sequence_CloseGui(SequenceContext context, ControlInformation controlInfo, FunctionInstanceHandle handle);
	}
}
