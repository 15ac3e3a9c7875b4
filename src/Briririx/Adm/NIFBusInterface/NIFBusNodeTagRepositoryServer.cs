/*
 * Lists the names of available control interfaces and, for a chosen one, reads its device list and
 * reports each device's address, tag and id to a connected client. GetAvailableSourcesRequest
 * opens a control session, records each interface name with its session type in a dictionary and
 * answers with the sorted names. GetNodeTagsRequest looks the name up in that dictionary, reopens
 * the session, finds the interface again and starts an asynchronous device-list build.
 * DevListCompleted receives the result, closes the session and answers the pending request. Every
 * reply goes through the client set via Client, so it must be set before any request, and only one
 * node-tag request may be pending at a time.
 */
using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Infrastructure.Win32;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Implementation;
using Briririx.Services.Application.NodeTagRepositoryService;
using PFInternal;

namespace Briririx.Adm.NIFBusInterface
{
    public class NIFBusNodeTagRepositoryServer : ServiceBase,
                                            INodeTagRepositoryServer
    {
        private const string PFWrapperDllName = "PF_NifbDll.dll";

        /// <summary>
        /// Receives every response; it must be set through Client before any request arrives.
        /// </summary>
        private INodeTagRepositoryClient _originalClient;
        /// <summary>
        /// Id of the node-tag request whose device list is being built, or -1 when none is pending;
        /// DevListCompleted reads it because the callback carries no request id.
        /// </summary>
        private int _requestId = -1;
        private readonly DTMInterface.Session _session = DTMInterface.Session.Instance();
        /// <summary>
        /// Maps each interface name found by the last GetAvailableSourcesRequest to the session
        /// type it was found under; GetNodeTagsRequest only accepts names present here.
        /// </summary>
        private readonly Dictionary<string, Nifb_SessionFactory.SessionType> _interfaceHash = new Dictionary<string, Nifb_SessionFactory.SessionType>();

        public NIFBusNodeTagRepositoryServer()
            : base()
        {
            // LoadDll could throw an exception, but we should be able to
            // run without the interface.
            try
            {
                LibraryLoader.LoadDll(PFWrapperDllName, false);
            }
            catch (Exception exception)
            {
                Log.Warn(this, exception.Message, exception);
            }
        }

        public INodeTagRepositoryClient Client
        {
            get
            {
                return _originalClient;
            }
            set
            {
                _originalClient = value;
            }
        }

        void INodeTagRepositoryServer.GetAvailableSourcesRequest(int requestId)
        {
            LogTrace.Method.Enter(this, "GetAvailableSourcesRequest", requestId);

            DbC.RequireMemberNotNull(this, _session);

            try
            {
                // Clear 
                _interfaceHash.Clear();

                // Use a list because some interfaces may not be available
                List<String> availableInterfacesList = new List<String>();

                // Control interfaces
                try
                {
                    // The control session is only tried when its DLL is present; otherwise the
                    // reply lists no interfaces.
                    if (DTMInterface.Session.DllAvailable(Nifb_SessionFactory.SessionType.CONTROL))
                    {
                        if (_session.Open(Nifb_SessionFactory.SessionType.CONTROL))
                        {
                            foreach (DTMInterface.InterfaceListNode ifNode in _session.GetInterfaceList())
                            {
                                // Dictionary.Add throws on a repeated interface name; the catch
                                // below then logs it, and the names gathered so far are still
                                // reported.
                                _interfaceHash.Add(ifNode.InterfaceName, Nifb_SessionFactory.SessionType.CONTROL);
                                availableInterfacesList.Add(ifNode.InterfaceName);
                            }
                        }

                        // The session is closed right after listing, so GetNodeTagsRequest has to
                        // open it again and look the interface up anew.
                        _session.Close();    
                    }
                }
                catch (Exception exception)
                {
                    Log.Warn(this, "Warning: Opening " + Nifb_SessionFactory.SessionType.CONTROL + " session failed", exception);  
                }

                // Sort results
                availableInterfacesList.Sort();

                // Report available interfaces
                string[] availableSources = availableInterfacesList.ToArray();
                // Example: interfaces found in the order B, A give the reply [A, B] with the
                // success status.
                _originalClient.GetAvailableSourcesResponse(requestId, CoDIAException.Success, availableSources);
            }
            catch (Exception exception)
            {
                // A failure not caught by the inner block is sent to the client as an error with
                // an empty name list.
                _originalClient.GetAvailableSourcesResponse(requestId, new CoDIAException(exception.Message, exception), new string[] { });
                LogTrace.Method.TerminateAbnormal(this, "GetAvailableSourcesRequest");
                return;
            }

            LogTrace.Method.TerminateNormally(this, "GetAvailableSourcesRequest");
        }

        void INodeTagRepositoryServer.GetNodeTagsRequest(int requestId, string source, Guid portId, Guid admId, int segmentIndex)
        {
            LogTrace.Method.Enter(this, "GetNodeTagsRequest", requestId);

            DbC.RequireMemberNotNull(this, _session);

            DTMInterface.Interface iface = null;
            Nifb_SessionFactory.SessionType sessionType;

            // Only names from the last source listing are known; an unknown name gets the
            // "Interface name not found" reply.
            if (_interfaceHash.TryGetValue(source, out sessionType))
            {
                try
                {
                    // If Open returns false, iface stays null and the else branch below replies
                    // with "Interface reference not found".
                    if (_session.Open(sessionType)) 
                    {
                        foreach (DTMInterface.InterfaceListNode ifNode in _session.GetInterfaceList())
                        {
                            if (ifNode.InterfaceName == source)
                            {
                                iface = ifNode.InterfaceRef;
                                break;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                   Log.Warn(this, "Warning: Getting interface list failed", exception);                 
                }

               if (iface != null)
                {
                    // there is an interface with this name...
                    try
                    {
                        // Only one device-list build may be pending; _requestId is set before
                        // BuildDeviceList so that DevListCompleted can answer the right request
                        // even if the callback runs before BuildDeviceList returns.
                        DbC.Assert(this, _requestId == -1,
                            "Multiple concurrent requests are not supported");
                        _requestId = requestId;
                        iface.OpenInterface();
                        // No reply is sent here on success; DevListCompleted sends it when the
                        // build finishes.
                        iface.BuildDeviceList(DevListCompleted);
                    }
                    catch (Exception exception)
                    {
                        // When the device list cannot be built, the pending id is cleared, the
                        // failure is logged and reported to the client.
                        _session.Close();
                        _requestId = -1;
                        Log.Warn(this, "Warning: Building device list failed: " + exception.Message, exception);            
                        _originalClient.GetNodeTagsResponse(requestId, new CoDIAException(exception.Message, exception), new NodeTagInfo[] { });
                    }
                }
                else
                {
                    // opening interface failed
                    try
                    {
                        _session.Close();
                    }
                    catch (Exception exception)
                    {
                        Log.Warn(this, "Warning: Closing interface failed: " + exception.Message, exception);  
                    }
                    _originalClient.GetNodeTagsResponse(requestId, new CoDIAException("Interface reference not found"), new NodeTagInfo[] { });
                }
            }
            else // source not found
            {
                _originalClient.GetNodeTagsResponse(requestId, new CoDIAException("Interface name not found"), new NodeTagInfo[] { });
            }

            LogTrace.Method.TerminateNormally(this, "GetNodeTagsRequest");
        }

        /// <summary>
        /// Callback for BuildDeviceList: closes the session first and logs any close failure, then
        /// answers the pending request and clears _requestId so that a new request can start.
        /// </summary>
        private void DevListCompleted(DTMInterface.DeviceListNode[] devices, DTMInterface.Status status)
        {
            DbC.RequireMemberNotNull(this, _session);
            
            try
            {
                _session.Close();
            }
            catch (Exception exception)
            {
                Log.Warn(this, "Warning: Closing session failed", exception);            
            }
        
            List<NodeTagInfo> result = new List<NodeTagInfo>();
            foreach (DTMInterface.DeviceListNode node in devices)
            {
                // Convert.ToByte throws for a value outside 0–255. Devices with address 0 are left
                // out: addresses 0, 5 and 17 yield two NodeTagInfo entries, for 5 and 17.
                byte address = Convert.ToByte(node.Address);
                if (address != 0)
                {
                    result.Add(new NodeTagInfo(address, node.Tag, node.Id));
                }
            }
            _originalClient.GetNodeTagsResponse(_requestId, CoDIAException.Success, result.ToArray());
            // Cleared only after the response, so the id passed to the client is still the pending
            // one.
            _requestId = -1;
        }

        protected override void Dispose(bool disposing)
        {
            // The session comes from Session.Instance() and is disposed along with this server.
            if (disposing && _session != null)
            {
                _session.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
