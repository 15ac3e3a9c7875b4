/*
 * Exception for a label below a minimum length: it keeps the minimum and adds it as the
 * LabelTooShort argument, so UserSegment.Rename passing 1 reports that at minimum 1 character is
 * required.
 */
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Fdh1.Shared.Database
{
    public class Fdh1DataBaseLabelTooShortException : Fdh1DataBaseException
    {
        private int minLabelLength;

        public Fdh1DataBaseLabelTooShortException(int minLabelLength) : base(Fdh1DataBaseErrorCode.LabelTooShort)
        {
            this.minLabelLength = minLabelLength;
        }

        public override LocalizedString GetLocalizedString()
        {
            LocalizedString baseString = base.GetLocalizedString();
            return new LocalizedString(baseString, minLabelLength);
        }
    }
}
