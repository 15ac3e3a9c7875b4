// Stand-in for the third-party wizard control library CristiPotlog.Controls (not served by a
// registry): one page of a Wizard, with the members the OPC remote-access wizard uses.
using System.Drawing;
using System.Windows.Forms;

namespace CristiPotlog.Controls
{
	/// <summary>
	/// A page of a <see cref="Wizard"/>. It paints its title and description itself; the
	/// controls placed on it form the page body.
	/// </summary>
	public class WizardPage : Panel
	{
		private const int HeaderHeight = 64;
		private const int WelcomeImageWidth = 164;

		private string _title = string.Empty;
		private string _description = string.Empty;
		private WizardPageStyle _style = WizardPageStyle.Standard;

		public WizardPage()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			ShowBackButton = true;
		}

		public string Title
		{
			get { return _title; }
			set { _title = value ?? string.Empty; Invalidate(); }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value ?? string.Empty; Invalidate(); }
		}

		public WizardPageStyle Style
		{
			get { return _style; }
			set { _style = value; Invalidate(); }
		}

		/// <summary>
		/// Whether the Back button can be used while this page is shown.
		/// </summary>
		public bool ShowBackButton { get; set; }

		/// <summary>
		/// Whether this page offers the Finish button (in place of Next).
		/// </summary>
		public bool ShowFinishButton { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Wizard wizard = Parent as Wizard;
			Graphics g = e.Graphics;

			using (Font titleFont = new Font(Font.FontFamily, _style == WizardPageStyle.Standard ? 9f : 12f, FontStyle.Bold))
			{
				if (_style == WizardPageStyle.Standard)
				{
					g.FillRectangle(Brushes.White, 0, 0, Width, HeaderHeight);
					g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
					int textWidth = Width - 24;
					if (wizard != null && wizard.HeaderImage != null)
					{
						Image image = wizard.HeaderImage;
						int x = Width - image.Width - 8;
						g.DrawImage(image, x, (HeaderHeight - image.Height) / 2, image.Width, image.Height);
						textWidth = x - 24;
					}
					g.DrawString(_title, titleFont, Brushes.Black, new RectangleF(16, 8, textWidth, 20));
					g.DrawString(_description, Font, Brushes.Black, new RectangleF(24, 28, textWidth - 8, HeaderHeight - 30));
				}
				else
				{
					g.FillRectangle(Brushes.White, 0, 0, Width, Height);
					if (wizard != null && wizard.WelcomeImage != null)
					{
						g.DrawImage(wizard.WelcomeImage, 0, 0, WelcomeImageWidth, Height);
					}
					int left = WelcomeImageWidth + 12;
					g.DrawString(_title, titleFont, Brushes.Black, new RectangleF(left, 16, Width - left - 12, 48));
					g.DrawString(_description, Font, Brushes.Black, new RectangleF(left, 72, Width - left - 12, Height - 84));
				}
			}
		}
	}
}
