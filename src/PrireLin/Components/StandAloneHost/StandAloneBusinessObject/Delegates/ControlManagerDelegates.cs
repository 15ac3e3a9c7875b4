/*
 * Groups delegate types for control management as nested types of a sealed, stateless class. They
 * cover creating and looking up ControlInformation by invoke id, and allocating or closing its
 * port and module.
 */
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Delegates
{
	/// <summary>
	/// Summary description for ControlManagerDelegates.
	/// </summary>
	public sealed class ControlManagerDelegates
	{
		public ControlManagerDelegates()
		{
		}

		/// <summary>
		/// Builds ControlInformation from an invoke id and function information given as an XML
		/// string.
		/// </summary>
		public delegate ControlInformation CreateControlInfo( string invokeId, string xmlFunctionInformation );

		public delegate ControlInformation GetControlInfo( string invokeId );
		public delegate void AllocateControlPort( ControlInformation controlInfo );
		public delegate void CloseControlPort( ControlInformation controlInfo );
		public delegate void CloseControlModule( ControlInformation controlInfo );
	}
}
