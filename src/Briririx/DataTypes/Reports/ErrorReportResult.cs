using System;

namespace Briririx.DataTypes.Reports
{
	/// <summary>
	/// Result of a report run that failed, with the message to show.
	/// </summary>
	[Serializable]
	public class ErrorReportResult : ReportResult
	{
		private readonly string _errorMessage;

		public ErrorReportResult(string errorMessage)
		{
			_errorMessage = errorMessage;
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
		}
	}
}
