/*
 * Declares locking, time sync, address configuration and tag calls; most of them take a clientId
 * and return a UInt32.
 */
using System;

namespace ALVATEC.Tools.HessianDiagGateway
{
    public interface IDgwConnectionMgmt
    {
        byte [] GetProtocolRevision ();

        /// <summary>
        /// Of the lock calls, only Lock takes no clientId; LockAcknowledged, RefreshLock and Unlock
        /// each require one.
        /// </summary>
        UInt32 Lock (UInt32 timeoutMs);
        UInt32 LockAcknowledged (UInt32 clientId, UInt32 timeoutMs);
        UInt32 RefreshLock (UInt32 clientId, UInt32 timeoutMs);
        UInt32 Unlock (UInt32 clientId);
        UInt32 Timesync (UInt32 clientId, UInt32 dmeTime);

        /// <summary>
        /// Addresses pass as raw byte arrays; this read takes no clientId, while both address
        /// writes need one.
        /// </summary>
        byte [] ReadConfiguredAddresses ();
        UInt32 WriteConfiguredAddresses (UInt32 clientId, byte [] addresses);
        UInt32 ReadConfiguredAdmStatus (UInt32 clientId);
        UInt32 WriteLockedAddresses (UInt32 clientId, byte [] addresses);

        UInt32 SetTag (UInt32 clientId, String tag);
        String GetTag ();

        byte [] GetLockedBy ();
    } // IDgwConnectionMgmt
} // ALVATEC.Tools.HessianDiagGateway
