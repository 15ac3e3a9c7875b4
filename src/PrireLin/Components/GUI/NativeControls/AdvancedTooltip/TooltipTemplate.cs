namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>
    /// What a tooltip shows. A template made by CreateOpenHelpFileTemplate opens a help file when
    /// shown; ErrorCode then holds the system error code if the file could not be opened
    /// (31: no program is associated with the file type).
    /// </summary>
    public class TooltipTemplate : ITooltipTemplate
    {
        public static TooltipTemplate CreateOpenHelpFileTemplate(string helpFile)
        {
            TooltipTemplate template = new TooltipTemplate();
            template.HelpFile = helpFile;
            return template;
        }

        /// <summary>A tooltip for the event, showing the text.</summary>
        public static TooltipTemplate CreateByEvent(TooltipEvent ttEvent, string text)
        {
            TooltipTemplate template = new TooltipTemplate();
            template.Text = text;
            return template;
        }

        public string Text { get; set; }

        /// <summary>The tooltip's title, above its text.</summary>
        public string Caption { get; set; }

        /// <summary>The image beside the title (null: none).</summary>
        public System.Drawing.Image Icon { get; set; }

        /// <summary>The control the tooltip is shown at (null: the GUI's).</summary>
        public System.Windows.Forms.Control PositioningControl { get; set; }

        /// <summary>At which corner of its positioning control the tooltip stands.</summary>
        public TooltipPosition Position { get; set; }

        public string HelpFile { get; private set; }

        public int ErrorCode { get; set; }
    }
}
