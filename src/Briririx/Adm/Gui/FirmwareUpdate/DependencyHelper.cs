/*
 * Declares an empty public class whose only member is a parameterless constructor.
 */
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Gui.FirmwareUpdate
{
	public class DependencyHelper
	{
		public DependencyHelper() {}
	}
}
