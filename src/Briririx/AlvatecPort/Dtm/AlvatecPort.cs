/*
 * A COM-visible FDT DTM that hands its display name, GUI type and persistence converter to
 * DTMTransparentProxyBase and forwards every data-access and online-parameter call to the base
 * method of the same name. Its registration hooks add the DTM-specific registry entries through
 * DtmComRegistrationHelper.
 */
using System;
using System.Runtime.InteropServices;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Services.Extensions.Fdt;

namespace Briririx.AlvatecPort.Dtm
{
	[Guid("1CCC02DA-C5DF-4f47-8A72-27DB5B07E494")]
	[ClassInterface( ClassInterfaceType.None )]
	[ComVisible ( true )]
	[ProgId("ALVATECPortMain.GenericFDTMain")]
	public class AlvatecPort : DTMTransparentProxyBase, IDtmSingleDeviceDataAccess, IDtmOnlineParameter
	{
		/// <summary>
		/// Each instance gets its own PersistenceConverter, and the GUI type is passed as a Type
		/// rather than as an instance.
		/// </summary>
		public AlvatecPort() : base("ALVATEC Port", typeof(AlvatecPortGui), new PersistenceConverter())
		{
		}

		/// <summary>
		/// COM registration calls this after the standard class keys exist, so the helper can edit
		/// InprocServer32.
		/// </summary>
		[ComRegisterFunction]
		public static void RegisterFunction( Type t )
		{
			DtmComRegistrationHelper.RegisterDtm( t );
		}

		[ComUnregisterFunction]
		public static void UnregisterFunction( Type t )
		{
			DtmComRegistrationHelper.UnregisterDtm( t );
		}

		/// <summary>
		/// These are explicit implementations, so they are reachable only through the interfaces,
		/// and each one returns the base result unchanged.
		/// </summary>
		bool IDtmSingleDeviceDataAccess.CancelRequest(string invokeId)
		{
			return base.CancelRequest(invokeId);
		}

		void IDtmSingleDeviceDataAccess.ItemListRequest(string invokeId)
		{
			base.ItemListRequest(invokeId);
		}

		void IDtmSingleDeviceDataAccess.ReadRequest(string invokeId, string itemSelectionList)
		{
			base.ReadRequest(invokeId, itemSelectionList);
		}

		void IDtmSingleDeviceDataAccess.WriteRequest(string invokeId, string itemList)
		{
			base.WriteRequest(invokeId, itemList);
		}

		bool IDtmOnlineParameter.UploadRequest(string invokeId, string parameterPath)
		{
			return base.UploadRequest(invokeId, parameterPath);
		}

		bool IDtmOnlineParameter.CancelAction(string invokeId)
		{
			return base.CancelAction(invokeId);
		}

		bool IDtmOnlineParameter.DownloadRequest(string invokeId, string parameterPath)
		{
			return base.DownloadRequest(invokeId, parameterPath);
		}
	}
}
