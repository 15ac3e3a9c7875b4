/*
 * Enables Windows Forms visual styles when constructed; Dispose does nothing, so styles stay
 * enabled after the using scope ends.
 */
using System;
using System.Security;
using System.Windows.Forms;


namespace PrireLin.Components.StandAloneHost
{
	[SuppressUnmanagedCodeSecurity]
	public class EnableThemingInScope : IDisposable
	{
		#region Ctr

		public EnableThemingInScope ()
		{

            Application.EnableVisualStyles ();
		}
		#endregion
		#region IDisposable Members

		public void Dispose ()
		{
		}
		#endregion
	}
}
