/*
 * Excel sheet visibility codes, with Visible as -1 and Unknown outside Excel's set.
 */
namespace Briririx.Services.CommonLibrary.Excel
{
	public enum XlSheetVisibility
	{
		Hidden      =  0,
		VeryHidden  =  2,
		Visible     = -1,
		Unknown     = 2147483646
	}
}
