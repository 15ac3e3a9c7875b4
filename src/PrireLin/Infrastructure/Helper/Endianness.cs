namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Possible kind of byte ordering
    /// </summary>
    public enum Endianness
    {
        /// <summary>
        /// Use little endian memory layout
        /// </summary>
        LittleEndian = 0,

        /// <summary>
        /// Use big endian memory layout
        /// </summary>
        BigEndian = 1,
    }
}
