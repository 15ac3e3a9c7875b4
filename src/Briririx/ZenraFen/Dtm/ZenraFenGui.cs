using System;
using System.Runtime.InteropServices;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;

namespace Briririx.ZenraFen.Dtm
{
    /// <summary>
    /// COM class the frame application creates as the user interface of the ZenraFen device; ZenraFen
    /// passes this type to its base constructor.
    /// </summary>
    [Guid("47c08fb3-8aed-4b6d-a378-b4df1aecf721")]
    [ProgId("DTM_ZENRAFEN.Gui")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ZenraFenGui : GUITransparentProxy
    {
        #region COM Registration
        /// <summary>
        /// Runs during COM registration and adds the GUI category, Control and MiscStatus keys
        /// under this class's CLSID.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            PrireLin.Services.Extensions.Fdt.DtmComRegistrationHelper.RegisterGui(t);
        }
        /// <summary>
        /// Deletes this class's whole CLSID key tree.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            PrireLin.Services.Extensions.Fdt.DtmComRegistrationHelper.UnregisterGui(t);
        }
        #endregion
    }
}
