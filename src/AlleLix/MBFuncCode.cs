/*
 * Modbus function codes as the protocol standard numbers them; Unavailable (0) is no real
 * function, and ModbusException (128, 0x80) is the bit an exception response sets.
 */
namespace AlleLix
{
    public enum MBFuncCode : int
    {
        Unavailable = 0,
        ReadCoils = 1,
        ReadDiscreteInputs = 2,
        ReadHoldingRegisters = 3,
        ReadInputRegisters = 4,
        WriteSingleCoil = 5,
        WriteSingleRegister = 6,
        ReadExceptionStatus = 7,
        Diagnostics = 8,
        GetCommEventCounter = 11,
        GetCommEventLog = 12,
        WriteMultipleCoils = 15,
        WriteMultipleRegisters = 16,
        EncapsulatedInterfaceTransport = 43,
        ModbusException = 128
    }
}
