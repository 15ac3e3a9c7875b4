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
        Heading
    }
}
