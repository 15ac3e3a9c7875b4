/*
 * Exposes a COM-visible DTM whose constructor gives the base proxy a display name, ZenraFenCommGui
 * as its user interface type and no persistent data converter, while registration writes or
 * removes the CLSID keys for this type's GUID.
 */
using System;
using CoDIA.Components;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin;
using System.CodeDom.Compiler;

using System.Runtime.InteropServices;
using PrireLin.Services.Extensions.Fdt;
using PrireLin.Services.Extensions.Fdt.PersistenceConversion;

namespace Briririx.ZenraFenComm.Dtm
{
    [ProgId("DTM_ZENRAFEN_COMM.DTMMain")]
    [ComVisible(true)]
    [Guid("CB32604E-96AC-4DBF-8C3D-29B066861CC8")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ZenraFenComm : DTMTransparentProxyBase
    {

        public ZenraFenComm()
            : base("HD2-GT-2AD.FF.IO Comm DTM", typeof(ZenraFenCommGui), (IPersistentDataConverter)null)
        {

            

        }

        #region Registration with Comp-Cat
        /// <summary>
        /// RegisterDtm adds one Implemented Categories entry and deletes ThreadingModel from
        /// InprocServer32, so that key and value must already exist.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            //register as DTM, without device gallery 
            DtmComRegistrationHelper.RegisterDtm(t);
        }
        /// <summary>
        /// Deletes the whole CLSID subtree for this GUID, and does nothing if it is absent.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            DtmComRegistrationHelper.UnregisterDtm(t);
        }
        #endregion //Registration with Comp-Cat
    }


}
