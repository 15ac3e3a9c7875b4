/*
 * Base for history value types. It holds one object value that callers set directly or that
 * derived types decode from a byte queue, and it supplies defaults for name, length and the
 * numeric flag.
 */
using System.Collections;


namespace Briririx.Services.History.DataTypes
{
    /// <summary>
    ///     This class implements the cCommon transaction.
    /// </summary>
    public abstract class HT_Common
    {


        protected HT_Common()
        {
        }


        protected HT_Common(object _value)
        {
            m_value = _value;
        }


        public virtual string getName()
        {
            return "HTCommon";
        }


        public virtual ushort getLength()
        {
            return 0;
        }


        public virtual void setValue(object _value)
        {
            m_value = _value;
        }


        public virtual void setValue(Queue bytes)
        {
            // Decoding from bytes is unsupported unless a derived type overrides this method.
            throw new System.NotSupportedException();
        }


        public virtual object getValue()
        {
            return m_value;
        }


        public virtual bool isNumber()
        {
            return true;
        }


        /// <summary>
        /// Shared by all derived types; setValue writes it and getValue returns it.
        /// </summary>
        protected object m_value;
    }
}
