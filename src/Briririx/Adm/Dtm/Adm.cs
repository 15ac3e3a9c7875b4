/*
 * Exposes a device DTM and its GUI as COM objects to an FDT 1.2 frame application, with most
 * behaviour supplied by the transparent-proxy base classes. Adm passes its device name, GUI type
 * and a PersistenceConverter to its base, and each explicit online-parameter and data-access
 * member forwards to the base implementation. COM registration and unregistration of both classes
 * go through DtmComRegistrationHelper. When the frame asks for communication callbacks, Adm hands
 * out an AdmCommunicationCallbacks that can refuse a connect request before the base handles it.
 */
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.Services.Extensions.Fdt;
using System;
using System.Runtime.InteropServices;
using Jigfdt.Fdt100;
using RuntimeInformation = CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.RuntimeInformation;

namespace Briririx.Adm.Dtm
{
    #region class Adm
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AA3D10DB-08C1-45B3-A22D-5D2E638B92E3")]
    [ProgId("DMEMain.GenericFDTMain")]
    [ComVisible(true)]
    public class Adm : DTMTransparentProxyBase, IDtmOnlineParameter, IDtmSingleDeviceDataAccess
    {
        /// <summary>
        /// The base receives the device name, the GUI type it pairs with, and the converter for
        /// project data.
        /// </summary>
        public Adm()
            : base("HD2-DM-A", typeof(AdmGui), new PersistenceConverter())
        {         
        }

        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // Runs when the assembly is registered for COM; the helper adds the DTM category key
            // under this class's CLSID and deletes its ThreadingModel value.
            DtmComRegistrationHelper.RegisterDtm(t);
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            DtmComRegistrationHelper.UnregisterDtm(t);
        }

        // Called when IFdtCommunication interface is required.
        protected override IFdtCommunication GetCommunicationCallbacks(IFdtCommunication parentDtm)
        {
            // A new callbacks object is created on each call and shares this DTM's runtime
            // information, so the connect check can reach the frame application and its resources.
            return new AdmCommunicationCallbacks(parentDtm, this, _runtimeInformation);
        }

        // IDtmOnlineParameter
        bool IDtmOnlineParameter.CancelAction(string invokeId)
        {
            // This and each explicit interface member below pass their arguments unchanged to the
            // base and return its result.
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

        // IDtmSingleDeviceDataAccess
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
    }
    #endregion

    #region class AdmGui
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("24DB2B5F-17C3-4850-9A0C-173A2A9B64DC")]
    [ProgId("ZalraTix.Briririx.Gui")]
    [ComVisible(true)]
    public class AdmGui : GUITransparentProxy
    {
        public AdmGui()
        {
        }

        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // Besides the GUI category, the helper adds the Control and MiscStatus keys and
            // deletes the ThreadingModel value.
            DtmComRegistrationHelper.RegisterGui(t);
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            DtmComRegistrationHelper.UnregisterGui(t);
        }
    }

    /// <summary>
    /// Wraps the parent DTM's communication object and adds a check on connect; the message flag is
    /// per instance, so each callbacks object warns at most once.
    /// </summary>
    internal class AdmCommunicationCallbacks : DTMCommunicationCallbacks
    {
        private readonly RuntimeInformation _runtimeInformation;

        public AdmCommunicationCallbacks(IFdtCommunication communication, DTMTransparentProxyBase dtmCallback, RuntimeInformation runtimeInformation) :
            base(communication, dtmCallback)
        {
            _runtimeInformation = runtimeInformation;
        }

        // Called when a request of connecting to a position shall be executed.
        public override bool ConnectRequest(IFdtCommunicationEvents callBack, string invokeId, string protocolId, string fieldbusFrame)
        {
            // The frame name decides whether the parent check applies; any other frame application
            // goes straight to the base connect.
            var frameName = _runtimeInformation.ActiveFDT12Host.FDT12Host.HostRuntimeInformation.FrameApplicationInformation.ApplicationFrameName;
            var parentType = _communication.GetType();

            if (frameName == "Pactware" || frameName == "FieldCare")
            {
                // A parent counts as old style when its communication object is a COM object or
                // its type has no public method named GetDtm.
                if (parentType.IsCOMObject || parentType.GetMethod("GetDtm") == null)
                {
                    // When the parent isn't new style and a message hasn't been displayed before then show
                    // the message to the user that this DTM is unsupported.
                    if (!_messageShown)
                    {
                        // The message text comes from the host's resource manager and is then
                        // reported to the frame as an error for this DTM's system tag.
                        var message =
                             _runtimeInformation.ActiveFDT12Host.FDT12Host.HostRuntimeInformation.ResourceManager.GetString("Briririx.Adm.DeviceModel",
                                                                "UnsupportedParentGatewayDtm",
                                                                "0f9a2103-a7ab-48f3-9bc5-ea6a9aed2e62",
                                                                "This HD2-DM-A DTM cannot work with the current version of the parent DTM. Please update the parent DTM to the latest version.",
                                                                "Massage shown when ADM is below an OLD Sk3 DTM and tries to connect");
                        ((IDtmEvents)(object)_runtimeInformation.FrameApplication).OnErrorMessage(_runtimeInformation.SystemTag, message);
                        // Set after showing, so later refused connects on this instance return
                        // false without another message.
                        _messageShown = true;
                    }

                    // Returning false refuses the connection whether or not the message was shown
                    // this time.
                    return false;
                }
            }

            // Reached for unlisted frames, and for listed frames when the parent is not a COM
            // object and exposes GetDtm.
            return base.ConnectRequest(callBack, invokeId, protocolId, fieldbusFrame);
        }

        private bool _messageShown;
    }

    #endregion
}
