/*
 * An empty class that only anchors this namespace and holds no code.
 */
namespace BrinoLin.Services.Application.UserInteraction {
	public class NamespaceDoc {
	}
}
