/*
 * Declares the COM-visible GUI proxy class that AlvatecForPrm passes to its base constructor. Its
 * hooks only delegate to DtmComRegistrationHelper: registering adds the GUI category, Control and
 * MiscStatus keys, and unregistering removes the whole CLSID key.
 */
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.Services.Extensions.Fdt;
using System.Runtime.InteropServices;
using CoDIA.Components;

namespace Briririx.AlvatecForPrm.Dtm
{
    /// <summary>
    /// Controller with GUI.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), ProgId("ZalraTix.AlvatecForPrm.Gui"), Guid("E2258A5C-23DB-40D6-91FB-0CD13F759341")]
    public class AlvatecForPrmGui : GUITransparentProxy
    {
        [ComRegisterFunction()]
        public static void RegisterFunction(System.Type t)
        {
            DtmComRegistrationHelper.RegisterGui(t);
        }

        // Unregister the class as an FDT GUI object.
        [ComUnregisterFunction()]
        public static void UnregisterFunction(System.Type t)
        {
            DtmComRegistrationHelper.UnregisterGui(t);
        }
    }
}
