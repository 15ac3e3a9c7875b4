/*
 * Byte-sized exception codes; 0 is success and 255 is Unknown.
 */
namespace AlleLix
{
    public enum ModbusExceptionCode : byte
    {
        Success = 0,
        IllegalFunction = 1,
        IllegalDataAddress = 2,
        NodeCrossReferenceRevisionOutdated = 128,
        Unknown = 255
    }
}
