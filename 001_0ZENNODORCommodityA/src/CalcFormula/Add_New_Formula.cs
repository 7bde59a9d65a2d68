/*
 * Shows a Windows CE form for entering a new calculator formula or editing a stored one, kept in a
 * SQL CE file beside the executable through the DBCal object built in Init. Single-letter
 * variables in the formula text are marked with '#' by MarkVariables. The marked text is
 * test-evaluated by CheckFormulaSyntax, stored in the formula table, and its variable letters are
 * written as rows for the same id. Every save goes through MenuItemSave, which first checks for a
 * duplicate description and then inserts (iid 0) or updates (iid set). The flags bLoadFinished,
 * bMustSave, checkedExistation and bSaved are shared by the text-change handlers, the save path
 * and the Closing handler to decide whether to prompt before closing. Captions and message texts
 * are replaced from a language string table when the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Diagnostics;
using Microsoft.WindowsCE.Forms;
using Calc;


namespace CalcFormula
{
	/// <summary>
	/// Form for adding a new formula or editing an existing one.
	/// </summary>
	public class Add_New_Formula : System.Windows.Forms.Form
	{
		#region WIN Control Declarations
		private stringCorrection strCorrectObject;
		private System.Windows.Forms.ComboBox cbCategory;
		private System.Windows.Forms.TextBox txtCategory;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label labCategory;
		private System.Windows.Forms.Label labDescription;
		private System.Windows.Forms.Label labFormula;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miClose;
		private System.Windows.Forms.Label labHelp;
		private OpenNETCF.Windows.Forms.ButtonEx btnex;
		private System.Windows.Forms.TextBox txtFormula;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miFormula;
		private System.Windows.Forms.MenuItem miParamDesc;
		private System.Windows.Forms.MenuItem miCheckSyntax;
		private System.Windows.Forms.MenuItem miSave;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miEdit;
		private System.Windows.Forms.MenuItem miCut;
		private System.Windows.Forms.MenuItem miCopy;
		private System.Windows.Forms.MenuItem miPaste;
		private System.Windows.Forms.ListBox lbFunctions;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private Calc.DBCal DBCE;
		//------------------------
		private System.Collections.ArrayList myArr = new System.Collections.ArrayList();
		/// <summary>
		/// Default message texts; ChangeLanguage overwrites every one of these fields on Load, so
		/// the literals only matter before Load has run.
		/// </summary>
		private string mBoxCorrect = "Correct";
		private string mBoxInCorrect = "Incorrect";
		private string mBoxMessage ="Message";
		private string mBoxText1 = "Category can't be empty";
		private string mBoxText2 = "Description can't be empty";
		private string mBoxText3 = "Fomula can't be empty";
		private string mBoxText4 = "Incorect fomula syntax";
		private string mBoxText5 = "Successful Saved!";
		private string mBoxText6 = "Not Successful Saved!";
		private string mBoxText7 = "Variables  are more than 5 !";
		private string mBoxText8 = "Not saved";
		private string mBoxText9 = "Save Changes?";
		private string mBoxQuestion = "Question";
		
		private string mBoxText10 = "Fomula can't be empty";
		private string mBoxText11 = "Variables  are more than 5 !";
		private string mBoxText12 = "Incorect fomula syntax";
		private string mBoxText13 = "Successful Updated!";
		private string mBoxText14 = "Not Successful Updated!";
		private string mBoxText15_1 = "Such formula description: ";
		private string mBoxText15_2 = ", already exits.";
		//------------------------

		private System.Windows.Forms.MenuItem mHelp;
		private Color BackColorActive = Color.Cyan;
		private Color BackColorInactive = Color.White;
		private Color BackColorFocused = Color.Gold;

		/// <summary>
		/// Enables the Param. desc. menu item; Init sets it from iid, and MenuItemSave forces it
		/// true after any save attempt.
		/// </summary>
		private bool bShowEditVariables = false;
		/// <summary>
		/// Database id of the formula being edited; 0 means a new formula, which makes MenuItemSave
		/// call Save instead of UpdateFormulaEntry.
		/// </summary>
		public int iid = 0;
		/// <summary>
		/// Set by the text-change handlers once loading is done; tells the Closing handler that
		/// edits may be unsaved.
		/// </summary>
		private bool bMustSave = false;
		/// <summary>
		/// Set only after a successful insert or update; the Closing handler clears it before
		/// saving and reads it afterwards to decide whether the form may close.
		/// </summary>
		private bool bSaved = false;
		/// <summary>
		/// Stays false until Load finishes, so text filled in by the constructors is not counted as
		/// a user edit.
		/// </summary>
		private bool bLoadFinished = false;
		/// <summary>
		/// True once the duplicate-description check has run for the current text; edits clear it,
		/// and while it is true the Closing handler skips its save prompt.
		/// </summary>
		private bool checkedExistation = false;
		/// <summary>
		/// When true, MenuItemSave skips the duplicate-description check.
		/// </summary>
		private bool toBeEdited = false;
		private System.Windows.Forms.RadioButton rbNotExCateg;
		private System.Windows.Forms.RadioButton rbExCateg;
		private System.Windows.Forms.Label labNewCat;
		private System.Windows.Forms.Button butSave;
		#endregion


		/// <summary>
		/// Add mode: iid stays 0 and both category radio buttons are shown, so the user first picks
		/// an existing or a new category.
		/// </summary>
		public Add_New_Formula()
		{

			InitializeComponent();
			this.rbExCateg.Visible = true;
			this.rbNotExCateg.Visible = true;
			Init();
		}

		/// <summary>
		/// Edit mode: iid must be set before Init, which derives bShowEditVariables from it, and
		/// GetDataForRormulaEdit must come after Init because DBCE is created there.
		/// </summary>
		public Add_New_Formula(int iid)
		{
			this.iid = iid;
			InitializeComponent();
			butSave.Visible = false;
			Init();
			GetDataForRormulaEdit(iid);
		}

		/// <summary>
		/// Edit mode with a fixed category: the category controls are hidden and disabled, the
		/// remaining controls move up 30 pixels, and the function list grows by 30 to fill the gap.
		/// The loaded category stays in txtCategory, which UpdateFormula writes back.
		/// </summary>
		public Add_New_Formula(int iid, bool toBeEdited)
		{
			this.toBeEdited = toBeEdited;
			this.iid = iid;
			InitializeComponent();
			butSave.Visible = true;
			Init();
			this.cbCategory.Visible = true;
			GetDataForRormulaEdit(iid);
			this.cbCategory.Enabled = false;
			this.txtCategory.Enabled = false;
			this.labNewCat.Visible = false;
			this.cbCategory.Visible = false;
			this.labCategory.Visible = false;
			this.labDescription.Location = new Point(labDescription.Location.X,
				labDescription.Location.Y - 30);
			this.txtDescription.Location = new Point(txtDescription.Location.X,
				txtDescription.Location.Y - 30);
			this.labFormula.Location = new Point(labFormula.Location.X,
				labFormula.Location.Y - 30);
			this.txtFormula.Location = new Point(txtFormula.Location.X,
				txtFormula.Location.Y - 30);
			this.btnex.Location = new Point(btnex.Location.X,
				btnex.Location.Y - 30);
			this.lbFunctions.Location = new Point(lbFunctions.Location.X,
				lbFunctions.Location.Y - 30);
			this.lbFunctions.Height += 30;

		}

		/// <summary>
		/// Checks is character alone in string or connected to function
		/// </summary>
		private bool IsAlone(string str, int index)
		{
			// A character counts as a variable only if it is neither a digit nor an operator and
			// each neighbour is an operator or the string edge. In "a+b", index 0 is 'a' followed
			// by '+', so true; in "ab+1", 'a' is followed by 'b', so false. '#' is neither, so a
			// letter already preceded by '#' is no longer alone.
			string ops = "^()*/+-.,";
			string numbers = "1234567890";

			if(numbers.IndexOf(str[index]) >= 0 || ops.IndexOf(str[index]) >= 0)
				return false;
			else if(index > 0 && index < str.Length-1 && ops.IndexOf(str[index+1]) >= 0 && ops.IndexOf(str[index-1]) >= 0)
				return true;
			else if(index == 0 && (str.Length == 1 || ops.IndexOf(str[index+1]) >= 0))
				return true;
			else if(index == str.Length-1 && ops.IndexOf(str[index-1]) >= 0)
				return true;
			return false;

		}

		private string MarkVariables(string sFormulaText)
		{
			// Inserting '#' shifts the current letter to pos+1, and on the next step its left
			// neighbour is '#', so it is not marked twice. Trace "a+b": pos 0 gives "#a+b", pos 3
			// gives "#a+#b". Already marked text comes back unchanged, so the repeated calls in
			// the save paths are harmless.
			for (int pos = 0; pos < sFormulaText.Length; pos++)
				if (IsAlone(sFormulaText,pos))
					sFormulaText=sFormulaText.Insert(pos,"#");
			return sFormulaText;
		}


		//--------------------------------------------------

		private void Init()
		{
			// The database file formula.sdf is opened from the executable's own folder.
			string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().
				Location);

			DBCE = new DBCal("Data Source=" + strPath + "\\formula.sdf");
			
			// The UNION adds an empty ctopic row next to the distinct categories; an empty combo
			// text later makes CheckTextFields refuse the save.
			DBCE.FillTopicsComboBox(cbCategory, "SELECT '' AS ctopic FROM formula UNION SELECT DISTINCT " + 
				"ctopic FROM formula", "ctopic", "ctopic");
			
			// Relies on iid having already been assigned by the calling constructor.
			bShowEditVariables = iid != 0;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Add_New_Formula));
			this.cbCategory = new System.Windows.Forms.ComboBox();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.labCategory = new System.Windows.Forms.Label();
			this.labDescription = new System.Windows.Forms.Label();
			this.labFormula = new System.Windows.Forms.Label();
			this.txtFormula = new System.Windows.Forms.TextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miClose = new System.Windows.Forms.MenuItem();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miCut = new System.Windows.Forms.MenuItem();
			this.miCopy = new System.Windows.Forms.MenuItem();
			this.miPaste = new System.Windows.Forms.MenuItem();
			this.miFormula = new System.Windows.Forms.MenuItem();
			this.miParamDesc = new System.Windows.Forms.MenuItem();
			this.miCheckSyntax = new System.Windows.Forms.MenuItem();
			this.miSave = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.mHelp = new System.Windows.Forms.MenuItem();
			this.labHelp = new System.Windows.Forms.Label();
			this.btnex = new OpenNETCF.Windows.Forms.ButtonEx();
			this.lbFunctions = new System.Windows.Forms.ListBox();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.rbNotExCateg = new System.Windows.Forms.RadioButton();
			this.rbExCateg = new System.Windows.Forms.RadioButton();
			this.labNewCat = new System.Windows.Forms.Label();
			this.butSave = new System.Windows.Forms.Button();
			// 
			// cbCategory
			// 
			this.cbCategory.Location = new System.Drawing.Point(4, 20);
			this.cbCategory.Size = new System.Drawing.Size(122, 21);
			this.cbCategory.Visible = false;
			// 
			// txtCategory
			// 
			this.txtCategory.Location = new System.Drawing.Point(4, 16);
			this.txtCategory.MaxLength = 50;
			this.txtCategory.Size = new System.Drawing.Size(106, 20);
			this.txtCategory.Text = "";
			this.txtCategory.Visible = false;
			this.txtCategory.LostFocus += new System.EventHandler(this.txt_LostFocus);
			this.txtCategory.GotFocus += new System.EventHandler(this.txt_GotFocus);
			this.txtCategory.TextChanged += new System.EventHandler(this.txtCategory_TextChanged);
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(4, 58);
			this.txtDescription.MaxLength = 50;
			this.txtDescription.Size = new System.Drawing.Size(228, 20);
			this.txtDescription.Text = "";
			this.txtDescription.LostFocus += new System.EventHandler(this.txt_LostFocus);
			this.txtDescription.GotFocus += new System.EventHandler(this.txt_GotFocus);
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
			// 
			// labCategory
			// 
			this.labCategory.Location = new System.Drawing.Point(6, 2);
			this.labCategory.Size = new System.Drawing.Size(128, 18);
			this.labCategory.Text = "Select a category";
			// 
			// labDescription
			// 
			this.labDescription.Location = new System.Drawing.Point(2, 42);
			this.labDescription.Size = new System.Drawing.Size(226, 14);
			this.labDescription.Text = "Description";
			// 
			// labFormula
			// 
			this.labFormula.Location = new System.Drawing.Point(2, 80);
			this.labFormula.Size = new System.Drawing.Size(226, 18);
			this.labFormula.Text = "Formula ";
			// 
			// txtFormula
			// 
			this.txtFormula.Location = new System.Drawing.Point(4, 96);
			this.txtFormula.MaxLength = 100;
			this.txtFormula.Size = new System.Drawing.Size(196, 20);
			this.txtFormula.Text = "";
			this.txtFormula.LostFocus += new System.EventHandler(this.txt_LostFocus);
			this.txtFormula.GotFocus += new System.EventHandler(this.txt_GotFocus);
			this.txtFormula.TextChanged += new System.EventHandler(this.txtFormula_TextChanged);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miFile);
			this.mainMenu1.MenuItems.Add(this.miEdit);
			this.mainMenu1.MenuItems.Add(this.miFormula);
			this.mainMenu1.MenuItems.Add(this.miHelp);
			// 
			// miFile
			// 
			this.miFile.MenuItems.Add(this.miClose);
			this.miFile.Text = "File";
			// 
			// miClose
			// 
			this.miClose.Text = "Close";
			this.miClose.Click += new System.EventHandler(this.miClose_Click);
			// 
			// miEdit
			// 
			this.miEdit.MenuItems.Add(this.miCut);
			this.miEdit.MenuItems.Add(this.miCopy);
			this.miEdit.MenuItems.Add(this.miPaste);
			this.miEdit.Text = "Edit";
			this.miEdit.Popup += new System.EventHandler(this.miEdit_Popup);
			// 
			// miCut
			// 
			this.miCut.Text = "Cut";
			this.miCut.Click += new System.EventHandler(this.miCut_Click);
			// 
			// miCopy
			// 
			this.miCopy.Text = "Copy";
			this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// miPaste
			// 
			this.miPaste.Text = "Paste";
			this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
			// 
			// miFormula
			// 
			this.miFormula.MenuItems.Add(this.miParamDesc);
			this.miFormula.MenuItems.Add(this.miCheckSyntax);
			this.miFormula.MenuItems.Add(this.miSave);
			this.miFormula.Text = "Formula";
			this.miFormula.Popup += new System.EventHandler(this.miFormula_Popup);
			// 
			// miParamDesc
			// 
			this.miParamDesc.Text = "Param. desc.";
			this.miParamDesc.Click += new System.EventHandler(this.miParamDesc_Click);
			// 
			// miCheckSyntax
			// 
			this.miCheckSyntax.Text = "Check syntax";
			this.miCheckSyntax.Click += new System.EventHandler(this.miCheckSyntax_Click);
			// 
			// miSave
			// 
			this.miSave.Text = "Save";
			this.miSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// miHelp
			// 
			this.miHelp.MenuItems.Add(this.mHelp);
			this.miHelp.Text = "Help";
			// 
			// mHelp
			// 
			this.mHelp.Text = "Help";
			this.mHelp.Click += new System.EventHandler(this.mHelp_Click);
			// 
			// labHelp
			// 
			this.labHelp.Location = new System.Drawing.Point(2, 250);
			this.labHelp.Size = new System.Drawing.Size(224, 16);
			this.labHelp.Text = "For more info about syntax press Help!";
			// 
			// btnex
			// 
			this.btnex.ActiveBackColor = System.Drawing.SystemColors.ControlLight;
			this.btnex.BackColor = System.Drawing.Color.DarkGray;
			this.btnex.Image = ((System.Drawing.Image)(resources.GetObject("btnex.Image")));
			this.btnex.Location = new System.Drawing.Point(208, 96);
			this.btnex.Size = new System.Drawing.Size(24, 22);
			this.btnex.Click += new System.EventHandler(this.btnex_Click);
			// 
			// lbFunctions
			// 
			this.lbFunctions.Location = new System.Drawing.Point(4, 122);
			this.lbFunctions.Size = new System.Drawing.Size(226, 106);
			// 
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// rbNotExCateg
			// 
			this.rbNotExCateg.Location = new System.Drawing.Point(4, 20);
			this.rbNotExCateg.Size = new System.Drawing.Size(226, 22);
			this.rbNotExCateg.Text = "Add new Category";
			this.rbNotExCateg.Visible = false;
			this.rbNotExCateg.CheckedChanged += new System.EventHandler(this.rbNotExCateg_CheckedChanged);
			// 
			// rbExCateg
			// 
			this.rbExCateg.Location = new System.Drawing.Point(4, 0);
			this.rbExCateg.Size = new System.Drawing.Size(222, 20);
			this.rbExCateg.Text = "Add to existing category";
			this.rbExCateg.Visible = false;
			this.rbExCateg.CheckedChanged += new System.EventHandler(this.rbExCateg_CheckedChanged);
			// 
			// labNewCat
			// 
			this.labNewCat.Location = new System.Drawing.Point(4, 0);
			this.labNewCat.Size = new System.Drawing.Size(126, 14);
			this.labNewCat.Text = "New Category:";
			this.labNewCat.Visible = false;
			// 
			// butSave
			// 
			this.butSave.Location = new System.Drawing.Point(158, 4);
			this.butSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.butSave.Size = new System.Drawing.Size(74, 20);
			this.butSave.Text = "Save";
			this.butSave.Visible = false;
			this.butSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// Add_New_Formula
			// 
			this.ClientSize = new System.Drawing.Size(234, 272);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.labNewCat);
			this.Controls.Add(this.rbExCateg);
			this.Controls.Add(this.rbNotExCateg);
			this.Controls.Add(this.lbFunctions);
			this.Controls.Add(this.btnex);
			this.Controls.Add(this.labHelp);
			this.Controls.Add(this.txtFormula);
			this.Controls.Add(this.labFormula);
			this.Controls.Add(this.labDescription);
			this.Controls.Add(this.labCategory);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtCategory);
			this.Controls.Add(this.cbCategory);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "Add New Formula";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Add_New_Formula_Closing);
			this.Load += new System.EventHandler(this.Add_New_Formula_Load);

		}
		#endregion

		#region Cilboard
		/// <summary>
		/// Numbered as the standard Win32 clipboard formats, from CF_TEXT = 1 to CF_UNICODETEXT =
		/// 13, with 3 left out.
		/// </summary>
		private enum ClipboardFormats : int
		{
			Text = 1,
			Bitmap = 2,
			SymbolicLink = 4,
			Dif = 5,
			Tiff = 6,
			OemText =7,
			Dib = 8,
			Palette = 9,
			PenData =10,
			Riff =11,
			WaveAudio = 12,
			UnicodeText = 13,


		}
		#endregion

		#region WINcontrol functions

		private void miClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Shared by the category, description and formula boxes: highlights the focused box and
		/// raises the soft keyboard.
		/// </summary>
		private void txt_GotFocus(object sender, System.EventArgs e)
		{
			((TextBox)sender).BackColor = this.BackColorFocused;
			inputPanel1.Enabled = true;
		}

		private void txt_LostFocus(object sender, System.EventArgs e)
		{
			((TextBox)sender).BackColor = this.BackColorInactive;
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			// changes lbFunctions height
			try
			{
				// Shrinks the function list while the soft keyboard is up and restores it
				// afterwards; an ObjectDisposedException from the list is swallowed.
				if (inputPanel1.Enabled) 
				{
					lbFunctions.Height =70; 
				}
				else
				{
					lbFunctions.Height = 125; 
				}
			}
			catch(ObjectDisposedException) {}
		}

		private void btnex_Click(object sender, System.EventArgs e)
		{
			DBCE.tbFunctionPopulate(this.txtFormula, lbFunctions);
		}

		private bool CheckFormulaSyntax(string sFormulaText)
		{
			// Marking again leaves already marked text unchanged; '^' is replaced by ',' before
			// the text is evaluated.
			sFormulaText = MarkVariables(sFormulaText);
			sFormulaText = sFormulaText.Replace("^",",");
			//------
			int len = 0;
			// Holds the letter after each '#', with room for 100 variables; unused slots hold
			// '\0'.
			char[] values = new char[100];
			#region Find Variables
			for(int i = 0; i<sFormulaText.Length; i++)
				if (sFormulaText[i] == '#') 
				{
					// i+1 stays in range because MarkVariables only inserts '#' in front of an
					// existing character.
					values[len] = sFormulaText[i+1];
					len++;
				}
			#endregion
			string testFormula = sFormulaText;
			// Each marked variable becomes 2 and the result goes to DBCE.Calculate; a non-empty
			// result counts as valid syntax. Example: "#a*#b" is evaluated as "2*2".
			for (int i=0;i<values.Length;i++)
				sFormulaText = sFormulaText.Replace("#"+values[i].ToString(),"2");

			if (DBCE.Calculate(sFormulaText) != string.Empty) 
			{
				return true;
			}
			else
			{
				// If substituting 2 gives an empty result, every variable is retried as 1, so a
				// formula such as 1/(a-2) still passes if only the value 2 fails. The formula is
				// rejected only when both attempts return empty.
				for (int i=0;i<values.Length;i++)
					testFormula  = testFormula.Replace("#"+values[i].ToString(),"1");
				return DBCE.Calculate(testFormula) != string.Empty;
			}
		}

		private void miCheckSyntax_Click(object sender, System.EventArgs e)
		{
			if (CheckFormulaSyntax(txtFormula.Text))
				MessageBox.Show(mBoxCorrect , mBoxMessage);
			else
				MessageBox.Show(mBoxInCorrect, mBoxMessage);
		}


		private void miSave_Click(object sender, System.EventArgs e)
		{
			// Clearing the flag makes every explicit save repeat the duplicate-description check.
			checkedExistation = false;
			MenuItemSave();
		}

		private bool CheckTextFields(out string sCATEGORY, 
			out string sDESC)
		{
			// Out parameters must be assigned before the early returns, hence the empty defaults.
			sCATEGORY = string.Empty;
			sDESC = string.Empty;
			// check if we provide a category

			if (txtCategory.Text == string.Empty)
			{
				// A typed new category wins over the combo; the combo text is used only when
				// txtCategory is empty, and an empty combo text blocks the save.
				if(cbCategory.Text == "")
				{
					MessageBox.Show(mBoxText1, mBoxMessage);
					return false;
				}
				sCATEGORY = cbCategory.Text;
			}
			else sCATEGORY = txtCategory.Text;
			if (txtDescription.Text == string.Empty)
			{
				MessageBox.Show(mBoxText2, mBoxMessage);
				return false;
			}
			else {
				sDESC = txtDescription.Text;
				return true;
			}
		}

		//----------------------------------

		private void Save()
		{
			string sCATEGORY = string.Empty;
			string sDESC = string.Empty;
			string sFORMULA = string.Empty;
			strCorrectObject = new stringCorrection();

			if (!CheckTextFields(out sCATEGORY, out sDESC))
				return;
			// The formula is stored in its '#'-marked form; an empty box stays empty and is caught
			// by the check below.
			sFORMULA = MarkVariables(txtFormula.Text);

			// check if we provide a formula

			if (sFORMULA == string.Empty)
			{
				MessageBox.Show(mBoxText3, mBoxMessage);
				return;
			}
				// if syntax isn't correct

			else if (!CheckFormulaSyntax(sFORMULA))
			{
				MessageBox.Show(mBoxText4, mBoxMessage);
				return;	
			}

			if (SaveFormula(
				sCATEGORY,
				sDESC,
				sFORMULA))
				
				MessageBox.Show(mBoxText5, mBoxMessage);
			else
				MessageBox.Show(mBoxText6, mBoxMessage);
			
		}

		private bool SaveFormula(string sCATEGORY, string sDESC, string sFORMULA)
		{
			// The new id stays local to this method, so the form's iid remains 0 after an insert,
			// and a later save goes through Save again.
			int iid = DBCE.GetNextInt("id", "formula");

			// Single quotes are doubled for SQL; the same marked text is written to both
			// cformula_text and cformula_text_real.
			string strSql = "INSERT INTO formula ( ctopic, " +		
				"cname, cformula_text, cformula_text_real, id) " +
				"VALUES ( '" + sCATEGORY.Replace("'", "''") + "'," +
				"'" + sDESC.Replace("'", "''") + "'," +
				"'" + sFORMULA.Replace("'", "''") + "','" + sFORMULA.Replace("'", "''") + "', " + 
				iid.ToString() + " ) ";
			bool update = false;
			// Variable rows are written before the formula row; if that fails, no formula row is
			// inserted.
			if(!SaveFormulaValues(iid, sFORMULA, update))
			{
				MessageBox.Show(mBoxText7, mBoxMessage);
				return false;
			}

			if (!DBCE.ExecuteSQLCEQuery(strSql))
			{
				MessageBox.Show(mBoxText8, mBoxMessage);
				return false;
			}
			// Read by the Closing handler to decide whether the form may close.
			bSaved = true;
			return true;

		}

		/// <summary>
		/// Saves the variables from the string in the
		/// database to the appropriate table.
		/// </summary>
		private bool SaveFormulaValues(int iid, string sFORMULA, bool update)
		{
			// Each '#' yields the letter after it as one entry, in order and with repeats; for
			// example, "#a*#a+#b" gives a, a, b.
			sFORMULA = MarkVariables(sFORMULA);
			int len = 0;
			Array values = Array.CreateInstance(typeof(string), 100);
			
			#region Find Variables
			for(int i = 0; i<sFORMULA.Length; i++)
				if (sFORMULA[i].ToString() == "#") 
				{
					values.SetValue(sFORMULA[i+1].ToString(),len);
					len++;
				}

			#endregion
			// A formula without variables needs no rows and counts as success; otherwise
			// DBCal.SaveFormulaValuesToDB must return 0.
			if (len == 0)
				return true;
			return DBCE.SaveFormulaValuesToDB(iid, values, update) == 0;
		}

		/// <summary>
		/// Checks if any modifications are done and 
		/// ask for saving changes.
		/// </summary>
		private void Add_New_Formula_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The soft keyboard is hidden whatever happens next.
			inputPanel1.Enabled = false;
			// Prompts only when there were edits after Load and no save or duplicate check has run
			// since. After a duplicate warning, checkedExistation stays true, so the next close
			// goes through without asking.
			if (this.bMustSave && !this.checkedExistation)
			{
				if(MessageBox.Show(mBoxText9, 
					mBoxQuestion, MessageBoxButtons.YesNo,
					MessageBoxIcon.None,MessageBoxDefaultButton.
					Button1) == DialogResult.Yes )
				{
					// Cleared so that only a save made during this prompt counts; if it fails or
					// is stopped by the duplicate check, the close is cancelled. The flags that
					// MenuItemSave sets keep the nested Close from prompting again.
					bSaved = false;
					MenuItemSave();
					if (bSaved) this.Close();
					else e.Cancel = true;
				}
				else { this.bMustSave = false; this.Close(); }
			}
		}

		/// <summary>
		/// Puts the editing formula data to input TextBoxs 
		/// </summary>
		private void GetDataForRormulaEdit(int iid)
		{
			string sCATEGORY = string.Empty;
			string sDESC = string.Empty;
			string sFORMULA = string.Empty;

			DBCE.GetDataForFormulaEdit(iid, out sCATEGORY, out sDESC, out sFORMULA);

			this.txtCategory.Text = sCATEGORY;
			this.txtDescription.Text = sDESC;
			this.txtFormula.Text = sFORMULA;
			// Stored text carries '#' markers, which are stripped for display and added back by
			// MarkVariables on save. These assignments run before Load, so bLoadFinished is still
			// false and they do not mark the form dirty.
			txtFormula.Text = txtFormula.Text.Replace("#","");

		}

		private void UpdateFormulaEntry()
		{
			string sCATEGORY = string.Empty;
			string sDESC = string.Empty;
			string sFORMULA = string.Empty;
			if (!CheckTextFields(out sCATEGORY, out sDESC))
				return;
			// The unmarked text is kept so the box can be restored at the end.
			string sFORMULAtmp = this.txtFormula.Text;
			sFORMULA = MarkVariables(txtFormula.Text);
			if (sFORMULA == string.Empty)
			{
				MessageBox.Show(mBoxText10, mBoxMessage);
				return;
			}
			// The update flag is passed on to DBCal.SaveFormulaValuesToDB; a non-zero return there
			// shows the too-many-variables message.
			bool update = true;
			// save formula values
			if (!SaveFormulaValues(iid, sFORMULA, update))
			{
				MessageBox.Show(mBoxText11, mBoxMessage);
				return;
			}
				// if syntax isn't correct

			if (!CheckFormulaSyntax(sFORMULA))
			{
				MessageBox.Show(mBoxText12, mBoxMessage);
				return;	
			}
			// UpdateFormula reads txtFormula.Text directly, so the box briefly holds the marked
			// text and is restored below. Both assignments fire txtFormula_TextChanged, which sets
			// bMustSave and clears checkedExistation until MenuItemSave sets it again.
			txtFormula.Text = MarkVariables(txtFormula.Text);
			if (UpdateFormula(iid))
			{
					// Brings the formula_values rows in line with the variables now in the
					// formula.
					UpdateFormulaValues(iid, sFORMULA);
					bSaved = true;
					MessageBox.Show(mBoxText13, mBoxMessage);
			}
			else
				MessageBox.Show(mBoxText14, mBoxMessage);
			txtFormula.Text = sFORMULAtmp;
		}


		/// <summary>
		/// Updates edited Formula record to the DB
		/// </summary>
		private bool UpdateFormula(
			int iid)
		{
			// Values come straight from the text boxes with quotes doubled; the category is always
			// taken from txtCategory, never from the combo.
			string strSql = 
				"UPDATE formula SET " +						
				"ctopic='" + txtCategory.Text.Replace("'", "''") + "'," +
				"cname='" + txtDescription.Text.Replace("'", "''") + "'," +
				"cformula_text = '" + txtFormula.Text.Replace("'", "''") + "'," +
				"cformula_text_real='" + txtFormula.Text.Replace("'", "''") + "' " + 
				"WHERE id = " + iid.ToString();
			return DBCE.ExecuteSQLCEQuery(strSql);
		}


		private void miFormula_Popup(object sender, System.EventArgs e)
		{
			miParamDesc.Enabled = bShowEditVariables;
		}

		private void miCopy_Click(object sender, System.EventArgs e)
		{
			ClipboardCopy();
		}

		/// <summary>
		/// Searches only the form's direct child controls and returns the first focused one, or
		/// null; the three text boxes are all direct children.
		/// </summary>
		Control GetFocusedControl()
		{
			// Returns focused control of the form, or null
			// Checking all controls on the form.
			for (int i = 0; i < Controls.Count; i++)
			{
				if (Controls[i].Focused == true)
				{
					return Controls[i];
				}
			}
      
			return null;      
		}


		private void miEdit_Popup(object sender, System.EventArgs e)
		{
			string strBufer =  string.Empty;
			
			// A null focus makes the SelectedText read throw NullReferenceException, which
			// disables all three items. A focused control that is not a TextBox throws
			// InvalidCastException, which leaves the items as they were.
			try
			{
				strBufer  = ((TextBox)GetFocusedControl()).SelectedText;
			
				if  (strBufer !=  string.Empty)
				{				 
					miCopy.Enabled = true;
					miCut.Enabled = true;
				}
				else
				{
					miCopy.Enabled = false;
					miCut.Enabled = false;
				}
				// A clipboard failure reported as WinAPIException disables only Paste.
				if (OpenNETCF.Windows.Forms.Clipboard.GetClipboardText()  != string.Empty)
				{
					miPaste.Enabled = true;
				}
				else
				{
					miPaste.Enabled = false;
				}
			}
			catch(InvalidCastException) 
			{
			}
			catch(OpenNETCF.Win32.WinAPIException)
			{
				miPaste.Enabled = false;
			}
			catch(NullReferenceException)
			{
				miCopy.Enabled = false;
				miCut.Enabled = false;
				miPaste.Enabled = false;
			}
		}


		private void ClipboardCopy()
		{
			// Copy text
			string strBufer =  string.Empty;
			try
			{
				// Copies only a non-empty selection; focus on anything other than a TextBox is
				// ignored.
				strBufer  = ((TextBox)GetFocusedControl()).SelectedText;
				
				if  (strBufer !=  string.Empty)
				{
					OpenNETCF.Windows.Forms.Clipboard.SetClipboardText(strBufer);
				}
			}
			catch(InvalidCastException) {}
		}

		private void ClipboardCut()
		{
			// Cut text
			string strBufer =  string.Empty;
			try
			{
				strBufer  = ((TextBox)GetFocusedControl()).SelectedText;
				if  (strBufer !=  string.Empty)
				{
					// After copying, the same range is removed, located by SelectionStart and the
					// copied length.
					OpenNETCF.Windows.Forms.Clipboard.SetClipboardText(strBufer);
					((TextBox)GetFocusedControl()).Text = ((TextBox)GetFocusedControl()).Text.Remove(((TextBox)GetFocusedControl()).SelectionStart, strBufer.Length);
				}
			}
			catch(InvalidCastException) {}
		}

		private void miCut_Click(object sender, System.EventArgs e)
		{
			ClipboardCut();
		}

		private void miPaste_Click(object sender, System.EventArgs e)
		{
			ClipboardPaste();
		}

		/// <summary>
		/// Paste String from clipboard to input TextBox
		/// </summary>
		private void ClipboardPaste()
		{
			// Paste Text
			int selectionPoss = 0;
			int selectionLens = 0;
			try
			{
				// With no selection, the clipboard text is inserted at the caret; otherwise the
				// selection is removed first and the text is inserted where it began. Example:
				// "abcd" with "bc" selected (start 1, length 2) and clipboard "X" becomes "aXd".
				TextBox focusedText = (TextBox)GetFocusedControl();
				selectionPoss = focusedText.SelectionStart;
				selectionLens = focusedText.SelectionLength;
				if (selectionLens == 0)
					focusedText.Text = focusedText.Text.Insert(selectionPoss,OpenNETCF.Windows.Forms.Clipboard.GetClipboardText());
				else
				{
					focusedText.Text = focusedText.Text.Remove(selectionPoss,selectionLens);
					focusedText.Text = focusedText.Text.Insert(selectionPoss,OpenNETCF.Windows.Forms.Clipboard.GetClipboardText());
				}
			}
			catch(InvalidCastException) {}
			catch(OpenNETCF.Win32.WinAPIException) {}
		}

		private void UpdateFormulaValues(int iid, string sFORMULA)
		{
			// Expects text the caller has already marked with '#'.
			int len = 0;
			Array values = Array.CreateInstance(typeof(string), 100);

			for(int i = 0; i<sFORMULA.Length; i++)
				if (sFORMULA[i].ToString() == "#") 
				{
					values.SetValue(sFORMULA[i+1].ToString(),len);
					len++;
				}


			
			// With no variables left, every formula_values row for this id is removed.
			if (len == 0)
			{
				DBCE.ExecuteSQLCEQuery("DELETE FROM formula_values WHERE id="+iid.ToString());
			}
			else
			{
				// The current letters go to tmp_formula_val. Letters not yet stored for this id
				// are inserted with the letter itself as description, and stored letters no longer
				// in the formula are deleted. Letters kept from before keep their existing
				// descriptions.
				DBCE.SaveFormulaValuesToDB_tmp(values);
				DBCE.ExecuteSQLCEQuery("INSERT INTO formula_values(ccode,id,cdescription) SELECT DISTINCT cvalue,"
					+iid.ToString()+",cvalue as val2 FROM tmp_formula_val WHERE cvalue NOT IN (select distinct ccode from formula_values where id="
					+iid.ToString()+")");

				DBCE.ExecuteSQLCEQuery("DELETE FROM formula_values WHERE id = "+iid.ToString()+" AND ccode NOT IN (SELECT DISTINCT cvalue FROM tmp_formula_val)");

			}
		}

		private bool IsFindInArray(Array sarr, string symbol)
		{
			// BinarySearch needs a sorted array, so the caller's array is sorted in place first.
			Array.Sort(sarr);
			return Array.BinarySearch(sarr,symbol) >= 0;
		}

		private void miParamDesc_Click(object sender, System.EventArgs e)
		{
			// For a new formula, the id is taken as one less than what GetNextInt returns (8 gives
			// 7). Because this assigns the iid field, later saves from this form go through
			// UpdateFormulaEntry.
			if (iid == 0) iid = DBCE.GetNextInt("id", "formula") - 1;
			EditVarDesc editVar = new EditVarDesc(iid);
			editVar.ShowDialog();
			editVar.Dispose();
			if (inputPanel1.Enabled) inputPanel1.Enabled = false;

		}


		/// <summary>
		/// Initializes dialog
		/// </summary>
		private void Add_New_Formula_Load(object sender, System.EventArgs e)
		{
			if (inputPanel1.Enabled) inputPanel1.Enabled = false;
			
			DBCE.lbFunctionsPopulate(lbFunctions);
			// Set only now, so text loaded by the constructors is not seen as an edit.
			bLoadFinished = true;
			ChangeLanguage();
		}

		private void txtCategory_TextChanged(object sender, System.EventArgs e)
		{
			// Typing a category moves the combo back to its first entry.
			if(this.txtCategory.Text.Length > 0 && this.cbCategory.Items.Count > 0) this.cbCategory.SelectedIndex = 0;
			if (bLoadFinished) {bMustSave = true; checkedExistation = false;}
		}

		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
			// Unlike the other two handlers, this one clears checkedExistation even before Load
			// finishes.
			checkedExistation = false;
			if (bLoadFinished) bMustSave = true;
		}

		private void txtFormula_TextChanged(object sender, System.EventArgs e)
		{
			if (bLoadFinished) {bMustSave = true; checkedExistation = false;}
		}

		private void MenuItemSave()
		{
			string formD = this.txtDescription.Text;
			// The duplicate check runs only when toBeEdited is false and the flag is clear. If the
			// description already exists, the save stops with the flag set, so the Closing handler
			// will not prompt again.
			if(!this.toBeEdited && !this.checkedExistation)
			{
				if(DBCE.formulaExists(formD))
				{
					MessageBox.Show(mBoxText15_1 + formD + mBoxText15_2, mBoxMessage);
					this.checkedExistation = true;
					return;
				}
				this.checkedExistation = true;
			}
			if (iid == 0)
				Save();
			else
				UpdateFormulaEntry();
			// Set after any attempt, successful or not; this enables Param. desc. and marks the
			// duplicate check as done.
			bShowEditVariables = true;
			checkedExistation = true;

		}

		/// <summary>
		/// Show entry fields for adding to existing category
		/// </summary>
		private void rbExCateg_CheckedChanged(object sender, System.EventArgs e)
		{
			// Either radio choice is made once: both radio buttons are hidden at once, and here
			// the combo of existing categories stays visible with the Save button.
			if (rbExCateg.Checked)
			{
				cbCategory.Visible = true;
				txtCategory.Visible = false;
				butSave.Visible = true;
			}
			rbNotExCateg.Visible = false;
			rbExCateg.Visible = false;
		}

		/// <summary>
		/// Show entry fields for adding to new category
		/// </summary>
		private void rbNotExCateg_CheckedChanged(object sender, System.EventArgs e)
		{
			// Choosing a new category swaps the combo for the free-text category box.
			if(rbNotExCateg.Checked)
			{
				butSave.Visible = true;
				labNewCat.Visible = true;
				labCategory.Visible = false;
				cbCategory.Visible = false;
				txtCategory.Visible = true;
			}
			rbNotExCateg.Visible = false;
			rbExCateg.Visible = false;
		}

		private void mHelp_Click(object sender, System.EventArgs e)
		{
			string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);


			string path;
			// The language table is looked up in the parent of the executable's folder, while the
			// help files sit in the executable's own folder.
			string dir =  Path.GetDirectoryName(strPath);
			Languages LangObj = new Languages(dir+"\\Languages\\");
			string language;
			if (LangObj.GetLanguageName() != string.Empty)
			{
			    language = LangObj.GetLanguageName();
			    // The first three characters of the language name are dropped before it is used in
			    // the help path; when no language is set, English is used.
			    language = language.Substring(3);
			}
			else
			{
			    language = "English";
			}

			// For English this gives the executable folder plus
			// \Help_English\FMEnglish_How_to.htm.
			path = strPath + "\\Help_" + language + "\\FM" + language 	+ "_How_to.htm";

			FileInfo file = new FileInfo(path);

			if(file.Exists)
				Process.Start(path);
			else
			{
				// When the chosen language has no help file, the user is told, and the English
				// page opens if it exists.
				MessageBox.Show("There is no " + language + " help installed.", "Info",MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
				FileInfo fileEng = new FileInfo(strPath + "\\Help_English\\FMEnglish_How_to.htm");
				if (fileEng.Exists) Process.Start(strPath + "\\Help_English\\FMEnglish_How_to.htm");
			}
		}

		#endregion


        #region
        // procedures for language change

        private void ChangeLanguage()
        {
             

            string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// The string table lives in Languages under the parent of the executable's folder.
			strPath = Path.GetDirectoryName(strPath);
			string frmFormulaName;
			// Keys are this prefix plus the control or field name; butSave and mHelp reuse the
			// miSave and miHelp keys.
			frmFormulaName = "F-2-"; 
			
			Languages LangObj = new Languages(strPath + "\\Languages\\");

			this.Text = LangObj.GetFromStringTable(frmFormulaName + "Text");       
			labCategory.Text = LangObj.GetFromStringTable(frmFormulaName + "labCategory");
			labNewCat.Text = LangObj.GetFromStringTable(frmFormulaName + "labNewCat");
			rbNotExCateg.Text = LangObj.GetFromStringTable(frmFormulaName + "rbNotExCateg");
			rbExCateg.Text = LangObj.GetFromStringTable(frmFormulaName + "rbExCateg");
			labDescription.Text = LangObj.GetFromStringTable(frmFormulaName + "labDescription");
			miFile.Text = LangObj.GetFromStringTable(frmFormulaName +"miFile");
			miClose.Text = LangObj.GetFromStringTable(frmFormulaName + "miClose");
			miEdit.Text = LangObj.GetFromStringTable(frmFormulaName + "miEdit");
			miCut.Text =LangObj.GetFromStringTable(frmFormulaName + "miCut");
			miCopy.Text = LangObj.GetFromStringTable(frmFormulaName + "miCopy");
			miPaste.Text = LangObj.GetFromStringTable(frmFormulaName + "miPaste");
			miFormula.Text = LangObj.GetFromStringTable(frmFormulaName + "miFormula");
			miParamDesc.Text = LangObj.GetFromStringTable(frmFormulaName + "miParamDesc");
			miCheckSyntax.Text = LangObj.GetFromStringTable(frmFormulaName + "miCheckSyntax");
			miSave.Text = LangObj.GetFromStringTable(frmFormulaName + "miSave");
			butSave.Text = LangObj.GetFromStringTable(frmFormulaName + "miSave");
			miHelp.Text = LangObj.GetFromStringTable(frmFormulaName + "miHelp");
			labHelp.Text = LangObj.GetFromStringTable(frmFormulaName + "labHelp");

			mBoxCorrect = LangObj.GetFromStringTable(frmFormulaName + "mBoxCorrect");
			mBoxInCorrect = LangObj.GetFromStringTable(frmFormulaName + "mBoxInCorrect");
			mBoxMessage = LangObj.GetFromStringTable(frmFormulaName + "mBoxMessage");
			mBoxText1 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText1");
			mBoxText2 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText2");
			mBoxText3 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText3");
			mBoxText4 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText4");
			mBoxText5 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText5");
			mBoxText6 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText6");
			mBoxText7 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText7");
			mBoxText8 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText8");
			mBoxText9 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText9");
			mBoxQuestion = LangObj.GetFromStringTable(frmFormulaName + "mBoxQuestion");
			mBoxText10 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText10");
			mBoxText11 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText11");
			mBoxText12 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText12");
			mBoxText13 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText13");
			mBoxText14 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText14");
			mBoxText15_1 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText15_1");
			mBoxText15_2 = LangObj.GetFromStringTable(frmFormulaName + "mBoxText15_2");
			mHelp.Text = LangObj.GetFromStringTable(frmFormulaName + "miHelp");
        }
        #endregion

    }
    
    
}
