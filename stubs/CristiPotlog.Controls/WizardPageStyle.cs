// Stand-in for the third-party wizard control library CristiPotlog.Controls (not served by a
// registry): the page styles the OPC remote-access wizard uses.
namespace CristiPotlog.Controls
{
	/// <summary>
	/// How a wizard page is laid out: Standard pages have a header band with title, description
	/// and header image; Welcome and Finish pages show the welcome image on the left.
	/// </summary>
	public enum WizardPageStyle
	{
		Standard,
		Welcome,
		Finish
	}
}
