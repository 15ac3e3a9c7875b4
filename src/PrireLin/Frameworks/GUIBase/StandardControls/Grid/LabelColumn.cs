namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>A column whose cells show their row's Label.</summary>
    public class LabelColumn : CodiaColumn
    {
        public LabelColumn(string fieldName, int width)
            : base(fieldName, typeof(string))
        {
            Width = width;
            ReadOnly = true;
        }
    }
}
