/*
 * Declares gateway-wide calls with no clientId; FindNeighbours and TunnelPFDCP also take a
 * millisecond timeout and a retry count.
 */
using System;

namespace ALVATEC.Tools.HessianDiagGateway
{
    public interface IDgwGeneric
    {
        byte [] FindNeighbours (UInt32 timeoutMs, UInt32 retryCount);
        UInt32 Locate (bool enable, UInt32 maxTimeActiveMs);
        byte [] TunnelPFDCP (byte [] targetAddress, UInt32 timeoutMs, UInt32 retryCount, byte [] pfdcpTelegram);
        UInt32 Reboot (UInt32 delayTimeMs);
    } // IDgwGeneric
} // ALVATEC.Tools.HessianDiagGateway
