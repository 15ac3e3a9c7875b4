using System;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
	/// <summary>
	/// This exception class is wraps exceptions occuring abnormally, while opertating on a DRAVEVIO Excel File
	/// </summary>
	public class UnexpectedExcelException : ExcelException {
		
		/// <summary>
		/// Wraps an unexpected error in a fixed message and keeps the original as the inner
		/// exception.
		/// </summary>
		public UnexpectedExcelException(Exception unexpectedException) : base("Unexpected Exception in DravevioExcelHandler!", unexpectedException) {}
	}
}
