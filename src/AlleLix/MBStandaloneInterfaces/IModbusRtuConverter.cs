namespace AlleLix.MBStandaloneInterfaces
{
    /// <summary>
    /// An interface allowing conversion between Modbus RTU requests and responses
    /// and Modbus requests and responses.
    /// 
    /// A Modbus RTU request (or response) differs from a Modbus request (or response)
    /// only in the CRC detail. So when combined with a requestNoCrc (or responseNoCrc)
    /// this class provides useful helper functions building or handling the CRC.
    /// </summary>
    public interface IModbusRtuConverter
    {
        /// <summary>
        /// Builds a complete RTU frame from the request, with the CRC appended.
        /// </summary>
        byte[] Request(ModbusRequest request);

        /// <summary>
        /// Builds the same frame as Request but without the CRC bytes.
        /// </summary>
        byte[] RequestNoCrc(ModbusRequest request);

        /// <summary>
        /// The corresponding request is passed because the response bytes alone are parsed against
        /// it.
        /// </summary>
        ModbusResponse Response(byte[] modbusRtuResponse, ModbusRequest correspondingRequest);

        /// <summary>
        /// Same as Response, but the input carries no CRC to check or strip.
        /// </summary>
        ModbusResponse ResponseNoCrc(byte[] modbusRtuResponse, ModbusRequest correspondingRequest);
    }
}
