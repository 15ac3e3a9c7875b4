/*
 * Coordinates access to one device proxy shared by many requesters. Ordinary sessions may run side
 * by side. A configuration session or a proxy switch takes the manager exclusively: it stops new
 * sessions from starting, waits until every open session has ended, and keeps others out until it
 * releases. Requesters are tracked in a shared list guarded by lock, and two events signal whether
 * the manager is open and when a session has ended. Send wraps a single request in a short session
 * when the requester does not already hold one.
 */
using System;
using System.Collections;
using System.Threading;
using LORVINOR.FT.Net;
using LORVINOR.FT.Communication.Pfdcp;

namespace SolneBex
{
    internal class PfdcpProxy
    {
        //--- Construction -----------------------------------------------------------------------------------------------
        public PfdcpProxy()
        {
        }

        //--- Attributes -------------------------------------------------------------------------------------------------
        private IPfdcpDeviceProxy proxy;

        /// <summary>
        /// Holders of open sessions; every read and write in this class takes lock on this list.
        /// </summary>
        private ArrayList sessions = new ArrayList();

        /// <summary>
        /// Starts unset, so StartSession and StartConfigurationSession block until the first
        /// UnlockProxyManager, such as the one at the end of SwitchProxy. It is reset again
        /// whenever the manager is locked.
        /// </summary>
        private ManualResetEvent proxyManagerOperativeEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set by EndSession each time a session is removed; LockProxyManager waits on it and then
        /// counts the list again.
        /// </summary>
        private ManualResetEvent sessionReturnedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Held from LockProxyManager to UnlockProxyManager so only one configuration session or
        /// proxy switch holds the manager at a time.
        /// </summary>
        private Semaphore proxyManagerSemaphore = new Semaphore(1, 1);

        public bool ProxyDeviceAssigned
        {
            get { return (proxy != null); }
        }

        public IPAddress IPAddress
        {
            get
            {
                if (proxy == null)
                {
                    return IPAddress.EmptyIPv4Address;
                }
                else
                {
                    return proxy.IPAddress;
                }
            }
        }

        public MacAddress MACAddress
        {
            get
            {
                if (proxy == null)
                {
                    return MacAddress.EmptyMACAddress;
                }
                else
                {
                    return proxy.MACAddress;
                }
            }
        }

        //--- IsProxyDevice ----------------------------------------------------------------------------------------------
        public bool IsProxyDevice(IPAddress ipAddress, MacAddress macAddress)
        {
            return ((proxy != null) && (proxy.IPAddress == ipAddress) && (proxy.MACAddress == macAddress));
        }

        //--- LockProxyManager -------------------------------------------------------------------------------------------
        private void LockProxyManager()
        {
            // Taking the semaphore and then resetting the operative event stops new sessions from
            // opening; the loop then waits for those already open to end.
            proxyManagerSemaphore.WaitOne();
            proxyManagerOperativeEvent.Reset();
            while (true)
            {
                lock (sessions)
                {
                    if (sessions.Count == 0)
                    {
                        break;
                    }
                    // Reset while the lock is held, so a Set from an EndSession that runs after
                    // the count check still stands when WaitOne is reached.
                    sessionReturnedEvent.Reset();
                }
                sessionReturnedEvent.WaitOne();
            }
        }

        //--- UnlockProxyManager -----------------------------------------------------------------------------------------
        private void UnlockProxyManager()
        {
            // The event is opened before the semaphore is released so waiting sessions can
            // proceed; a caller blocked in LockProxyManager resets it again once it obtains the
            // semaphore.
            proxyManagerOperativeEvent.Set();
            proxyManagerSemaphore.Release();
        }


        //--- StartConfigurationSession ----------------------------------------------------------------------------------
        public bool StartConfigurationSession(object requester)
        {
            // Waits until the manager is open, then refuses a requester that already holds a
            // session, since LockProxyManager only returns once the list is empty.
            proxyManagerOperativeEvent.WaitOne();
            lock (sessions)
            {
                if (sessions.Contains(requester))
                {
                    return false;
                }
            }
            LockProxyManager();
            // With no proxy the lock is released at once and false is returned; otherwise the
            // manager stays locked until EndConfigurationSession.
            if (proxy == null)
            {
                UnlockProxyManager();
                return false;
            }
            lock (sessions)
            {
                // Recording the configuration requester lets its own Send calls go straight to the
                // proxy instead of opening a temporary session, which would block on the reset
                // event.
                sessions.Add(requester);
            }
            return true;
        }

        //--- StartSession -----------------------------------------------------------------------------------------------
        public bool StartSession(object requester)
        {
            while (true)
            {
                proxyManagerOperativeEvent.WaitOne();
                // Returns false without recording the requester when no proxy is assigned.
                if (proxy == null)
                {
                    return false;
                }
                lock (sessions)
                {
                    // Rechecked under the lock so LockProxyManager cannot count zero sessions
                    // and then have one added.
                    if (!proxyManagerOperativeEvent.WaitOne(0, false))
                    {
                        continue;
                    }
                    if (!sessions.Contains(requester))
                    {
                        sessions.Add(requester);
                        return true;
                    }
                }
                // Reached only when the requester already holds a session.
                return false;
            }
        }

        //--- EndSession -------------------------------------------------------------------------------------------------
        public void EndSession(object requester)
        {
            lock (sessions)
            {
                // Ending a requester that holds no session changes nothing and signals nothing.
                int index = sessions.IndexOf(requester);
                if (index >= 0)
                {
                    sessions.RemoveAt(index);
                    sessionReturnedEvent.Set();
                }
            }
        }

        //--- EndConfigurationSession ------------------------------------------------------------------------------------
        public void EndConfigurationSession(object requester)
        {
            lock (sessions)
            {
                // Clears every session, whatever requester is passed, then restarts the proxy
                // before reopening the manager, so new sessions start against the restarted proxy.
                sessions.Clear();
            }

            if (proxy != null)
            {
                proxy.Restart();
            }
            UnlockProxyManager();
        }

        //--- SwitchProxy ------------------------------------------------------------------------------------------------
        public void SwitchProxy(IPfdcpDeviceProxy newProxy)
        {
            // Waits for all sessions to end before the old proxy is shut down. A null newProxy
            // leaves no proxy, after which StartSession and StartConfigurationSession return
            // false.
            LockProxyManager();
            if (proxy != null)
            {
                proxy.ShutDown();
            }
            proxy = newProxy;
            if (proxy != null)
            {
                proxy.Initialize();
            }
            UnlockProxyManager();
        }

        //--- Send -------------------------------------------------------------------------------------------------------
        public ErrorCode Send(ICommTask requester, PfdcpRequest request, out PfdcpResponse response)
        {
            response = null;
            bool newSession;
            lock (sessions)
            {
                // A requester that already holds a session, such as an open configuration session,
                // sends directly; any other requester gets a session for this one request, ended
                // right after.
                newSession = !sessions.Contains(requester);
            }
            if ((newSession) && (!StartSession(requester)))
            {
                // StartSession fails when no proxy is assigned, or when another call added this
                // requester in between.
                return ErrorCode.NoProxySession;
            }
            ErrorCode error = proxy.Send(requester, request, out response);
            if (newSession)
            {
                EndSession(requester);
            }
            return error;
        }
    }
}
