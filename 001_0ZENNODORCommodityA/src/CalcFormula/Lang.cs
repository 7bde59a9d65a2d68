/*
 * Lists the language resource assemblies in a folder, lets the user pick one and saves the choice
 * to language.xml in that same folder, then closes. The constructor stores the folder, builds the
 * controls, fills the list from files named lng*.dll and translates its own captions through
 * Languages. Picking a list entry copies its name into a disabled text box. The Load button and
 * the Load menu item both call LoadLang, which writes "lng" plus that name as the single row of
 * the XML file. The Help items open an HTML page chosen by the stored language.
 */
using System;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using OpenNETCF;

namespace CalcFormula
{
	/// <summary>
	/// Summary description for frmLang.
	/// </summary>
	public class Lang : System.Windows.Forms.Form
	{
		private string LocationLangDLL;
		private System.Windows.Forms.ListBox lbLang;
		private System.Windows.Forms.TextBox txtSelectedLng;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MenuItem menuSeparator;
		private System.Windows.Forms.MenuItem menuLoad;
		private System.Windows.Forms.MenuItem menuHowTo;
		private System.Windows.Forms.Button butLoad;

		public Lang(string LocationLangDLL)
		{
			//
			// Required for Windows Form Designer support
			//
			this.LocationLangDLL=LocationLangDLL;
			InitializeComponent();

			// Must run after InitializeComponent, because lbLang is created there.
			FillListBox();

			//set language
			if (SetLanguage()==false)
				Application.Exit();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) { base.Dispose(disposing); }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.txtSelectedLng = new System.Windows.Forms.TextBox();
			this.butLoad = new System.Windows.Forms.Button();
			this.lbLang = new System.Windows.Forms.ListBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuLoad = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.menuSeparator = new System.Windows.Forms.MenuItem();
			this.menuHowTo = new System.Windows.Forms.MenuItem();
			// 
			// txtSelectedLng
			// 
			this.txtSelectedLng.Enabled = false;
			this.txtSelectedLng.Location = new System.Drawing.Point(12, 24);
			this.txtSelectedLng.Size = new System.Drawing.Size(160, 22);
			this.txtSelectedLng.Text = "";
			// 
			// butLoad
			// 
			this.butLoad.Location = new System.Drawing.Point(179, 24);
			this.butLoad.Size = new System.Drawing.Size(48, 22);
			this.butLoad.Text = "Load";
			this.butLoad.Click += new System.EventHandler(this.butLoad_Click);
			// 
			// lbLang
			// 
			this.lbLang.Location = new System.Drawing.Point(12, 72);
			this.lbLang.Size = new System.Drawing.Size(212, 142);
			this.lbLang.SelectedIndexChanged += new System.EventHandler(this.lbLang_SelectedIndexChanged);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuFile);
			this.mainMenu1.MenuItems.Add(this.menuHelp);
			// 
			// menuFile
			// 
			this.menuFile.MenuItems.Add(this.menuExit);
			this.menuFile.MenuItems.Add(this.menuLoad);
			this.menuFile.Text = "File";
			// 
			// menuExit
			// 
			this.menuExit.Text = "Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuLoad
			// 
			this.menuLoad.Text = "Load";
			this.menuLoad.Click += new System.EventHandler(this.menuLoad_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.MenuItems.Add(this.menuAbout);
			this.menuHelp.MenuItems.Add(this.menuSeparator);
			this.menuHelp.MenuItems.Add(this.menuHowTo);
			this.menuHelp.Text = "Help";
			// 
			// menuAbout
			// 
			this.menuAbout.Text = "About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Text = "-";
			// 
			// menuHowTo
			// 
			this.menuHowTo.Text = "How To ?";
			this.menuHowTo.Click += new System.EventHandler(this.menuHowTo_Click);
			// 
			// Language
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(234, 272);
			this.Controls.Add(this.lbLang);
			this.Controls.Add(this.butLoad);
			this.Controls.Add(this.txtSelectedLng);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "Language settings";

		}
		#endregion
		private void FillListBox()
		{
			// Each file name is cut down to the bare language name, e.g. "lngEnglish.dll" ->
			// Substring(3) gives "English.dll" -> dropping the last 4 characters gives "English".
			// Directory.GetFiles throws if the folder does not exist.
			string[] names =Directory.GetFiles(LocationLangDLL,"lng*.dll");
			lbLang.Items.Clear();
			string str;
			for (int i=0;i<names.Length;i++)
			{
				str=Path.GetFileName(names[i]);
				str=str.Substring(3);
				str=str.Substring(0,(str.Length-4));
				lbLang.Items.Add(str);
			}
		}
		/// <summary>
		/// Each caption key is "C-4-" plus a control name. A key that the resource table lacks
		/// shows as "!", because Languages returns that for missing strings.
		/// </summary>
		private bool SetLanguage()
		{
			string strForm="C-4-";
			Languages lang=new Languages(LocationLangDLL);
			this.Text=lang.GetFromStringTable(strForm+"frmName");
			menuFile.Text=lang.GetFromStringTable(strForm+"menuFile");
			menuExit.Text=lang.GetFromStringTable(strForm+"menuExit");
			menuHelp.Text=lang.GetFromStringTable(strForm+"menuHelp");
			menuAbout.Text=lang.GetFromStringTable(strForm+"menuAbout");
			menuHowTo.Text=lang.GetFromStringTable(strForm+"HowTo");
			menuLoad.Text=lang.GetFromStringTable(strForm+"menuLoad");
			butLoad.Text=lang.GetFromStringTable(strForm+"butLoad");

			return true;
		}
		/// <summary>
		/// The table named "Language" with the single column "Lang" is the layout that
		/// Languages.GetLanguageName reads back: the first column of the first row.
		/// </summary>
		private void LoadLang()
		{

			//create table for exporting to xml
			DataSet ds=new DataSet();
			string tblName="Language";
			object[] objItem=new object[1];
			ds.Tables.Add(tblName);
			ds.Tables[tblName].Columns.Add("Lang",System.Type.GetType("System.String"));
			DataRow newLangRow= ds.Tables[tblName].NewRow();
			// With nothing selected, the method returns before any file is written, and the form
			// stays open.
			if (txtSelectedLng.Text == string.Empty)
				return;
			try
			{
			// The saved value gets the "lng" prefix back, e.g. "English" becomes "lngEnglish".
			// Languages later loads folder + "lngEnglish.dll".
			objItem[0]="lng"+ txtSelectedLng.Text.ToString();
			newLangRow.ItemArray=objItem;
			ds.Tables[tblName].Rows.Add(newLangRow);
			
			//write xml file
			ds.WriteXml(LocationLangDLL+"language.xml");
			this.Close();
			}
			catch
			{
				// On any failure the choice falls back to "lngEnglish", and the form still writes
				// the file and closes.
				objItem[0]="lngEnglish";
				newLangRow.ItemArray=objItem;
				// If the exception came after Rows.Add, the row is already attached and only its
				// value changes, so adding it again is skipped.
				if(newLangRow.RowState==DataRowState.Detached)
					ds.Tables[tblName].Rows.Add(newLangRow);
				
				//write xml file
				ds.WriteXml(LocationLangDLL+"language.xml");
				this.Close();

			}
			}
		private void lbLang_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The text box is disabled, so selecting a list entry is the only way to set the
			// language to save.
			txtSelectedLng.Text=lbLang.SelectedItem.ToString();
			string text;
			text=txtSelectedLng.Text.Substring(0,(txtSelectedLng.Text.Length-4));
		}
		private void butLoad_Click(object sender, System.EventArgs e)
		{
			LoadLang();
		}
		private void menuLoad_Click(object sender, System.EventArgs e)
		{
			LoadLang();
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// The help folder sits next to the executing assembly, while the language setting is read
		/// from the Languages folder under that folder's parent. For example, a stored value
		/// "lngGerman" becomes "German" after Substring(3), and the page opened is
		/// Help_German\FMGerman_About_PelviVan.htm.
		/// </summary>
		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			string strLocation;
			strLocation=Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

			string strBaseDir=Path.GetDirectoryName(strLocation);
			Languages objLanguage=new Languages(strBaseDir+"\\Languages\\");
			
			string strLang;
			// GetLanguageName returns "lngEnglish" when the XML cannot be read, so the "English"
			// branch is taken only when the stored value itself is empty.
			if (objLanguage.GetLanguageName()!=string.Empty)
			{
				strLang=objLanguage.GetLanguageName();

				strLang=strLang.Substring(3);
			}
			else
				strLang="English";

			string TargetPath;
			FileInfo objInfo;
			TargetPath=strLocation+"\\Help_"+strLang+"\\FM" + strLang +"_About_PelviVan.htm";
			objInfo=new FileInfo(TargetPath);

			if (objInfo.Exists)
				OpenNETCF.Diagnostics.Process.Start(TargetPath);
			else
			{
				MessageBox.Show("There is no "+strLang+" help installed.","Info",MessageBoxButtons.OK,MessageBoxIcon.Exclamation ,MessageBoxDefaultButton.Button1);
				FileInfo objInfo2 =new FileInfo(strLocation+"\\Help_English\\FMEnglish_About_PelviVan.htm");
				if (objInfo2.Exists)
					OpenNETCF.Diagnostics.Process.Start(strLocation+"\\Help_English\\FMEnglish_About_PelviVan.htm");
			}
		}

		/// <summary>
		/// Same resolution as the About item, but it opens the _How_to page, with the same English
		/// fallback after the message.
		/// </summary>
		private void menuHowTo_Click(object sender, System.EventArgs e)
		{
			string strLocation;
			strLocation=Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

			string strBaseDir=Path.GetDirectoryName(strLocation);
			Languages objLanguage=new Languages(strBaseDir+"\\Languages\\");
			
			string strLang;
			if (objLanguage.GetLanguageName()!=string.Empty)
			{
				strLang=objLanguage.GetLanguageName();

				strLang=strLang.Substring(3);
			}
			else
				strLang="English";

			string TargetPath;
			FileInfo objInfo;
			TargetPath=strLocation+"\\Help_"+strLang+"\\FM" + strLang +"_How_to.htm";
			objInfo=new FileInfo(TargetPath);

			if (objInfo.Exists)
				OpenNETCF.Diagnostics.Process.Start(TargetPath);
			else
			{
				MessageBox.Show("There is no "+strLang+" help installed.","Info",MessageBoxButtons.OK,MessageBoxIcon.Exclamation ,MessageBoxDefaultButton.Button1);
				FileInfo objInfo2 =new FileInfo(strLocation+"\\Help_English\\FMEnglish_How_to.htm");
				if (objInfo2.Exists)
					OpenNETCF.Diagnostics.Process.Start(strLocation+"\\Help_English\\FMEnglish_How_to.htm");
			}
		}
	}
}
