/*
 * History data type for an unsigned 16-bit value. It reports a length of 2 bytes and the name
 * "U16", and setValue decodes the value from a byte queue.
 */
using System;
using System.Collections.Generic;
using Briririx.Services.CommonLibrary;

namespace Briririx.Services.History.DataTypes
{
    public class HT_U16 : HT_Common
    {

        #region Construction

        public HT_U16()
        {
        }

        public HT_U16(UInt16 _value)
            : base(_value)
        {
        }
        #endregion

        #region Public Instance methods

        public override UInt16 getLength()
        {
            return 2;
        }

        public override String getName()
        {
            return "U16";
        }

        public override void setValue(System.Collections.Queue bytes)
        {
            // How many entries are taken from the queue is decided by HexEncoder.ToUInt16; the
            // result replaces m_value.
            this.m_value = HexEncoder.ToUInt16(bytes);
            return;
        }

        #endregion
    }
}
