using System.Collections.Generic;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Services.History.DataTypes
{
    /// <summary>
    /// Represents a unsigned 32 bit integer
    /// </summary>
    public class HT_U32 : HT_Common
    {     
        public HT_U32()
        {
        }

        public HT_U32(uint _value) : base((object)_value)
        {
        }
                             
        /// <summary>
        /// Returns the length of the specific value
        /// E.g. a unsigned 32 bit integer's length is 32 bit or 4 byte
        /// </summary>
        /// <returns>length in bytes</returns>
        public override ushort getLength()
        {
            // Must equal the number of bytes setValue consumes, because
            // HistoryDataElement.getLength adds this value up to size the record.
            return 4;
        }

        /// <summary>
        /// Returns the name of the specific type
        /// </summary>
        /// <returns>name of the type</returns>
        public override string getName()
        {
            return "U32";            
        }

        /// <summary>
        /// Reads 4 bytes from the queue and converts it into an unsigned 32 bit integer.
        /// </summary>
        /// <param name="bytes">queue to read from</param>
        public override void setValue( System.Collections.Queue bytes)
        {
            // Replaces the previous value. The queue must still hold at least 4 bytes at this
            // point.
            m_value = Briririx.Services.CommonLibrary.HexEncoder.ToUInt32(bytes);
        }        
    }
}
