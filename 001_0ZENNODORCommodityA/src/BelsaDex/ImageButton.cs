/*
 * Shows an image button whose bitmap comes from a resource embedded in another assembly, picked by
 * three string properties. Whichever setter runs last with all three non-empty loads the bitmap,
 * so the properties can be set in any order. Mouse down swaps in a _pressed variant of the image
 * and mouse up restores it. Clicks go to CustomClick subscribers when there are any, otherwise to
 * the usual Click event.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CalcFormula;

namespace BelsaDex
{
	public class ImageButton : System.Windows.Forms.PictureBox
	{
		/// <summary>
		/// Backs both the private ImageButtonEvent and the public CustomClick event; OnClick checks
		/// it to choose which click path runs.
		/// </summary>
		private ImageButtonEventHandler Click_event = null;

		private event ImageButtonEventHandler ImageButtonEvent{
		    add{ Click_event += value;}
		    remove{ Click_event -= value;}
    	}

		string m_ImagePath="";
		public string ImagePath
		{
			get{return m_ImagePath;}
			set 
			{
				m_ImagePath = value;
				if ((AssemblyName != "" && NamespaceName != "" && value!="")) SetImage(AssemblyName,NamespaceName,value);

			}
		}

		string m_AssemblyName="";
		public string AssemblyName
		{
			get{return m_AssemblyName;}
			set 
			{
				m_AssemblyName = value;
				if ((ImagePath != "" && NamespaceName != "" && value!="")) SetImage(value,NamespaceName,ImagePath);
			}
		}

		string m_NameSpace="";
		public string NamespaceName
		{
			get{return m_NameSpace;}
			set 
			{
				m_NameSpace = value;
				if ((ImagePath != "" && AssemblyName != "" && value!="")) SetImage(AssemblyName,value,ImagePath);
			}
		}		

		private int m_Type = -1;
		public int Type{
			get{return m_Type;}
			set {m_Type = value;}
		}

		private int m_Action = -1;
		public int Action{
			get{return m_Action;}
			set {m_Action = value;}
		}
		
		public ImageButton()
		{			
			// All three properties are still empty at this point, so the guarded assignments do
			// nothing and only the mouse handlers get wired.
			InitializeComponents(AssemblyName,NamespaceName, ImagePath);
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponents(string asm,string namespc, string path)
		{
			if (AssemblyName != "") AssemblyName = asm;
			if (ImagePath != "") ImagePath =path;
			if (NamespaceName != "") ImagePath = path;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseUp);
		}

		private void SetImage(string asm, string namespc, string path)
		{
			if (asm != "" && namespc !="" && path !="")
			{
				try
				{ 
					// The assembly is loaded from the asm file path and the resource name is
					// namespace + "." + image, e.g. Icons and ok.png read Icons.ok.png. Any
					// failure, including a missing resource, is swallowed and the previous Image
					// stays.
					this.Image = new System.Drawing.Bitmap(Assembly.LoadFrom(asm).GetManifestResourceStream(namespc+"."+path));
				}
				catch (Exception){}
			}
		}

		public event ImageButtonEventHandler CustomClick{
			add{Click_event += new ImageButtonEventHandler(value);}
			remove{Click_event -= new ImageButtonEventHandler(value);}
		}

		protected override void OnClick(EventArgs e)
		{
			if (Click_event!=null) Click_event(this,EventArgs.Empty);
			else base.OnClick (e);
		}

		private void ImageButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Assumes a four-character extension, so ok.png becomes ok_pressed.png; an ImagePath
			// shorter than four characters makes Substring throw.
			SetImage(this.AssemblyName,this.NamespaceName,ImagePath.Substring(0,ImagePath.Length-4) + "_pressed" + ImagePath.Substring(ImagePath.Length-4,4));
		}

		private void ImageButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SetImage(this.AssemblyName,this.NamespaceName,ImagePath);
		}
	}
}
