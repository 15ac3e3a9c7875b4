/*
 * Renders an eight-position DIP switch image for an address by copying an embedded template bitmap
 * and repainting one rectangle per bit.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Builder.Helper
{
	using System.Drawing;
	using BrinoLin.Infrastructure.Localization;

	/// <summary>
	/// Zusammenfassung für DipswitchDrawer.
	/// </summary>
	public class DipswitchDrawer
	{
		private Bitmap _template = null;
		private readonly Point _onPos = new Point(20,8);
		private readonly Point _offPos = new Point(20,27);
		private readonly Size _dipSize = new Size(19,12);
		
		public DipswitchDrawer(IResourceManager resourceManager)
		{
			_template = resourceManager.GetImage("ProjectBuilder.EmbeddedFiles","Dipswitch.png","e0d2e81a-0d0c-426e-9658-795eec43a5ab", "Template for drawing the ADM dispswitch");
		}

		/// <summary>
		/// Draws on a copy, so the template stays unchanged and the caller owns the returned
		/// bitmap. Bit i sets switch i at x = 20 + 30*i. For Address 5 (binary 101), switches 0 and
		/// 2 use y=8 and the rest use y=27. Bits above 7 are ignored.
		/// </summary>
		public Bitmap GetDipswitch(int Address)
		{
			Bitmap dipswitch = new Bitmap(_template);
			Graphics g = Graphics.FromImage(dipswitch);

			for(int i=0; i<8; i++)
			{
				int newX = i * 30 + _onPos.X;
				int newY =  (Address & (1<<i)) == 0 ? _offPos.Y : _onPos.Y;
				/* remove the old switch position */
				g.FillRectangle(new SolidBrush(Color.White),newX,newY,_dipSize.Width,_dipSize.Height);
				/* draw a light gray rect */
				g.DrawRectangle(new Pen(Color.LightGray),newX,newY,_dipSize.Width,_dipSize.Height);
			}

			g.Dispose();
			return dipswitch;
		}
	}
}
