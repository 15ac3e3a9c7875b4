using System;

namespace Briririx.Services.CommonLibrary.Excel
{
    /// <summary>
    /// Represents a Excel worksheet's data.
    /// </summary>
    public class Worksheet : ExcelComObject
    {
        #region ~Constructors
        /// <summary>
        /// Instantiates a new Excel worksheet wrapper.
        /// </summary>
        /// <param name="instance">The instance of this worksheet.</param>
        /// <param name="parent">The parent excel object.</param>
        /// <param name="workbook"></param>
        internal Worksheet(Object instance, ExcelComObject parent, Workbook workbook) : 
            base(instance, parent)
        {
            // The workbook is checked for null but not stored.
            if(workbook == null)
                throw new ArgumentNullException("workbook");
        }
        #endregion Constructors

        #region ~Properties
        /// <summary>
        /// Gets or sets the name of this worksheet.
        /// </summary>
        public string Name
        {
            get
            {
                this.EnsureNotDisposed();
                return ComWrapper.GetProperty(Instance, "Name") as string;
            }
            set
            {
                this.EnsureNotDisposed();
                ComWrapper.SetProperty(Instance, "Name", value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="XlSheetVisibility">visibility</see> state of this worksheet.
        /// </summary>
        public XlSheetVisibility Visible
        {
            get
            {
                this.EnsureNotDisposed();
                // The unboxing cast assumes Excel returns an int for Visible. Values not in the
                // enum are reported as Unknown.
                int visible = (int)ComWrapper.GetProperty(Instance, "Visible");
                if (Enum.IsDefined(typeof(XlSheetVisibility), visible))
                    return (XlSheetVisibility)visible;
                return XlSheetVisibility.Unknown;
            }
            set
            {
                this.EnsureNotDisposed();
                ComWrapper.SetProperty(Instance, "Visible", (int)value);
            }
        }
        #endregion Properties

        #region ~Methods
        /// <summary>
        /// Returns an object that represents a cell or a range of cells (all of those in worksheet).
        /// </summary>
        /// <returns></returns>
        public Range Cells()
        {
            // No arguments returns every cell on the sheet.
            return GetRange(new object[] { });
        }

        
        /// <summary>
        /// Returns an object that represents a cell or a range of cells (only the cells specified in address).
        /// </summary>
        /// <param name="range">The range/address to return.</param>
        /// <returns></returns>
        public Range Cells(string range)
        {
        return GetRange(new object[]{range});
        }

        /// <summary>
        /// Returns an object that represents a cell or a range of cells (only the cells specified in cellIndex).
        /// </summary>
        /// <param name="cellIndex">The cell index to return.</param>
        /// <returns></returns>
        public Range Cells(int cellIndex)
        {
            return GetRange(new object[] { cellIndex });
        }

        /// <summary>
        /// Returns an object that represents a cell or a range of cells (only the cells specified in row and column).
        /// </summary>
        /// <param name="row">The first vertical/row Index.</param>
        /// <param name="column">The first horizontal/column index.</param>
        public Range Cells(int row, int column)
        {
            // Row and column are 1-based in Excel, which is why column index 0 is never used and
            // the header list gets a padding entry.
            return GetRange(new object[] { row, column });
        }

        /// <summary>
        /// Fills up the range of cells to retrieve by the Range-Object.
        /// </summary>
        /// <param name="rangeParams">The params to get the desired fields per <see cref="Worksheet.Cells()">Cells</see>.</param>
        /// <returns>An object that represents a cell or a range of cells.</returns>
        private Range GetRange(params object[] rangeParams)
        {
            EnsureNotDisposed();
            // Each call is a separate COM round trip and creates a new Range wrapper.
            Object result = ComWrapper.GetProperty(Instance, "Cells", rangeParams);

            if (result != null)
                return new Range(result, this, this);

            return null;
        }

        /// <summary>
        /// Copies a worksheet and place it before or after the specified worksheet. One of those two parameters has to be set.
        /// </summary>
        /// <param name="insertBefore">The sheet which the copy will be placed before.</param>
        /// <param name="insertAfter">The sheet which the copy will be placed after.</param>
        public void Copy(Worksheet insertBefore, Worksheet insertAfter)
        {
            // If both sheets are null, insertBefore.Instance throws NullReferenceException.
            if (insertBefore != null  && insertAfter != null)
                throw new System.ArgumentException("Only one parameter can be specified: 'insertBefore' OR 'insertAfter'!", "insertBefore");
            EnsureNotDisposed();
            if (insertAfter == null)
                ComWrapper.InvokeMethod(Instance, "Copy", insertBefore.Instance);
            else
                ComWrapper.InvokeMethod(Instance, "Copy", System.Reflection.Missing.Value, insertAfter.Instance);
        }

        /// <summary>
        /// Deletes this Worksheet.
        /// </summary>
        public void Delete()
        {
            EnsureNotDisposed();
            ComWrapper.InvokeMethod(Instance, "Delete");
        }
        #endregion Methods
    }
}
