using System;

namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>A column of an extended grid, named and typed.</summary>
    public class ExtendedColumn : global::Xceed.Grid.Column
    {
        /// <summary>A column the designer names and types later (Initialize).</summary>
        public ExtendedColumn()
        {
        }

        public ExtendedColumn(string fieldName, Type dataType)
            : base(fieldName, dataType)
        {
        }
    }
}
