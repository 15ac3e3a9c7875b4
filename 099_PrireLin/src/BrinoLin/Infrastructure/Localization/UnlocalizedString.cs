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
    }
}
