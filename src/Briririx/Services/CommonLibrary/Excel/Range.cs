/*
 * Wraps a COM Excel range and reaches its members by name through ComWrapper. Every range it
 * returns is a new wrapper parented to this one that shares the same worksheet, so the worksheet
 * given at construction flows down all derived ranges.
 */
using System;

namespace Briririx.Services.CommonLibrary.Excel
{
	#region Range
	// http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.range_members.aspx
	public class Range : ExcelComObject
	{
		private readonly Worksheet _worksheet;

		internal Range(object instance, ExcelComObject parent, Worksheet worksheet) : base(instance, parent) {
			
			if (worksheet == null)
				throw new ArgumentNullException("worksheet");
			this._worksheet = worksheet;
		}

		public Range EntireColumn {
			get {
				EnsureNotDisposed();
				object range = ComWrapper.GetProperty(Instance, "EntireColumn");
				if (range != null)
					return new Range(range, this, this._worksheet);
				return null;
			}
		}

		public Range Cells() {
			return this.GetRange();
		}

		public Range Cells(string range) {
			return this.GetRange(range);
		}
		
		public Range Cells(int cellIndex) {
			return this.GetRange(cellIndex);
		}

		public Range Cells(int row, int column) {
			return this.GetRange(row, column);
		}
		
		/// <summary>
		/// The Cells overloads forward zero, one or two arguments to the COM Cells property, e.g.
		/// (2, 3) for row 2, column 3; a null COM result yields null.
		/// </summary>
		private Range GetRange(params object[] rangeParams) {
			EnsureNotDisposed();
			object range = ComWrapper.GetProperty(Instance, "Cells", rangeParams);
			if (range != null)
				return new Range(range, this, this._worksheet);
			return null;
		}

		public object Value2 {
			get {
				EnsureNotDisposed();
				return ComWrapper.GetProperty(Instance, "Value2");
			}
			set {
				EnsureNotDisposed();
				ComWrapper.SetProperty(Instance, "Value2", value);
			}
		}

		public void AutoFit () {
			ComWrapper.InvokeMethod(Instance, "AutoFit");
		}
	}
	#endregion
}
