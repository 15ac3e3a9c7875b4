/*
 * Holds a single nested delegate type for closing a control module given its ControlInformation;
 * the sealed class has no state.
 */
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Delegates
{
	/// <summary>
	/// Summary description for ControlsManagementDelegates.
	/// </summary>
	public sealed class ControlsManagementDelegates
	{
		public ControlsManagementDelegates()
		{
		}

		public delegate void CloseControlModule(ControlInformation controlInfo);
	}
}
