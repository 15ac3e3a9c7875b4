/*
 * Exception for errors without a specific code: it uses Unknown and returns its raw message as an
 * unlocalized string.
 */
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Fdh1.Shared.Database
{
    public class Fdh1DataBaseUnknownException : Fdh1DataBaseException
    {
        public Fdh1DataBaseUnknownException(string message) : base(Fdh1DataBaseErrorCode.Unknown, message)
        {
        }

        public override LocalizedString GetLocalizedString()
        {
            return new UnlocalizedString(Message);
        }
    }
}
