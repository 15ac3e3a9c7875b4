/// <summary>
///	See <see cref="PrireLin.Services.Application.DataAccess.DataSynchronizationService"/> for further information.
/// </summary>
/// <remarks>
/// <para>
/// Details producing DataSynchronizationData:
/// 
/// The module and device (e.g. Frontend and device) manage data in separate areas of memory.
/// In order to keep the critical areas small and locks up to date, it is reasonable that the 
/// module area contains the current frontend content. This data is only copied from a server 
/// to the module area, if it is not already existing in the module area (no big locks necessary).
/// Separate to this the frontend can request a synchronization which results in a copy from 
/// server area to module area (locks are necessary).
/// </para>
/// <para>
/// Based on this area in the module frontend data is modified, typically the user opens a slider,
/// key in a value, press machine buttons and so on. The values are changed. As soon as the 
/// user sends back the changes (press Done or send method), the frontend uploads the data 
/// from module area to server area. Also locks are necessary to guarantee a correct copy 
/// of the data.
/// </para>
/// </remarks>
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.DataAccess.DataSynchronizationService
{
	/// <summary>
	/// This empty class only carries the namespace documentation above.
	/// </summary>
	public class NamespaceDoc
	{
	}
}
