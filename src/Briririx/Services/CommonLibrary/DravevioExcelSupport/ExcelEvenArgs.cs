/*
 * Sets the handler signature for events that pass an ExcelEventArgs.
 */
using System.Xml.Serialization;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport
{
	public delegate void ExcelEventHandler( object sender, ExcelEventArgs e );
}
