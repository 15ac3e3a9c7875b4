namespace Briririx.Services.CommonLibrary.DravevioExcelSupport
{
	/// <summary>
	/// Handler signature for events that carry an DravevioItemEventArgs.
	/// </summary>
	public delegate void DravevioItemEventHandler( object sender, DravevioItemEventArgs e );
}
