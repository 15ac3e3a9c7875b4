/*
 * Shows a modal dialog used in place of the standard message box: a read-only, scrollable,
 * non-wrapping text box holds the message, with a Copy Text button and up to three result buttons.
 * Every Show overload leads to the seven-argument Show(Control, ...). That method converts line
 * breaks, then labels and reveals the buttons for the chosen MessageBoxButtons value. It runs the
 * dialog and maps the button index recorded by the click handlers back to a DialogResult. The
 * buttons are numbered right to left: button1 is the rightmost and button3 the leftmost.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject
{
	public class CustomMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCopyText;
		private System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.Button button2;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// Holds 1, 2 or 3 for the result button that closed the dialog; -1 means it was closed
		/// some other way, for example with the window's close box, which the result mapping turns
		/// into DialogResult.None.
		/// </summary>
		private int _buttonClicked = -1;

		private CustomMessageBox()
		{
			InitializeComponent();
			// Each dialog instance starts with no recorded button, so a fresh box never carries
			// over a choice.
			_buttonClicked = -1;
		}

		/// <summary>
		/// Overloads without a parent pass null, so the dialog opens unowned. Missing arguments
		/// default to no icon, the first button and options 0.
		/// </summary>
		public new static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
			{ return Show(null, text, caption, buttons, icon, defaultButton, options); }
		public new static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
			{ return Show(null, text, caption, buttons, icon, defaultButton, 0); }
		public new static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
			{ return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0); }
		public new static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
			{ return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
		public	new static DialogResult Show(string text, string caption)
			{ return Show(null, text, caption, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
		public new static DialogResult Show(string text)
			{ return Show(null, text, null, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }

		public static DialogResult Show(Control parent, string text, string caption, MessageBoxButtons buttons,  MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
			{ return Show(parent, text, caption, buttons, icon, defaultButton, 0); }
		public static DialogResult Show(Control parent, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
			{ return Show(parent, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0); }
		public static DialogResult Show(Control parent, string text, string caption, MessageBoxButtons buttons)
			{ return Show(parent, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
		public static DialogResult Show(Control parent, string text, string caption)
			{ return Show(parent, text, caption, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }
		public static DialogResult Show(Control parent, string text)
			{ return Show(parent, text, null, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0); }

		/// <summary>
		/// Creates a fresh dialog on each call, runs it modally and disposes it before returning
		/// the mapped result.
		/// </summary>
		public static DialogResult Show(Control parent, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
		{
			CustomMessageBox box = new CustomMessageBox();
			// The negative lookbehind converts only bare \n, so existing \r\n pairs are left
			// alone: "a\nb\r\nc" becomes "a" NewLine "b" NewLine "c" with no doubled \r. A null
			// text makes Regex.Replace throw ArgumentNullException before any dialog appears.
			string s = Regex.Replace(text, @"(?<!\r)\n", Environment.NewLine);
			box.textBoxMessage.Text = s;
			// Leaves the caret at the start with nothing selected.
			box.textBoxMessage.Select(0,0);
			box.Text = caption;
			
			// All three are hidden first, so only the buttons the chosen layout shows are visible.
			box.button1.Hide();
			box.button2.Hide();
			box.button3.Hide();
			// The last choice always goes on the rightmost button1, and the labels fill leftwards.
			// For example, YesNoCancel gives Yes on button3, No on button2 and Cancel on button1.
			// The default branch also catches any unlisted value and gives a single OK.
			switch (buttons)
			{
						case MessageBoxButtons.AbortRetryIgnore:
							box.button3.Show();
							box.button3.Text = "Abort";
							box.button2.Show();
							box.button2.Text = "Retry";
							box.button1.Show();
							box.button1.Text ="Ignore";
							break;
						case MessageBoxButtons.OK:
						default:
							box.button1.Show();
							box.button1.Text = "OK";
							break;
						case MessageBoxButtons.OKCancel:
							box.button2.Show();
							box.button2.Text = "OK";
							box.button1.Show();
							box.button1.Text = "Cancel";
							break;
						case MessageBoxButtons.RetryCancel:
							box.button2.Show();
							box.button2.Text = "Retry";
							box.button1.Show();
							box.button1.Text = "Cancel";
							break;
						case MessageBoxButtons.YesNo:
							box.button2.Show();
							box.button2.Text = "Yes";
							box.button1.Show();
							box.button1.Text = "No";
							break;
						case MessageBoxButtons.YesNoCancel:
							box.button3.Show();
							box.button3.Text = "Yes";
							box.button2.Show();
							box.button2.Text = "No";
							box.button1.Show();
							box.button1.Text = "Cancel";
							break;
			}
			// The default button picks a physical position, not a meaning. With OKCancel and
			// Button1, focus goes to the rightmost button, which is Cancel.
			switch (defaultButton)
			{
						case MessageBoxDefaultButton.Button1:
							box.button1.Focus();
							break;
						case MessageBoxDefaultButton.Button2:
							box.button2.Focus();
							break;
						case MessageBoxDefaultButton.Button3:
							box.button3.Focus();
							break;
			}
			if (parent == null || parent.IsDisposed)
			{
				if (parent != null) box.textBoxMessage.Text = "WARNING: parent is disposed!\n\n" + box.textBoxMessage.Text;
				box.ShowDialog();
			}
			else
			{
				// CenterParent takes effect only for an owned dialog, so it is set only when a
				// live parent is passed as the owner.
				box.StartPosition = FormStartPosition.CenterParent;
				box.ShowDialog(parent);
			}

			// Starts as None, so an index of -1, or one the layout has no case for, returns None.
			DialogResult retValue = DialogResult.None;
			// This switch must stay in step with the labelling switch above. For example, with
			// OKCancel a click on button2, labelled OK, records 2, which maps to DialogResult.OK.
			switch (buttons)
			{
						case MessageBoxButtons.AbortRetryIgnore:
							switch (box._buttonClicked)
							{
								case 3:   retValue = DialogResult.Abort;
									break;
								case 2:   retValue = DialogResult.Retry;
									break;
								case 1:   retValue = DialogResult.Ignore;
									break;
							}
							break;
						case MessageBoxButtons.OK:
						default:
							switch (box._buttonClicked)
							{
								case 1:   retValue = DialogResult.OK;
									break;
							}
							break;
						case MessageBoxButtons.OKCancel:
							switch (box._buttonClicked)
							{
								case 2:   retValue = DialogResult.OK;
									break;
								case 1:   retValue = DialogResult.Cancel;
									break;
							}
							break;
						case MessageBoxButtons.RetryCancel:
							switch (box._buttonClicked)
							{
								case 2:   retValue = DialogResult.Retry;
									break;
								case 1:   retValue = DialogResult.Cancel;
									break;
							}
							break;
						case MessageBoxButtons.YesNo:
							switch (box._buttonClicked)
							{
								case 2:   retValue = DialogResult.Yes;
									break;
								case 1:   retValue = DialogResult.No;
									break;
							}
							break;
						case MessageBoxButtons.YesNoCancel:
							switch (box._buttonClicked)
							{
								case 3:   retValue = DialogResult.Yes;
									break;
								case 2:   retValue = DialogResult.No;
									break;
								case 1:   retValue = DialogResult.Cancel;
									break;
							}
							break;
			}
			// A form shown with ShowDialog is hidden rather than disposed when it closes, so
			// _buttonClicked can still be read above and the form is released here.
			box.Dispose();
			return retValue;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The message box is anchored on all four sides, so it grows with the form. The buttons
		/// are anchored to the bottom: the copy button on the left and the three result buttons on
		/// the right. The form's icon is loaded from this class's resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomMessageBox));
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.buttonCopyText = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBoxMessage.Location = new System.Drawing.Point(8, 8);
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.ReadOnly = true;
			this.textBoxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxMessage.Size = new System.Drawing.Size(552, 168);
			this.textBoxMessage.TabIndex = 0;
			this.textBoxMessage.Text = "";
			this.textBoxMessage.WordWrap = false;
			// 
			// button1
			// 
			this.button1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button1.Location = new System.Drawing.Point(488, 184);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// buttonCopyText
			// 
			this.buttonCopyText.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonCopyText.Location = new System.Drawing.Point(8, 184);
			this.buttonCopyText.Name = "buttonCopyText";
			this.buttonCopyText.TabIndex = 2;
			this.buttonCopyText.Text = "Copy Text";
			this.buttonCopyText.Click += new System.EventHandler(this.buttonCopyText_Click);
			// 
			// button2
			// 
			this.button2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button2.Location = new System.Drawing.Point(408, 184);
			this.button2.Name = "button2";
			this.button2.TabIndex = 1;
			this.button2.Text = "OK";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button3.Location = new System.Drawing.Point(328, 184);
			this.button3.Name = "button3";
			this.button3.TabIndex = 1;
			this.button3.Text = "OK";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// CustomMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 221);
			this.Controls.Add(this.buttonCopyText);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBoxMessage);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CustomMessageBox";
			this.Text = "CustomMessageBox";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Copies whatever the text box shows, including any parent-disposed warning, to the
		/// clipboard. Clipboard access needs an STA thread.
		/// </summary>
		private void buttonCopyText_Click(object sender, System.EventArgs e)
		{
			string s = string.Copy(this.textBoxMessage.Text);
			Clipboard.SetDataObject(s);
		}

		/// <summary>
		/// Each result handler records its button's index and then closes the form, which ends the
		/// ShowDialog call in Show.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this._buttonClicked = 1;
			this.Close();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this._buttonClicked = 2;
			this.Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			this._buttonClicked = 3;
			this.Close();
		}
	}
}
