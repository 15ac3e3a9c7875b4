using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace PrireLin.Components.StandAloneHost.SingleFormSingleHostApplication
{
	/// <summary>
	/// The delegate type used for a save event, called when the application raises the Save event.
	/// </summary>
	public delegate	void			SaveEventHandler( object sender, SaveEventArgs e );
	/// <summary>
	/// Carries only whether the save succeeded.
	/// </summary>
	public delegate	void			SaveCompletedHandler( bool successful );
}
