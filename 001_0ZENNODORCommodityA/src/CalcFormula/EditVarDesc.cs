/*
 * Shows a Windows CE form for one formula, identified by iid, and saves an edited description for
 * each of its variables. The constructor first sets captions from a language string table. It then
 * opens formula.sdf from the executable's folder and creates one DetailFormula control for each
 * formula_values row with that id, letting DBCE fill them. On load, each control's text box
 * becomes single-line and enables the input panel when focused. On closing, each non-empty entry
 * is written back as cdescription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Calc;
using Microsoft.WindowsCE.Forms;
using Microsoft.Win32;

namespace CalcFormula
{
	public class EditVarDesc : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		public  int iid= 0;
		private DetailFormula[] arrDetails;
		private System.Windows.Forms.Label labFormula;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miExit;
		private DBCal DBCE;

		#region "INIT"
		/// <summary>
		/// ChangeLanguage must follow InitializeComponent, because it sets text on the controls
		/// created there; Init then replaces the localized labFormula text with the formula header.
		/// </summary>
		public EditVarDesc(int iid)
		{
			this.iid = iid;
			// Required for Windows Form Designer support
			InitializeComponent();
			
			ChangeLanguage();
			Init();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.labFormula = new System.Windows.Forms.Label();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miFile);
			// 
			// labFormula
			// 
			this.labFormula.ForeColor = System.Drawing.Color.Brown;
			this.labFormula.Location = new System.Drawing.Point(0, 10);
			this.labFormula.Size = new System.Drawing.Size(224, 14);
			this.labFormula.Text = "Formula";
			// 
			// miFile
			// 
			this.miFile.MenuItems.Add(this.miExit);
			this.miFile.Text = "File";
			// 
			// miExit
			// 
			this.miExit.Text = "Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// EditVarDesc
			// 
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.labFormula);
			this.Menu = this.mainMenu1;
			this.Text = "Variables Description";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditVarDesc_Closing);
			this.Load += new System.EventHandler(this.EditVarDesc_Load);
		}
		#endregion
		#endregion

		#region "Init"
		private void Init()
		{
			
			string sFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			DBCE = new DBCal("Data Source ="+ sFilePath + "\\formula.sdf");
            
			// The array length is the number of formula_values rows for this id; with zero rows
			// the array is empty and every later loop does nothing.
			int iCount = DBCE.GetCountFromTable("formula_values","id = " + iid.ToString());
			arrDetails = new DetailFormula[iCount];
            
			DBCE.InitFormulaDetails(arrDetails, iid);
            
			for(int  i=0;i <arrDetails.Length;i++)
			{
				this.Controls.Add(arrDetails[i]);
			}
            
			string sHeaderFormula = string.Empty;
			string sBodyFormula = string.Empty;
            
			DBCE.GetFormulaString(iid,out sHeaderFormula, out sBodyFormula);
            
			// Every '#' is removed from the header before it is shown; the body string is not used
			// here.
			this.labFormula.Text = sHeaderFormula.Replace("#", string.Empty);
		}
		#endregion

		#region "Methods"
		private void UpdateValuesDescFields()
		{
			string sUpdateSQL = string.Empty;
			
			if(arrDetails.Length>0)
			{
				for(int i=0; i<arrDetails.Length;i++)
				{
					// Entries with empty text are skipped, so their stored description stays
					// unchanged.
					if(arrDetails[i].sTxtValue != string.Empty)
					{
						// Single quotes are doubled so the text fits inside the SQL string
						// literal, e.g. it's becomes it''s.
						string sValue = arrDetails[i].sTxtValue == null ? null : arrDetails[i].sTxtValue.Replace("'", "''");
						string sCode = arrDetails[i].sName == null ? null : arrDetails[i].sName.Replace("'", "''");
						sUpdateSQL = "UPDATE formula_values SET cdescription = '"+ sValue + "' WHERE id = " + iid.ToString() + " AND ccode = '" + sCode + "'";
						DBCE.ExecuteSQLCEQuery(sUpdateSQL);
					}
				}
			}
			
		}
		#endregion

		#region "EVENTS"
		private void EditVarDesc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			// Runs on every close, including the Exit menu, since miExit_Click only calls Close.
			this.UpdateValuesDescFields();

			Cursor.Current = Cursors.Default;

		}
		private void EditVarDesc_Load(object sender, System.EventArgs e)
		{
			//To detect the events on the Text boxes for InputPanel control.
			for(int i=0; i<this.arrDetails.Length;i++)
			{
				this.arrDetails[i].txtBox.Multiline = false;

				this.arrDetails[i].txtBox.GotFocus += new EventHandler(EditVarDescTextField_GotFocus);
			}
		}
		private void EditVarDescTextField_GotFocus(object sender, EventArgs e)
		{
			this.inputPanel1.Enabled = true;
		}
		#endregion
		private void ChangeLanguage()
		{
			string sFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Moves up one level, so the Languages folder sits beside the executable's folder
			// rather than inside it, unlike formula.sdf.
			sFilePath = Path.GetDirectoryName(sFilePath);
			string sStringTablePath = sFilePath + "\\Languages\\";
			// Each lookup key is this prefix plus the member name, e.g. F-3-miExit.
			string sResID = "F-3-";
			this.labFormula.Text = Languages.GetFromStringTable(sStringTablePath,sResID + "labFormula");
			this.Text = Languages.GetFromStringTable(sStringTablePath,sResID + "Text");
			this.miFile.Text = Languages.GetFromStringTable(sStringTablePath,sResID + "miFile");
			this.miExit.Text = Languages.GetFromStringTable(sStringTablePath,sResID + "miExit");
		}


		private void miExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
