using System;

namespace BrinoLin.Infrastructure.Localization
{
    /// <summary>
    /// A text that needs no translation: resource managers return it as it is.
    /// </summary>
    [Serializable]
    public class UnlocalizedString : LocalizedString
    {
        public UnlocalizedString()
            : this(string.Empty)
        {
        }

        public UnlocalizedString(string text)
            : base(string.Empty, string.Empty, string.Empty, text, string.Empty)
        {
        }

        /// <summary>
        /// A text formatted with its arguments, e.g. ("COM{0}", 3) reads "COM3".
        /// </summary>
        public UnlocalizedString(string format, params object[] args)
            : base(string.Empty, string.Empty, string.Empty, format, string.Empty, args)
        {
        }
    }
}
