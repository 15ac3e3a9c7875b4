// Stand-in for the third-party wizard control library CristiPotlog.Controls (not served by a
// registry): a wizard with Back/Next/Finish/Cancel buttons that shows one page at a time and
// lets its owner redirect or refuse a page switch.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CristiPotlog.Controls
{
	/// <summary>
	/// Shows the pages of <see cref="Pages"/> one at a time. Back and Next raise
	/// <see cref="BeforeSwitchPages"/>; the handler may change the target index (setting it to
	/// the old index keeps the current page). Finish and Cancel close the form.
	/// </summary>
	public class Wizard : Panel
	{
		public class BeforeSwitchPagesEventArgs : EventArgs
		{
			private readonly int _oldIndex;

			public BeforeSwitchPagesEventArgs(int oldIndex, int newIndex)
			{
				_oldIndex = oldIndex;
				NewIndex = newIndex;
			}

			public int OldIndex
			{
				get { return _oldIndex; }
			}

			public int NewIndex { get; set; }
		}

		public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);

		public event BeforeSwitchPagesEventHandler BeforeSwitchPages;

		private const int ButtonBarHeight = 48;

		private readonly List<WizardPage> _pages = new List<WizardPage>();
		private readonly Button _buttonBack;
		private readonly Button _buttonNext;
		private readonly Button _buttonFinish;
		private readonly Button _buttonCancel;
		private Image _headerImage;
		private Image _welcomeImage;
		private int _selectedIndex = -1;

		public Wizard()
		{
			Dock = DockStyle.Fill;
			_buttonBack = CreateButton("buttonBack", "< &Back");
			_buttonNext = CreateButton("buttonNext", "&Next >");
			_buttonFinish = CreateButton("buttonFinish", "&Finish");
			_buttonCancel = CreateButton("buttonCancel", "Cancel");
			_buttonBack.Click += delegate { SwitchTo(_selectedIndex - 1); };
			_buttonNext.Click += delegate { SwitchTo(_selectedIndex + 1); };
			_buttonFinish.Click += delegate { CloseForm(); };
			_buttonCancel.Click += delegate { CloseForm(); };
			Controls.AddRange(new Control[] { _buttonBack, _buttonNext, _buttonFinish, _buttonCancel });
		}

		public List<WizardPage> Pages
		{
			get { return _pages; }
		}

		public Image HeaderImage
		{
			get { return _headerImage; }
			set { _headerImage = value; Invalidate(true); }
		}

		public Image WelcomeImage
		{
			get { return _welcomeImage; }
			set { _welcomeImage = value; Invalidate(true); }
		}

		public Button ButtonCancel
		{
			get { return _buttonCancel; }
		}

		private static Button CreateButton(string name, string text)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Size = new Size(75, 23);
			return button;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (_selectedIndex < 0 && _pages.Count > 0)
			{
				ShowPage(0);
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int y = Height - ButtonBarHeight + (ButtonBarHeight - _buttonCancel.Height) / 2;
			_buttonCancel.Location = new Point(Width - 8 - _buttonCancel.Width, y);
			_buttonFinish.Location = new Point(_buttonCancel.Left - 8 - _buttonFinish.Width, y);
			_buttonNext.Location = _buttonFinish.Location;
			_buttonBack.Location = new Point(_buttonNext.Left - _buttonBack.Width, y);
			foreach (WizardPage page in _pages)
			{
				page.Bounds = new Rectangle(0, 0, Width, Height - ButtonBarHeight);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int y = Height - ButtonBarHeight;
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width, y + 1);
		}

		/// <summary>
		/// Asks the owner through BeforeSwitchPages, then shows the page it settles on.
		/// </summary>
		private void SwitchTo(int newIndex)
		{
			BeforeSwitchPagesEventArgs args = new BeforeSwitchPagesEventArgs(_selectedIndex, newIndex);
			if (BeforeSwitchPages != null)
			{
				BeforeSwitchPages(this, args);
			}
			if (args.NewIndex >= 0 && args.NewIndex < _pages.Count && args.NewIndex != _selectedIndex)
			{
				ShowPage(args.NewIndex);
			}
		}

		private void ShowPage(int index)
		{
			_selectedIndex = index;
			WizardPage current = _pages[index];
			foreach (WizardPage page in _pages)
			{
				page.Visible = page == current;
			}
			_buttonBack.Enabled = current.ShowBackButton && index > 0;
			_buttonFinish.Visible = current.ShowFinishButton;
			_buttonNext.Visible = !current.ShowFinishButton;
			_buttonNext.Enabled = index < _pages.Count - 1;
			PerformLayout();
		}

		private void CloseForm()
		{
			Form form = FindForm();
			if (form != null)
			{
				form.Close();
			}
		}
	}
}
