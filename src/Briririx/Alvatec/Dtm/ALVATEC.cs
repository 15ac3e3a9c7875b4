/*
 * Exposes a device DTM and its GUI as COM classes. Alvatec passes a display name, the AlvatecGui
 * type and a PersistenceConverter to DTMTransparentProxyBase, and forwards the single-device
 * data-access calls to that base. Both classes register and unregister through
 * DtmComRegistrationHelper, which COM registration calls with the class's own Type.
 */
using System;
using System.Runtime.InteropServices;

using Jigfdt.Fdt100;

using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.Services.Extensions.Fdt;
using Briririx.Shared.OldFdtAdmPersistenceConverter;
using System.Diagnostics.CodeAnalysis;

namespace Briririx.Alvatec.Dtm
{
    /// <summary>
    /// The registration helper reads this Guid back through t.GUID to build the CLSID registry
    /// path, so changing it moves every registry entry for the class.
    /// </summary>
    [ProgId("ALVATECCommMain.GenericFDTMain")]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("44770812-B07B-42F2-A012-22AF962188A7")]
    [ComVisible(true)]
    public class Alvatec : DTMTransparentProxyBase, IDtmSingleDeviceDataAccess
    {
        /// <summary>
        /// The base receives the GUI as a type, not an instance, together with the converter for
        /// stored data.
        /// </summary>
        public Alvatec()
            : base("QuameRen Diagnostic Server", typeof(AlvatecGui), new PersistenceConverter())
        {
        }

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


        #region IDtmSingleDeviceDataAccess Members

        /// <summary>
        /// These explicit interface members keep the calls off the public class surface and pass
        /// each argument unchanged to the base, so all behaviour lives there.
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

        #endregion
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("PFAdmDtm.Alvatec2.Gui")]
    [System.Runtime.InteropServices.Guid("E13F53F9-85D9-41b6-B17C-FD241732956E")]
    [ComVisible(true)]
    public class AlvatecGui : GUITransparentProxy
    {
        [ComRegisterFunction()]
        public static new void RegisterFunction(Type t)
        {
            DtmComRegistrationHelper.RegisterGui(t);
        }

        [ComUnregisterFunction()]
        public static new void UnregisterFunction(Type t)
        {
            DtmComRegistrationHelper.UnregisterGui(t);
        }
    }
}
