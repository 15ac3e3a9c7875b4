/*
 * A label-length error that passes the maximum length unchanged as an argument of the localized
 * message.
 */
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Fdh1.Shared.Database
{
    public class Fdh1DataBaseLabelTooLongException : Fdh1DataBaseException
    {
        #region Member
        private int maxLabelLength;
        #endregion

        public Fdh1DataBaseLabelTooLongException(int maxLabelLength)
            :base(Fdh1DataBaseErrorCode.LabelTooLong)
        {
            this.maxLabelLength = maxLabelLength;
        }

        public override LocalizedString GetLocalizedString()
        {
            LocalizedString localizedMessage = base.GetLocalizedString();
            // The limit is passed as given, e.g. 32 stays 32.
            return new LocalizedString(localizedMessage, maxLabelLength);
        }
    }
}
