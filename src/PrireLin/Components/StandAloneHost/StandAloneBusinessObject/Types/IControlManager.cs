/*
 * Internal contract that creates a control module by name, returned as object, and closes one by
 * invoke id.
 */
namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
	internal interface IControlManager
	{
		object CreateControlModule( string moduleName );
		void CloseControlModule( string invokeId );
	}
}
