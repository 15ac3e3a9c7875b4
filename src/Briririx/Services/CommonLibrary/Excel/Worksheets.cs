/*
 * Wraps a COM Excel sheets collection and hands out Worksheet wrappers that keep the owning
 * workbook; name lookup walks the collection by index.
 */
using System;

namespace Briririx.Services.CommonLibrary.Excel
{
	#region Worksheets
	// http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.sheets_members.aspx
	public class Worksheets : ExcelComObject
	{
		private Workbook _workbook;
		
		internal Worksheets(object instance, ExcelComObject parent, Workbook workbook) : base(instance, parent) {
			
			if (workbook == null)
				throw new ArgumentNullException("workbook");
			this._workbook = workbook;
		}

		public Worksheet this[object index] {
			get {
				if (index == null)
					throw new ArgumentNullException("index");

				EnsureNotDisposed();
				object worksheet = ComWrapper.GetProperty(Instance, "Item", index);
				if (worksheet != null)
					return new Worksheet(worksheet, this, this._workbook);
				return null;
			}
		}
		
		public int Count {
			get {
				EnsureNotDisposed();
				return (int) ComWrapper.GetProperty(Instance, "Count");
			}
		}

		public bool Exists (string worksheetName) {
			return this.GetWorksheet(worksheetName) != null;
		}

		public Worksheet GetWorksheet (string worksheetName) {
			int count = this.Count;

			// Excel collections are 1-based, so this runs 1 to Count. It returns the first sheet
			// whose Name matches ordinally and case-sensitively, or null, building a new Worksheet
			// wrapper at each step.
			for (int i = 1; i <= count; i++) {
				Worksheet sheet = this[i];
				if (sheet.Name == worksheetName)
					return sheet;
			}

			return null;
		}

		public override void Dispose() {
			base.Dispose();
			_workbook = null;
		}
	}
	#endregion
}
