using System;
using System.Windows.Forms;
using System.Drawing;

namespace CalcMeasures
{
	/// <summary>
	/// Numeric keypad: each key appends its text to txtBoxRef.
	/// </summary>
	public class KBD : System.Windows.Forms.Control
	{
		/// <summary>
		/// Box that the keys type into. While it is null, key presses are ignored. CustomTreeView
		/// clears it on focus.
		/// </summary>
		public TextBox txtBoxRef = null;

		private string[] keys = {"7","8","9","4","5","6","1","2","3","0",".","-","pi()"};
		private Button[] buttons;

		public KBD()
		{
			this.buttons = new Button[this.keys.Length];
			for(int i = 0; i < this.keys.Length; i++)
			{
				this.buttons[i] = new Button();
				this.buttons[i].Text = this.keys[i];
				this.buttons[i].Font = new Font("Tahoma", 8F, FontStyle.Regular);
				this.buttons[i].TabStop = false;
				this.buttons[i].Click += new EventHandler(this.key_Click);
				this.Controls.Add(this.buttons[i]);
			}
			// SetBoundsCore forces the final size to 90 x 85 whatever is requested.
			this.Size = new Size(90, 85);
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// the keys take a block 90 x 85 px at the right edge of the bounds given,
			// the window's own controls lie over the rest
			base.SetBoundsCore(x + width - 90, y, 90, 85, specified);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// 3 columns, 5 rows of 17 px; pi() leaves the last 30 px of its row to the window's Clear button
			for(int i = 0; i < this.buttons.Length; i++)
			{
				this.buttons[i].Location = new Point((i % 3) * 30, (i / 3) * 17);
				this.buttons[i].Size = new Size(i == this.buttons.Length - 1 ? 60 : 30, 17);
			}
		}

		private void key_Click(object sender, EventArgs e)
		{
			if(this.txtBoxRef == null)
				return;
			// The key text is appended verbatim, so the pi() key adds five characters.
			this.txtBoxRef.Text += ((Button)sender).Text;
			// Keys have TabStop off, and focus goes back to the box so typing can continue there.
			this.txtBoxRef.Focus();
		}
	}
}
