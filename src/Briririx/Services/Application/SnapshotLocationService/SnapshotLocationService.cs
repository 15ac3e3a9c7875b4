using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.BasicDataTypes;

namespace Briririx.Services.Application.SnapshotLocationService
{
	/// <summary>
	/// The reply arrives through ISnapshotLocationClient.GetSnapshotLocationResponse with the same
	/// requestId.
	/// </summary>
	public interface ISnapshotLocationServer : IAbstractServer
	{
		void GetSnapshotLocationRequest(int requestId);
	}

	public enum EnumSnapshotLocation
	{
		/// <summary>
		/// Snapshotdata is stored in the Proxy (as attachment) because will be handled like older CoDIA Versions.
		/// </summary>
		InternalDTM,
		/// <summary>
		/// Snapshotdata is stored at a shared (network) directory an will be processed by an external process.
		/// </summary>
		ExternalFile
	}

	public interface ISnapshotLocationClient : IAbstractClient
	{
		/// <summary>
		/// snapshotLocationPath applies to ExternalFile; with InternalDTM the data stays in the
		/// proxy.
		/// </summary>
		void GetSnapshotLocationResponse(int requestId, CoDIAException result, EnumSnapshotLocation snapshotLocatationType, string snapshotLocationPath, System.Guid uniqueClientId);
	}
}
