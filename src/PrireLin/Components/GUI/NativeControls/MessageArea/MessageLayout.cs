namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>
    /// How a message of a <see cref="MessageArea"/> is laid out.
    /// </summary>
    public enum MessageLayout
    {
        /// <summary>
        /// The image on the left; beside it the title (bold, if there is one) above the text.
        /// </summary>
        Heading,

        /// <summary>The message by itself, laid out as Heading.</summary>
        MessageAlone,

        /// <summary>The message with its (larger) image on the left, laid out as Heading.</summary>
        ExtendedIcon,

        /// <summary>Title and text without the image.</summary>
        TextOnly,

        /// <summary>Title and text without the image.</summary>
        NoIcon,

        /// <summary>The title as a header above the text, laid out as Heading.</summary>
        HeaderAndText,

        /// <summary>The image on the left of the text, laid out as Heading.</summary>
        ImageAndText,

        /// <summary>Laid out as Heading (the commands below the text, at the right).</summary>
        RightBottom,

        /// <summary>The image, the text and the title as a label, laid out as Heading.</summary>
        ImageTextLabel,

        /// <summary>The image on the left, the message centred beside it; laid out as Heading.</summary>
        IconLeftMessageCenter,

        /// <summary>The image on the left, the message at the right; laid out as Heading.</summary>
        IconLeftMessageRight,

        /// <summary>The same as ImageAndText.</summary>
        TextAndImage = ImageAndText,

        /// <summary>The message over the area's content, laid out as Heading.</summary>
        Overlapped,

        /// <summary>An information message, laid out as Heading.</summary>
        Information,

        /// <summary>The history export's message layout, laid out as Heading.</summary>
        LayoutAA,

        /// <summary>The title above the text, laid out as Heading.</summary>
        VerticalText,

        /// <summary>An information, error or warning message, laid out as Heading.</summary>
        InformationErrorWarning,

        /// <summary>The title as a header first, then the text with the commands inside the message; laid out as Heading.</summary>
        FirstHeaderThenCommandsInside,

        /// <summary>The usual layout (as Heading).</summary>
        Standard,

        /// <summary>The message by itself, laid out as Heading.</summary>
        MessageOnly
    }
}
