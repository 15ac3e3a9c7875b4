/*
 * Excel releases keyed by their major version number, with no 13.
 */
namespace Briririx.Services.CommonLibrary.Excel
{
	public enum ExcelVersion
	{
		Unknown     =  0,
		Excel97     =  8,
		Excel2000   =  9,
		ExcelXP     = 10,
		Excel2003   = 11,
		Excel2007   = 12,
		Excel2010   = 14
	}
}
