using System;

namespace Briririx.Services.CommonLibrary.Excel
{
    /// <summary>
    /// Represents a Excel workbook's data.
    /// </summary>
    public class Workbook : ExcelComObject
    {
        #region Fields

        /// <summary>
        /// The sub collection of individual worksheets of our workbook.
        /// </summary>
        private Worksheets _workSheets = null;

        #endregion Fields

        #region ~Constructors

        /// <summary>
        /// Instantiates a new Excel workbook wrapper.
        /// </summary>
        /// <param name="instance">The instance of this workbook.</param>
        /// <param name="parent">The parent excel object.</param>
        internal Workbook(Object instance, ExcelComObject parent) : 
            base(instance, parent)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The worksheet that is currently active.
        /// </summary>
        public Worksheet ActiveSheet
        {
            get
            {
                EnsureNotDisposed();
                Object result = ComWrapper.GetProperty(Instance, "ActiveSheet");

                // A new wrapper is created on every call; only Worksheets is cached.
                if (result != null)
                    return new Worksheet(result, this, this);

                return null;
            }
        }

        /// <summary>
        /// Contains a <see cref="Worksheets"/> collection that represents all worksheets in a given workbook.
        /// </summary>
        public Worksheets Worksheets
        {
            get
            {
                EnsureNotDisposed();
                // Cached like Workbooks in ExcelApplication and cleared on Dispose.
                if (_workSheets == null)
                {
                    Object result = ComWrapper.GetProperty(Instance, "Worksheets");
                    if (result != null)
                        _workSheets = new Worksheets(result, this, this);
                }
                return _workSheets;
            }
        }
        #endregion Properties

        #region ~Methods
        /// <summary>
        /// Saves the current Excel Workbook.
        /// </summary>
        /// <remarks>Can be used, if file already exists.</remarks>
        public void Save()
        {
            EnsureNotDisposed();
            ComWrapper.InvokeMethod(Instance, "Save");
        }

        /// <summary>
        /// Save as new Excel Workbook file
        /// </summary>
        /// <param name="file">The absolute path and filename to use for saving.</param>
        /// <remarks>Can be used after using Add-method to add new workBook.</remarks>
        public void SaveAs(string file)
        {
            EnsureNotDisposed();
            // Only the path is passed to SaveAs, so Excel picks the format.
            ComWrapper.InvokeMethod(Instance, "SaveAs", file);
        }

        /// <summary>
        /// Closes the workbook without saving it.
        /// </summary>
        public void Close()
        {
            // Changes are discarded.
            Close(false);
        }

        /// <summary>
        /// Closes the workbook and optionally saves it.
        /// </summary>
        /// <param name="saveChanges"><c>true</c> if you want to save modifications made.</param>
        public void Close(bool saveChanges)
        {
            EnsureNotDisposed();
            ComWrapper.InvokeMethod(Instance, "Close", saveChanges);
            // Dispose is called after Close, so the wrapper cannot be used afterwards even though
            // no exception was raised.
            Dispose();
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public override void Dispose()
        {
            // dispose all components
            base.Dispose();
            // Cleared after the base dispose so the worksheet collection is not used after
            // release.
            _workSheets = null;
        }
        #endregion Methods
    }
}
