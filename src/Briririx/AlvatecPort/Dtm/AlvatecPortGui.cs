/*
 * A COM-visible GUI class for the DTM that adds nothing to GUITransparentProxy except hooks that
 * register and unregister it through the helper's GUI path.
 */
using System;


using System.Runtime.InteropServices;
using PrireLin.Services.Extensions.Fdt;

using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;

namespace Briririx.AlvatecPort.Dtm
{
	[Guid("6B19B328-79A1-4990-8970-56AA60DFA49A")]
	[ClassInterface( ClassInterfaceType.None )]
	[ComVisible ( true )]
	[ProgId("ZalraTix.AlvatecPort.Gui")]
	public class AlvatecPortGui : GUITransparentProxy
	{
		[ComRegisterFunction]
		public static void RegisterFunction( Type t )
		{
			DtmComRegistrationHelper.RegisterGui( t );
		}

		[ComUnregisterFunction]
		public static void UnregisterFunction( Type t )
		{
			DtmComRegistrationHelper.UnregisterGui( t );
		}
	}
}
