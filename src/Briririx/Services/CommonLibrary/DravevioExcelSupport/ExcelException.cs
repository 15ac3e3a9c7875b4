using System;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
	/// <summary>
	/// This exception class is used to the report errors when working with a DRAVEVIO Excel File
	/// </summary>
	public class ExcelException : Exception {
		/// <summary>
		/// The base error type for problems with the device spreadsheet file.
		/// </summary>
		public ExcelException() {}
		
		public ExcelException(string message) : base(message) {}
		
		public ExcelException(string message, Exception innerException) : base(message, innerException) {}
	}
}
