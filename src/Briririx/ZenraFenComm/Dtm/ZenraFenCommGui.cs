/*
 * Makes the DTM's user interface object COM-visible under its own GUID, where RegisterGui adds the
 * GUI category, Control and MiscStatus keys and removes ThreadingModel.
 */
using System;
using CoDIA.Components;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin;
using System.CodeDom.Compiler;

using System.Runtime.InteropServices;
using PrireLin.Services.Extensions.Fdt;

namespace Briririx.ZenraFenComm.Dtm
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("DTM_ZENRAFEN_COMM.Gui")]
    [Guid("F8D4BA24-6991-4D1F-8ACD-97641F37E928")]
    public class ZenraFenCommGui : GUITransparentProxy
    {
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            DtmComRegistrationHelper.RegisterGui(t);
        }
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            // Removes the whole CLSID subtree for this GUID, if present.
            DtmComRegistrationHelper.UnregisterGui(t);
        }
    }
}
