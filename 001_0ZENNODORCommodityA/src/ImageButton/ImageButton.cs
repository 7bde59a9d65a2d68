/*
 * Shows an image button whose bitmap is read from a file path, swapping to a _pressed variant of
 * the file name while the mouse is down and back again on release. A file that can't be opened
 * shows an error box. The constructor loads that box's strings from the language string table
 * after it wires the mouse handlers.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CalcFormula;

namespace ImageButton 
{
	public class ImageButton : System.Windows.Forms.PictureBox
	{
		string m_ImagePath;
		public string ImagePath
		{
			get{return m_ImagePath;}
			set 
			{
				m_ImagePath = value;
				// Each assignment reloads at once. An empty string skips loading, while null
				// reaches OpenRead as "" and shows the error box.
				SetImage(value);
			}
		}
		
		private string mBoxText1_1 = "The application file ";
		private string mBoxText1_2 = " is missing. Please reinstall the application";
		private string mBSysErr = "System Error";
		
		public ImageButton()
		{			
			InitializeComponents();
			ChangeLanguage();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponents()
		{
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseUp);
		}

		private void SetImage(string Value)
		{
			if (Value != "")
			{
				try
				{ 
					this.Image = new System.Drawing.Bitmap(System.IO.File.OpenRead("" + Value));
				}
				catch (Exception)
				{
					MessageBox.Show(mBoxText1_1 + "" + Value + mBoxText1_2, mBSysErr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}

		private void ImageButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// ImagePath must already be set and be at least four characters long; b.png loads
			// b_pressed.png.
			this.SetImage(ImagePath.Substring(0,ImagePath.Length-4) + "_pressed" + ImagePath.Substring(ImagePath.Length-4,4));
		}

		private void ImageButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SetImage(ImagePath);
		}
		
		private void ChangeLanguage()
		{
			string strExePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			strExePath = System.IO.Path.GetDirectoryName(strExePath);
			string filePath = strExePath+"\\Languages\\";
			// Keys are prefixed custTreeV-, and the folder is Languages next to the executable's
			// own folder.
			string formKey = "custTreeV-";
			
			mBoxText1_1 = Languages.GetFromStringTable(filePath, formKey + "mBoxText1_1");
			mBoxText1_2 = Languages.GetFromStringTable(filePath, formKey + "mBoxText1_2");
			mBSysErr = Languages.GetFromStringTable(filePath, formKey + "mBSysErr");
		}		
	}
}
