/*
 * Exposes one device to an FDT frame application as a COM object. The constructor gives the proxy
 * base an identifier string and the GUI class. The COM registration hooks defer to
 * DtmComRegistrationHelper. Online parameter calls are passed on to the base, and identification
 * requests get embedded XML.
 */
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using BrinoLin.Infrastructure.Logging;
using Jigfdt.Fdt100;
using System;
using System.Runtime.InteropServices;

namespace Briririx.ZenraFen.Dtm
{
    [ProgId("DTM_ZENRAFEN.DTMMain")]
    [Guid("543488bf-0597-4b22-b5d7-b944dd1934c7")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ZenraFen : DTMTransparentProxyBase, IDtmOnlineParameter, IDtmInformation2
    {
        public ZenraFen() : base("HD2-GT-2AD.FF.IO", 
                              typeof(ZenraFenGui),
                              null) {}

        #region COM Registration
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // Adds the DTM implemented-category key under this CLSID and deletes the
            // ThreadingModel value from InprocServer32.
            PrireLin.Services.Extensions.Fdt.DtmComRegistrationHelper.RegisterDtm(t);
        }
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            PrireLin.Services.Extensions.Fdt.DtmComRegistrationHelper.UnregisterDtm(t);
        }
        #endregion
        #region IDtm2OnlineParameter Member
        /// <summary>
        /// Explicit interface members are reachable only through the interface, so each one
        /// forwards to the base method of the same name.
        /// </summary>
        bool IDtmOnlineParameter.CancelAction(string invokeId)
        {
            return base.CancelAction(invokeId);
        }
        bool IDtmOnlineParameter.DownloadRequest(string invokeId, string parameterPath)
        {
            return base.DownloadRequest(invokeId, parameterPath);
        }
        bool IDtmOnlineParameter.UploadRequest(string invokeId, string parameterPath)
        {
            return base.UploadRequest(invokeId, parameterPath);
        }
        #endregion

        #region IDtm2Information2 Member
        string IDtmInformation2.GetDeviceIdentificationInformation(string request, string protocolId)
        {
            string retval = string.Empty;
            this.LogEnter("IDtmInformation2.GetDeviceIdentificationInformation", request, protocolId);
            // Upper-casing lets a lower-case GUID string match. A null protocolId throws here,
            // after LogEnter. Any other protocol leaves retval empty.
            if (protocolId.ToUpperInvariant() == "036D1691-387B-11D4-86E1-00E0987270B9")
            {
                retval = BrinoLin.Infrastructure.Localization.ResourceManager.GetEmbeddedTextFromAssembly(typeof(ZenraFen).Assembly, "Briririx.ZenraFen.Dtm.DeviceIdentification.xml");
            }
            // The exit log records the result, even when it is an empty string.
            this.LogExit("IDtmInformation2.GetDeviceIdentificationInformation", retval);
            return retval;
        }
        #endregion
    }
}
