/*
 * Exposes the DM-AM component and its GUI as COM classes with fixed GUIDs and ProgIds, built on
 * the host's transparent-proxy base classes. The main class passes its name, GUI type and
 * persistence converter to the base constructor, and each class adds registry entries through the
 * shared helper.
 */
using System;
using System.Runtime.InteropServices;
using PrireLin.Services.Extensions.Fdt;

namespace Briririx.Dmam.Dtm
{
    [Guid("7B97D794-88B0-474D-A1CD-CD1261925B59")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("DM_AMMain.GenericFDTMain")]
    public class Dmam : CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.DTMTransparentProxyBase
    {
        /// <summary>
        /// Each instance creates its own PersistenceConverter.
        /// </summary>
        public Dmam() : base("DM-AM", typeof(DmamGui), new PersistenceConverter())
        {
        }

        /// <summary>
        /// COM registration of the assembly calls this after the standard entries exist, so the
        /// helper can change them for this type.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            DtmComRegistrationHelper.RegisterDtm(t);
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            DtmComRegistrationHelper.UnregisterDtm(t);
        }
    }

    [Guid("37A73524-49E7-4379-8550-20B3687F403D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("ZalraTix.Dmam.Gui")]
    public class DmamGui : CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.GUITransparentProxy
    {
        /// <summary>
        /// Uses the GUI helpers, which also write Control and MiscStatus keys.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            DtmComRegistrationHelper.RegisterGui(t);
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            DtmComRegistrationHelper.UnregisterGui(t);
        }
    }
}
