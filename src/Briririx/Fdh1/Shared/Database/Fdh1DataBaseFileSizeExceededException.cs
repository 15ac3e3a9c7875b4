/*
 * A file-size error that adds the byte limit, expressed in thousands, as an argument of the
 * localized message.
 */
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Fdh1.Shared.Database
{
    public class Fdh1DataBaseFileSizeExceededException : Fdh1DataBaseException
    {
        #region Member
        private int maxFileSizeBytes;
        #endregion

        public Fdh1DataBaseFileSizeExceededException(int maxFileSizeBytes)
            :base (Fdh1DataBaseErrorCode.FileSizeExceeded)
        {
            this.maxFileSizeBytes = maxFileSizeBytes;
        }

        public override LocalizedString GetLocalizedString()
        {
            LocalizedString localizedMessage = base.GetLocalizedString();
            // Integer division truncates: 10000000 becomes 10000, and 1500 becomes 1.
            return new LocalizedString(localizedMessage, this.maxFileSizeBytes / 1000);
        }
    }
}
