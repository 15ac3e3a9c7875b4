/*
 * Exposes the device as a COM-registered proxy object built on DTMTransparentProxyBase. The
 * constructor gives the base class a display name, the GUI proxy type and a PersistenceConverter.
 * The static registration hooks, run when the assembly is registered or unregistered for COM,
 * delegate to DtmComRegistrationHelper. GetModuleAliases supplies a table that maps older module
 * names to their current ones.
 */
using System;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.Services.Extensions.Fdt;
using System.Collections;
using CoDIA.Components.Hosts.FDT12Host;
using CoDIA.Components;
using System.Runtime.InteropServices;

using PrireLin.Services.Extensions.Fdt.PersistenceConversion;

namespace Briririx.AlvatecForPrm.Dtm
{
    [ProgId("ZalraTix.AlvatecForPrm")]
    [ComVisible(true), Guid("E3DED307-9D5F-466E-B59C-80E67F7E151D"), ClassInterface(ClassInterfaceType.None),]
    public class AlvatecForPrm : DTMTransparentProxyBase
    {
        public AlvatecForPrm()
            : base("QuameRen Diagnostic Server (PRM)", typeof(AlvatecForPrmGui), new PersistenceConverter())
        {
        }


        /// <summary>
        /// Runs when the assembly is registered for COM. The helper expects this class's
        /// InprocServer32 key to already exist when it is called.
        /// </summary>
        [ComRegisterFunction()]
        public static void RegisterFunction(Type t)
        {
            DtmComRegistrationHelper.RegisterDtm(t);
        }

        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type t)
        {
            DtmComRegistrationHelper.UnregisterDtm(t);
        }

        protected override IDictionary GetModuleAliases()
        {
            // The capacity of 9 matches the nine entries below. Hashtable.Add throws on a
            // duplicate key, so each old name may appear only once. Two entries map to null
            // instead of to a new name.
            IDictionary aliases = new Hashtable(9);

            aliases.Add("CoDIA.Components.DTMBusinessObject", "PrireLin.Components.FdtHost");
            aliases.Add("Briririx.Components.DeviceModel.AlvatecForPrm", "Briririx.AlvatecForPrm.DeviceModel");
            aliases.Add("Briririx.Components.Communication.Alvatec.AlvatecCommServer", "Briririx.Alvatec.CommServer");
            aliases.Add("Briririx.Components.Communication.Alvatec.AlvatecForPrm", null);
            aliases.Add("Briririx.Components.GUI.AlvatecForPrm.Offline", "Briririx.AlvatecForPrm.OfflineGui");
            aliases.Add("Briririx.Components.FdtParametersAdapter", "Briririx.AlvatecForPrm.FdtAdapter");
            aliases.Add("Briririx.Components.Alvatec4PrmFdtTopologyAdapter", null);
            aliases.Add("Briririx.Components.FdtModbusCommunicationAdapter", "Briririx.Shared.FdtAdmModbusAdapter");
            aliases.Add("CoDIA.Components.LicensingServer", "PrireLin.Components.LicensingServer");
            return (aliases);
        }
    }
}
