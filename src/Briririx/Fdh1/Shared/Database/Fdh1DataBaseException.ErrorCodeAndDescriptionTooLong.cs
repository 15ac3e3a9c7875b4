/*
 * Defines the error codes used by the database exceptions, plus the exception for an over-long
 * description. Each code carries an EnumEntryLabel naming a resource key and default English text;
 * Unknown has only placeholder entries. The description exception keeps the maximum length and
 * adds it to the base localized string, which fills the {0} placeholder in that code's text.
 */
using PrireLin.Infrastructure.Helper;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Fdh1.Shared.Database
{
    /// <summary>
    /// Codes whose text contains {0} (LabelTooShort, LabelTooLong, DescriptionTooLong,
    /// FileSizeExceeded) need an argument, which exception types such as
    /// Fdh1DataBaseLabelTooShortException supply. The other codes are raised with just the code, as
    /// UserFolder and UserSegment do for LabelEmpty, LabelNotUnique and LabelInvalidCharacters.
    /// </summary>
    public enum Fdh1DataBaseErrorCode
    {
        /// <summary>
        /// Zero is the enum's default value; Fdh1DataBaseUnknownException uses it and shows its own
        /// message instead of this label.
        /// </summary>
        [EnumEntryLabel("*none*", "*none*", "*none*", "*none*", "*none*")]
        Unknown = 0,
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.LabelEmpty", "97bc7ae1-4ae6-4647-a982-505b244e406b", "The label must not be empty!", "Generic message shown as detail message for different actions whenever the label is empty.")]
        LabelEmpty,
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.LabelTooShort", "0656b765-35eb-4a03-8a37-469dc5c1146d", "The label underruns the minimum length! At minimum {0} characters are required.", "Generic message shown as detail message for different actions whenever the label is too short.")]
        LabelTooShort,
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.LabelTooLong", "7a0641f5-d458-4ff8-8306-ec52ef3615cb", "The label exceeds the maximum length! At maximum {0} characters are allowed.", "Generic message shown as detail message for different actions whenever the label is too long.")]
        LabelTooLong,
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.LabelNotUnique", "4f316537-aa7f-4a71-bd91-98ebc18eb8d5", "The label must be unique within a segment/folder but there is already another item with the same label!", "Generic message shown as detail message for different actions whenever the label is not unique")]
        LabelNotUnique,
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.LabelInvalidCharacters", "c4ff03fd-6236-4425-95f6-9f5b447570fc", "Label contains invalid characters!", "Generic message shown as detail message for different actions whenever the label contains invalid characters")]
        LabelInvalidCharacters,
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.DescriptionTooLong", "4e33d995-32c4-4b32-a058-86ba469576b1", "The description exceeds the maximum length! At maximum {0} characters are allowed.", "Generic message shown as detail message for different actions whenever the description is too long.")]
        DescriptionTooLong,
        /// <summary>
        /// Differs from LabelNotUnique by referring to a target segment or folder instead of the
        /// current one.
        /// </summary>
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.LabelNotUniqueInTarget", "bc6d7419-555a-4aa0-aaf4-adc8b16085fa", "The label must be unique within the target segment/folder but there is already another item with the same label!", "Generic message shown as detail message for different actions whenever the label is not unique")]
        LabelNotUniqueTarget,
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.FileLimitExceeded", "e3c8bf92-f3b4-4f4e-9408-bdacdd1a1479", "The maximum number of files of this type for the segment is reached!", "Generic message shown as detail message for different actions whenever the file count limit for a file type is exceeded.")]
        FileTypeLimitExceeded,
        /// <summary>
        /// Per the default text, the argument is a size in kB.
        /// </summary>
        [EnumEntryLabel("Briririx.Fdh1.Shared.Strings", "Database.Errors.FileSizeExceeded", "b34f9bfc-a70d-47ee-af62-ab324c864978", "The file exceeds the maximum file size of {0} kB!", "Generic message shown as detail message for different actions whenever the file size limit for a file is exceeded.")]
        FileSizeExceeded,
    }

    public class Fdh1DataBaseDescriptionTooLongException : Fdh1DataBaseException
    {
        /// <summary>
        /// Limit reported to the user; nothing here checks it.
        /// </summary>
        private int maxDescriptionLength;

        public Fdh1DataBaseDescriptionTooLongException(int maxDescriptionLength) : base(Fdh1DataBaseErrorCode.DescriptionTooLong)
        {
            this.maxDescriptionLength = maxDescriptionLength;
        }

        /// <summary>
        /// Example: new Fdh1DataBaseDescriptionTooLongException(256) yields the DescriptionTooLong
        /// text with 256 as its argument, saying at maximum 256 characters are allowed.
        /// </summary>
        public override LocalizedString GetLocalizedString()
        {
            LocalizedString baseString = base.GetLocalizedString();
            return new LocalizedString(baseString, maxDescriptionLength);
        }
    }
}
