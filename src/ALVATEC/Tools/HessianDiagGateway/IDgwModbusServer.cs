/*
 * Splits a Modbus exchange into a request and a later poll, both keyed by the same clientId and
 * reqId pair.
 */
using System;

namespace ALVATEC.Tools.HessianDiagGateway
{
    public interface IDgwModbusServer
    {
        UInt32 ModbusRequest (UInt32 clientId, UInt32 reqId, byte address, byte [] modbusData, UInt32 maxRetries);
        byte [] PollModbusResponse (UInt32 clientId, UInt32 reqId, UInt32 timeoutMs);
        UInt32 GetMaxRetriesNeeded ();
        UInt32 ResetMaxRetriesNeeded ();
    } // IDgwModbusServer
} // ALVATEC.Tools.HessianDiagGateway
