namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The properties of a command data object that the GUIs hear of (CommandPropertyChangedDelegate),
    /// as the subscription ids the command adapters subscribe them under: its label (the text of
    /// the command control) and its help (the control's tooltip). The GUIs name them variously.
    /// </summary>
    public enum BaseSubscriptionID
    {
        Label = BaseControls.ParameterControlBase.LabelSubscriptionId,
        Text = Label,
        CommandText = Label,
        Text_Text = Label,
        Tooltip = BaseControls.ParameterControlBase.HelpSubscriptionId,
        ToolTipText = Tooltip,
        CommandToolTipText = Tooltip,
        Text_Description = Tooltip,
        // the offline GUIs' names of the label and the help
        Dynamic1 = Label,
        Dynamic3 = Tooltip,
    }
}
