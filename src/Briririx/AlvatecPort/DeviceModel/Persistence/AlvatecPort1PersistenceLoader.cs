/*
 * Copies the bus address and tag from a persisted ADM1 byte buffer into an Alvatec offline device
 * model. Both values are written between BeginTransaction and EndTransaction on the model's tree
 * node.
 */
using System;



using BrinoLin.Infrastructure.DesignByContract;
using Briririx.AlvatecPort.DeviceModel;
using Briririx.Services.CommonLibrary;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.BasicDataTypes;

namespace Briririx.AlvatecPort.DeviceModel.Persistence
{
	/// <summary>
	/// Implements ADM1-Persistence loader
	/// </summary>
	public class AlvatecPort1PersistenceLoader
	{
		public static void SetPersistentDataFromADM1(Briririx.AlvatecPort.DeviceModel.AlvatecPortOfflineDeviceModel deviceModel, byte[] inBuf)
		{
		    Adm1PersistenceAccessHelper access = new Adm1PersistenceAccessHelper(inBuf, true);
            deviceModel.Treenode.BeginTransaction();

            //BusAddress      
            I32Value busAddress = access.GetPersistenceValueI32("_DTM_BusAddress");                
            // The address must lie between 0 and 255 before it is turned into a port name.
            DbC.Assert(typeof(AlvatecPort1PersistenceLoader), busAddress.Value >=0 && busAddress.Value <= 255, "BusAddress must be a byte");
            // Bus address becomes a COM port name, for example 3 becomes "COM3".
            deviceModel.AddressInformation.ComPort.Value = string.Format("COM{0}",busAddress.Value);

            //Tag       
            StringValue tag = access.GetPersistenceValueString("_DTM_Tag".Trim() );
            deviceModel.AddressInformation.TAG.Value = tag.Value;

            // Ends the transaction only after both fields have been set.
            deviceModel.Treenode.EndTransaction();
		}
	}
}
