/*
 * Carries the Excel application and workbook that an event refers to; both are stored exactly as
 * passed, null included, and are read-only.
 */
using System;

using Briririx.Services.CommonLibrary.Excel;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
	public class ExcelEventArgs : EventArgs {
		
		private readonly ExcelApplication excelApplication;
		private readonly Workbook workbook;
		
		public ExcelEventArgs (ExcelApplication excelApplication, Workbook workbook) {
			this.excelApplication = excelApplication;
			this.workbook = workbook;
		}

		public ExcelApplication ExcelApplication {get {return this.excelApplication;}}
		public Workbook Workbook {get {return this.workbook;}}
	}
}
