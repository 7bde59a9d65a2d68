/*
 * A small fixed-layout dialog that asks for a registration key. Register checks the typed text
 * with Crypter.Key.CheckKey. Only when the check passes is the same text handed to
 * Registry.RegProgram and the dialog closed; otherwise a message box reports the failure and the
 * dialog stays open for another try. Cancel just closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartGeometry
{
	public class RegisterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbKey;
		private System.Windows.Forms.Button butRegister;
		private System.Windows.Forms.Button butCancel;

		/// <summary>
		/// The controls are built and placed by hand in one column that starts at x=8 and is 216
		/// pixels wide. Cancel sits at x=152, so its right edge lands at 152+72=224, level with the
		/// text box.
		/// </summary>
		public RegisterForm()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.tbKey = new System.Windows.Forms.TextBox();
			this.butRegister = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();

			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Size = new System.Drawing.Size(216, 20);
			this.label1.Text = "Registration key:";

			this.tbKey.Location = new System.Drawing.Point(8, 40);
			this.tbKey.Size = new System.Drawing.Size(216, 20);

			this.butRegister.Location = new System.Drawing.Point(8, 72);
			this.butRegister.Size = new System.Drawing.Size(72, 24);
			this.butRegister.Text = "Register";
			this.butRegister.Click += new System.EventHandler(this.butRegister_Click);

			this.butCancel.Location = new System.Drawing.Point(152, 72);
			this.butCancel.Size = new System.Drawing.Size(72, 24);
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);

			this.ClientSize = new System.Drawing.Size(234, 110);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbKey);
			this.Controls.Add(this.butRegister);
			this.Controls.Add(this.butCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Register";
		}

		private void butRegister_Click(object sender, System.EventArgs e)
		{
			Crypter.Key validationKey = new Crypter.Key();
			// Validation comes first, so a key that fails CheckKey never reaches RegProgram.
			if (validationKey.CheckKey(tbKey.Text))
			{
				Registry reg = new Registry();
				reg.RegProgram(tbKey.Text);
				this.Close();
			}
			else
				MessageBox.Show("The registration key is not valid!", "Register");
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
