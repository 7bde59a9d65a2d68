/*
 * Acts as a picture box button that swaps images on mouse down and up. Setting ImagePath loads a
 * bitmap from the manifest resource "myasm." + path in the assembly named "myasm". Pressing loads
 * the "_pressed" variant of that name, and releasing reloads the original. The constructor wires
 * the mouse handlers and then replaces the error message texts with strings from the Languages
 * folder, which sits under the parent of the executing assembly's folder.
 */
using System;
using System.IO;
using System.Reflection;
using Enums;
using CalcFormula;
using System.Windows.Forms;
using System.Drawing;

namespace CalcMeasures
{
	/// <summary>
	/// Summary description for TopicButton.
	/// </summary>

	/**************************************************************/

	public class TopicButton : PictureBox
	{
		private string m_ImagePath;
		private int m_iNum;
		public string ImagePath
		{
			get
			{
				return m_ImagePath;
			}
			set
			{
				m_ImagePath = value;
				SetImage(value);
			}
		}
		public int iNum
		{
			get
			{
				return m_iNum;
			}
			set
			{
				m_iNum = value;
			}
		}

		/// <summary>
		/// These defaults apply only until ChangeLanguage overwrites them. A key missing from the
		/// resources leaves "!".
		/// </summary>
		private string mBoxText1_1="The application file ";
		private string mBoxText1_2=" is missing. Please reinstall the application";
		private string mBSysErr="System Error";
		
		public TopicButton()
		{
			InitializeComponents();
			ChangeLanguage();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) { base.Dispose(disposing); }

		#region Windows.Forms Class Composition Designer generated code

		/// <summary>
		/// Required method for Windows.Forms Class Composition Designer support.
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponents() 
		{
			this.MouseDown += new MouseEventHandler(ImageButton_MouseDown);
			this.MouseUp += new MouseEventHandler(ImageButton_MouseUp);
		}

		#endregion

		/*****************************************************/
		/*****************************************************/

		private void SetImage(string Value) 
		{
			// An empty path skips loading and keeps the current image. A resource load failure
			// shows the localized "file missing" message instead of throwing.
			if (Value != "")
			{
				try
                {
					Assembly ourAssembly = Assembly.Load("myasm");

					Image = new Bitmap(ourAssembly.GetManifestResourceStream("myasm." + Value));
                }
				catch (Exception Ex)
                {
					MessageBox.Show(mBoxText1_1  + Value + mBoxText1_2,mBSysErr,MessageBoxButtons.OK,MessageBoxIcon.Error ,MessageBoxDefaultButton.Button1);
                }
			}
		}

		/*****************************************************/	

		private void ImageButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Inserts "_pressed" before a four-character extension, e.g. "topic.png" ->
			// "topic_pressed.png". ImagePath must be set and at least four characters long,
			// because this Substring call sits outside SetImage's try block.
			SetImage(ImagePath.Substring(0,(ImagePath.Length-4)) + "_pressed" + ImagePath.Substring(ImagePath.Length-4,4));
		} // ImageButton_MouseDown

		private void ImageButton_MouseUp(object sender, MouseEventArgs e)
		{
			SetImage(ImagePath);
		}

		private void ChangeLanguage()
		{
			string str;
			str=Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			str=Path.GetDirectoryName(str);

			string LocationLangDLL=str+"\\Languages\\";
			string formKey="custTreeV-";
			// The static lookup lets a failed language assembly load escape into the constructor.
			mBoxText1_1=Languages.GetFromStringTable(LocationLangDLL,formKey+"mBoxText1_1");
			mBoxText1_2=Languages.GetFromStringTable(LocationLangDLL,formKey+"mBoxText1_2");
			mBSysErr=Languages.GetFromStringTable(LocationLangDLL,formKey+"mBSysErr");
		}

	}
}
