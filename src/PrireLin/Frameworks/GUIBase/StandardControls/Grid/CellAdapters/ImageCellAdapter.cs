/*
 * Fills a grid image cell from one data type adapter; the base class calls UpdateCell each time
 * that adapter's value changes while a cell is assigned.
 */
using System;
using System.Drawing;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters
{
    /// <summary>A cell that shows the image of its data type adapter's value.</summary>
    public class ImageCellAdapter : CodiaCellAdapterBase
    {
        public static readonly Type ColumnDataType = typeof(Image);

        private readonly DataTypeAdapterBase _adapter;

        public ImageCellAdapter(DataTypeAdapterBase adapter)
        {
            _adapter = adapter;
        }

        public override DataTypeAdapterBaseBase[] DataTypeAdapters
        {
            get { return new DataTypeAdapterBaseBase[] { _adapter }; }
        }

        protected override void UpdateCell()
        {
            IImageAdapter images = _adapter as IImageAdapter;
            // An adapter without IImageAdapter leaves the cell empty (null) instead of failing.
            AssignedCell.Value = images != null ? images.ImageValue : null;
        }
    }
}
