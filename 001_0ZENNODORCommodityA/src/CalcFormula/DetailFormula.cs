/*
 * Builds a wider, formula-value version of the detail row, with a bold label on the left and a
 * white-on-black text box placed over a picture loaded from ButRes.dll. The base constructor it
 * chains to creates no child controls, so this class's own Init builds them. The constructor sets
 * sCode only after Init, because the sCode setter writes to the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace CalcFormula
{
	/// <summary>
	/// Summary description for DetailFormula.
	/// </summary>
	public class DetailFormula : CalcMeasures.Detail
	{
		private Bitmap MyImage;
		/// <summary>
		/// Replaced by a new PictureBox in Init.
		/// </summary>
		private PictureBox PicTB = new PictureBox();  

		public DetailFormula(string sInitCode) : base()
		{
			this.Init();
			this.sCode        = sInitCode;
		}
		new protected void Init()
		{
			this.txtBox = new TextBox();
			this.lab    = new Label();
			this.Controls.Add(this.txtBox);
			this.Controls.Add(this.lab);
			this.txtBox.Location = new Point(149,4);
			this.txtBox.Size = new System.Drawing.Size(78,17);
			this.txtBox.BackColor = Color.Black;
			this.txtBox.ForeColor = Color.White;
			this.lab.Location = new Point(3,4);
			this.lab.Size = new System.Drawing.Size(143,16);
			this.lab.Font = new System.Drawing.Font("Tahoma",9,FontStyle.Bold);
			this.txtBox.Multiline = true;
			this.txtBox.TextAlign = HorizontalAlignment.Right;
			// Must run before PicTB.Image is assigned; if loading fails, MyImage stays null and
			// the picture box shows no image.
			this.SetImage("ButRes.dll", "ButRes","PicTBNL.gif");
			this.PicTB = new PictureBox();
			this.PicTB.Location = new Point(146,1);
			this.PicTB.Width = 86;
			this.PicTB.Height = 23;
			this.Controls.Add(this.PicTB);
			this.PicTB.Image = MyImage;
			// The picture box spans x 146 to 232 and covers the text box at 149 to 227, so the
			// text box is raised above it.
			this.txtBox.BringToFront();
		}

		//This function loads an image resource from the given assembly.
		private void SetImage(string asm, string namespc, string path)
		{
			//Empty indicates no image - used when disabling the control (image control)
			if(path != "" && asm !="" && namespc !="")
			{
				try
				{
					// The resource name is namespace plus file name, here "ButRes.PicTBNL.gif";
					// any exception while loading shows the error box and leaves MyImage unset.
					this.MyImage = new Bitmap(System.Reflection.Assembly.LoadFrom(asm).GetManifestResourceStream(namespc + "." + path));
				}
				catch(Exception)
				{
					string sError = "The application file " + asm + " is missing. Please reinstall the skin";
					MessageBox.Show(sError, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				}
			}
		}
	}
}
