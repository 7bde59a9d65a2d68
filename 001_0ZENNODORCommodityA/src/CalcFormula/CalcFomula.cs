/*
 * Lists the formulas stored in a local SQL CE database (formula.sdf) in a filterable tree, lets
 * the user fill in each formula's variables, and evaluates the formula in degree or radian mode.
 * Selecting a node runs WhenSelectFormula, which throws away the previous variable controls, and
 * LoadDetails then reads the display text, the raw text with "#name" placeholders and one
 * DetailFormula control per variable row. Calculate validates those fields, puts each entered
 * value in place of its placeholder, evaluates the result through DBCE, and adds digit grouping
 * for display. The menu handlers add, edit and delete formulas and rename or delete categories
 * through SQL, then refill the tree. On close, a status XML file one folder above the executable
 * is checked and may receive the last result.
 */
namespace CalcFormula
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using Microsoft.WindowsCE.Forms;
	using CalcMeasures;
	
	/// <summary>
	/// Summary description for CalcFomula.
	/// </summary>
	public class CalcFomula : System.Windows.Forms.Form
	{
		//Object to register
		reg_test.zennodor_reg register;
		/// <summary>
		/// Parent of the executable's folder plus "\Languages\"; handed to the language picker
		/// dialog.
		/// </summary>
		private string          LocationLangDLL;
		/// <summary>
		/// Normalizes numeric text before parsing or substitution; it is applied to the raw formula
		/// text and to every field value.
		/// </summary>
		private stringCorrection strCorrectObject;
		private CustomTreeViewFilter.CustomTreeViewFilter  CTVF;
		/// <summary>
		/// Connection string for formula.sdf in the executable's own folder; every tree refill in
		/// this form uses it.
		/// </summary>
		private string        stConnection;
		private System.Windows.Forms.Panel pnlFormula;
		private System.Windows.Forms.Label labFormula;
		/// <summary>
		/// Default prompts; ChangeLanguage replaces all four from the string table when the form
		/// loads.
		/// </summary>
		private string mBoxText1 = "Are you sure you want to delete formula: ";
		/// <summary>
		/// Inserted between the node text and the "?" in both delete confirmations; empty unless
		/// the string table supplies text.
		/// </summary>
		private string mBoxText1_1 = "";
		private string mBoxQuestion = "Question";
		private string mBoxText2 = "Are you sure you want to delete: ";

		// our keyboard
		public KBD kbd;
		// symbols keyboard
		public KBD_SYMBOLS kbdsymbols;
		private System.Windows.Forms.Panel pnlkbd;
		/// <summary>
		/// Rewrites the formula text before evaluation when degree mode is on; it is built with the
		/// same connection string.
		/// </summary>
		private formulaDegreeCorrection formDegCorObject;

		// var array
		private DetailFormula[] arrDetails;
		private Calc.DBCal  DBCE;
		/// <summary>
		/// Query the tree is filled from: topic, name, formula text, a constant column and the
		/// formula id.
		/// </summary>
		private string stFill = "SELECT ctopic, cname, cformula_text, 2, id FROM formula";
		/// <summary>
		/// True only while the edit dialog is being constructed and shown.
		/// </summary>
		private bool toBeEdited = false;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miFormula;
		private System.Windows.Forms.MenuItem miAdd;
		private System.Windows.Forms.MenuItem miDel;
		private System.Windows.Forms.MenuItem miEdit;

		private System.Windows.Forms.MenuItem niHelp;
		
		private System.Windows.Forms.MenuItem miCategory;
		private System.Windows.Forms.MenuItem miRename;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.Panel pnlRename;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.TextBox txtRename;
		private System.Windows.Forms.Button btnRenCancel;

		private InputPanel inputPanel1;
		private System.Windows.Forms.Label labFormulaRen;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MenuItem miSeparator;
		private System.Windows.Forms.MenuItem miHelp;
		private BelsaDex.ImageButton btnCalculate;
		private System.Windows.Forms.Label labResult;
		private BelsaDex.ImageButton butClear;
		private System.Windows.Forms.MenuItem miLanguages;

		/// <summary>
		/// True means degree mode, which is the default; either angle button flips it, and only in
		/// degree mode does the text pass through formDegCorObject.
		/// </summary>
		private bool degree = true;
		/// <summary>
		/// Raw formula text with "#name" placeholders, set by LoadDetails through an out parameter;
		/// the label shows a cleaned copy instead.
		/// </summary>
		private string strRealFormulaText = string.Empty;

		/// <summary>
		/// Marks a variable field that failed validation.
		/// </summary>
		private System.Drawing.Color BackColorActive =
			System.Drawing.Color.Cyan;
		/// <summary>
		/// Applied when a variable field loses focus.
		/// </summary>
		private System.Drawing.Color BackColorInactive =
			System.Drawing.Color.Black;
		/// <summary>
		/// Applied while a variable field has focus.
		/// </summary>
		private System.Drawing.Color BackColorFocused =
			System.Drawing.Color.Gold;
		private System.Windows.Forms.TextBox tbFormula;
		private System.Windows.Forms.TextBox tbResult;
		private System.Windows.Forms.PictureBox pbRad;
		private OpenNETCF.Windows.Forms.ButtonEx butDeg;
		private OpenNETCF.Windows.Forms.ButtonEx butRad;
		private System.Windows.Forms.MenuItem miBackup;
		/// <summary>
		/// Set in Load so that focus on txtRename during construction does not raise the soft input
		/// panel.
		/// </summary>
		private bool bLoadFinished = false;

		public CalcFomula()
		{
			string exeDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
    		LocationLangDLL = System.IO.Path.GetDirectoryName(exeDir)+ "\\Languages\\";
			stConnection = @"Data Source=" + exeDir + @"\formula.sdf";
			InitializeComponent();
			// The tree filter must exist before Init, which fills its tree and hooks its selection
			// event.
			CTVF = new CustomTreeViewFilter.CustomTreeViewFilter(Enums.FilterType.String, Enums.ActiveForm.Formula);//Creation of the new customtable control

			this.Controls.Add(CTVF);
			strCorrectObject = new stringCorrection();
			// Needs stConnection, so it is created after the connection string is built.
			formDegCorObject = new formulaDegreeCorrection(stConnection);
			this.Init();
			// Overrides the designer height of 20 for both display boxes.
			this.tbFormula.Height = 16;
			this.tbResult.Height = 16;
			this.tbFormula.Text = this.labFormula.Text;
			this.tbResult.Text = this.labResult.Text;
			// lab > txt
			this.tbFormula.Text = this.labFormula.Text;
			this.tbResult.Text = this.labResult.Text;
			// Created here and used in Load, so it is ready before the form is shown.
			register = new reg_test.zennodor_reg("PelviVan","BN1","FA3");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only forwards to the base class; no resources of its own are released.
			base.Dispose( disposing );
		}

		

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalcFormula.CalcFomula));
			this.pnlFormula = new System.Windows.Forms.Panel();
			this.tbResult = new System.Windows.Forms.TextBox();
			this.tbFormula = new System.Windows.Forms.TextBox();
			this.labFormula = new System.Windows.Forms.Label();
			this.pnlRename = new System.Windows.Forms.Panel();
			this.labFormulaRen = new System.Windows.Forms.Label();
			this.btnRenCancel = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.txtRename = new System.Windows.Forms.TextBox();
			this.labResult = new System.Windows.Forms.Label();
			this.pnlkbd = new System.Windows.Forms.Panel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.miLanguages = new System.Windows.Forms.MenuItem();
			this.miBackup = new System.Windows.Forms.MenuItem();
			this.miFormula = new System.Windows.Forms.MenuItem();
			this.miAdd = new System.Windows.Forms.MenuItem();
			this.miDel = new System.Windows.Forms.MenuItem();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miCategory = new System.Windows.Forms.MenuItem();
			this.miRename = new System.Windows.Forms.MenuItem();
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.niHelp = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.miSeparator = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.butClear = new BelsaDex.ImageButton();
			this.btnCalculate = new BelsaDex.ImageButton();
			this.pbRad = new System.Windows.Forms.PictureBox();
			this.butDeg = new OpenNETCF.Windows.Forms.ButtonEx();
			this.butRad = new OpenNETCF.Windows.Forms.ButtonEx();
			// 
			// pnlFormula
			// 
			this.pnlFormula.BackColor = System.Drawing.Color.Gray;
			this.pnlFormula.Controls.Add(this.tbResult);
			this.pnlFormula.Controls.Add(this.tbFormula);
			this.pnlFormula.Controls.Add(this.labFormula);
			this.pnlFormula.Controls.Add(this.pnlRename);
			this.pnlFormula.Controls.Add(this.labResult);
			this.pnlFormula.Location = new System.Drawing.Point(0, 119);
			this.pnlFormula.Size = new System.Drawing.Size(240, 206);
			// 
			// tbResult
			// 
			this.tbResult.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tbResult.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.tbResult.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbResult.Location = new System.Drawing.Point(5, 17);
			this.tbResult.Multiline = true;
			this.tbResult.ReadOnly = true;
			this.tbResult.Size = new System.Drawing.Size(229, 20);
			this.tbResult.Text = "textBox2";
			// 
			// tbFormula
			// 
			this.tbFormula.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tbFormula.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.tbFormula.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbFormula.Location = new System.Drawing.Point(5, 0);
			this.tbFormula.Multiline = true;
			this.tbFormula.ReadOnly = true;
			this.tbFormula.Size = new System.Drawing.Size(229, 20);
			this.tbFormula.Text = "textBox1";
			// 
			// labFormula
			// 
			this.labFormula.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labFormula.Location = new System.Drawing.Point(4, 2);
			this.labFormula.Size = new System.Drawing.Size(240, 12);
			// 
			// pnlRename
			// 
			this.pnlRename.BackColor = System.Drawing.Color.Gray;
			this.pnlRename.Controls.Add(this.labFormulaRen);
			this.pnlRename.Controls.Add(this.btnRenCancel);
			this.pnlRename.Controls.Add(this.btnRename);
			this.pnlRename.Controls.Add(this.txtRename);
			this.pnlRename.Location = new System.Drawing.Point(-2, 90);
			this.pnlRename.Size = new System.Drawing.Size(240, 50);
			this.pnlRename.Visible = false;
			// 
			// labFormulaRen
			// 
			this.labFormulaRen.Location = new System.Drawing.Point(6, 6);
			this.labFormulaRen.Size = new System.Drawing.Size(66, 32);
			// 
			// btnRenCancel
			// 
			this.btnRenCancel.Location = new System.Drawing.Point(190, 4);
			this.btnRenCancel.Size = new System.Drawing.Size(42, 22);
			this.btnRenCancel.Text = "Cancel";
			this.btnRenCancel.Click += new System.EventHandler(this.btnRenCancel_Click);
			// 
			// btnRename
			// 
			this.btnRename.Location = new System.Drawing.Point(160, 4);
			this.btnRename.Size = new System.Drawing.Size(28, 22);
			this.btnRename.Text = "OK";
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// txtRename
			// 
			this.txtRename.Location = new System.Drawing.Point(78, 4);
			this.txtRename.Size = new System.Drawing.Size(80, 22);
			this.txtRename.Text = "";
			this.txtRename.GotFocus += new System.EventHandler(this.txtRename_GotFocus);
			// 
			// labResult
			// 
			this.labResult.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labResult.ForeColor = System.Drawing.Color.Black;
			this.labResult.Location = new System.Drawing.Point(4, 18);
			this.labResult.Size = new System.Drawing.Size(140, 12);
			// 
			// pnlkbd
			// 
			this.pnlkbd.BackColor = System.Drawing.Color.Gray;
			this.pnlkbd.Location = new System.Drawing.Point(148, 0);
			this.pnlkbd.Size = new System.Drawing.Size(90, 96);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miFile);
			this.mainMenu1.MenuItems.Add(this.miFormula);
			this.mainMenu1.MenuItems.Add(this.niHelp);
			// 
			// miFile
			// 
			this.miFile.MenuItems.Add(this.miExit);
			this.miFile.MenuItems.Add(this.miLanguages);
			this.miFile.MenuItems.Add(this.miBackup);
			this.miFile.Text = "File";
			this.miFile.Click += new System.EventHandler(this.miFile_Click);
			// 
			// miExit
			// 
			this.miExit.Text = "Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// miLanguages
			// 
			this.miLanguages.Text = "Languages";
			this.miLanguages.Click += new System.EventHandler(this.miLanguages_Click);
			// 
			// miBackup
			// 
			this.miBackup.Text = " Backup Database";
			this.miBackup.Click += new System.EventHandler(this.miBackup_Click);
			// 
			// miFormula
			// 
			this.miFormula.MenuItems.Add(this.miAdd);
			this.miFormula.MenuItems.Add(this.miDel);
			this.miFormula.MenuItems.Add(this.miEdit);
			this.miFormula.MenuItems.Add(this.miCategory);
			this.miFormula.Text = "Formula";
			this.miFormula.Popup += new System.EventHandler(this.miFormula_Popup);
			// 
			// miAdd
			// 
			this.miAdd.Text = "Add";
			this.miAdd.Click += new System.EventHandler(this.miAdd_Click);
			// 
			// miDel
			// 
			this.miDel.Text = "Delete";
			this.miDel.Click += new System.EventHandler(this.miDel_Click);
			// 
			// miEdit
			// 
			this.miEdit.Text = "Edit";
			this.miEdit.Click += new System.EventHandler(this.miEdit_Click);
			// 
			// miCategory
			// 
			this.miCategory.MenuItems.Add(this.miRename);
			this.miCategory.MenuItems.Add(this.miDelete);
			this.miCategory.Text = "Category";
			// 
			// miRename
			// 
			this.miRename.Text = "Rename";
			this.miRename.Click += new System.EventHandler(this.miRename_Click);
			// 
			// miDelete
			// 
			this.miDelete.Text = "Delete";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// niHelp
			// 
			this.niHelp.MenuItems.Add(this.miAbout);
			this.niHelp.MenuItems.Add(this.miSeparator);
			this.niHelp.MenuItems.Add(this.miHelp);
			this.niHelp.Text = "Help";
			// 
			// miAbout
			// 
			this.miAbout.Text = "About";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// miSeparator
			// 
			this.miSeparator.Text = "-";
			// 
			// miHelp
			// 
			this.miHelp.Text = "Help";
			this.miHelp.Click += new System.EventHandler(this.miHelp_Click);
			// 
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// butClear
			// 
			this.butClear.Action = -1;
			this.butClear.AssemblyName = "ButRes.dll";
			this.butClear.Image = ((System.Drawing.Image)(resources.GetObject("butClear.Image")));
			this.butClear.ImagePath = "del.gif";
			this.butClear.Location = new System.Drawing.Point(210, 69);
			this.butClear.NamespaceName = "ButRes";
			this.butClear.Size = new System.Drawing.Size(25, 15);
			this.butClear.Type = -1;
			this.butClear.CustomClick += new BelsaDex.ImageButtonEventHandler(this.butClear_Click);
			// 
			// btnCalculate
			// 
			this.btnCalculate.Action = -1;
			this.btnCalculate.AssemblyName = "ButRes.dll";
			this.btnCalculate.Image = ((System.Drawing.Image)(resources.GetObject("btnCalculate.Image")));
			this.btnCalculate.ImagePath = "ans.gif";
			this.btnCalculate.Location = new System.Drawing.Point(156, 85);
			this.btnCalculate.NamespaceName = "ButRes";
			this.btnCalculate.Size = new System.Drawing.Size(82, 15);
			this.btnCalculate.Type = -1;
			this.btnCalculate.CustomClick += new BelsaDex.ImageButtonEventHandler(this.btnCalculate_Click);
			// 
			// pbRad
			// 
			this.pbRad.Image = ((System.Drawing.Image)(resources.GetObject("pbRad.Image")));
			this.pbRad.Location = new System.Drawing.Point(196, 102);
			this.pbRad.Size = new System.Drawing.Size(36, 16);
			// 
			// butDeg
			// 
			this.butDeg.ActiveBackColor = System.Drawing.SystemColors.ControlText;
			this.butDeg.ActiveForeColor = System.Drawing.Color.Gray;
			this.butDeg.BackColor = System.Drawing.Color.Gray;
			this.butDeg.BorderColor = System.Drawing.Color.Gray;
			this.butDeg.DisabledBackColor = System.Drawing.Color.Gray;
			this.butDeg.ForeColor = System.Drawing.SystemColors.ControlText;
			this.butDeg.Image = ((System.Drawing.Image)(resources.GetObject("butDeg.Image")));
			this.butDeg.Location = new System.Drawing.Point(154, 103);
			this.butDeg.Size = new System.Drawing.Size(38, 14);
			this.butDeg.Click += new System.EventHandler(this.butDeg_Click);
			// 
			// butRad
			// 
			this.butRad.ActiveBackColor = System.Drawing.SystemColors.ControlText;
			this.butRad.ActiveForeColor = System.Drawing.Color.Gray;
			this.butRad.BackColor = System.Drawing.Color.Gray;
			this.butRad.BorderColor = System.Drawing.Color.Gray;
			this.butRad.DisabledBackColor = System.Drawing.Color.Gray;
			this.butRad.ForeColor = System.Drawing.SystemColors.ControlText;
			this.butRad.Image = ((System.Drawing.Image)(resources.GetObject("butRad.Image")));
			this.butRad.Location = new System.Drawing.Point(198, 102);
			this.butRad.Size = new System.Drawing.Size(36, 16);
			this.butRad.Click += new System.EventHandler(this.butRad_Click);
			// 
			// CalcFomula
			// 
			this.BackColor = System.Drawing.Color.Gray;
			this.ClientSize = new System.Drawing.Size(234, 336);
			this.Controls.Add(this.butRad);
			this.Controls.Add(this.butDeg);
			this.Controls.Add(this.btnCalculate);
			this.Controls.Add(this.butClear);
			this.Controls.Add(this.pnlkbd);
			this.Controls.Add(this.pnlFormula);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "zennoDor Formula";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CalcFomula_Closing);
			this.Load += new System.EventHandler(this.CalcFomula_Load);

		}
		#endregion


		#region Event Handlers
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			// Runs this form as the application's main window.
			Application.Run(new CalcFomula());
		}

		/// <summary>
		/// Turns off the soft input panel, marks loading as done, localizes the UI and runs the
		/// registration check; the first exception is shown and the remaining steps are skipped.
		/// </summary>
		private void CalcFomula_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(this.inputPanel1.Enabled)
					this.inputPanel1.Enabled = false;

				this.bLoadFinished = true;
				// Init places the keyboard at (148,0) with size 90x96, which covers the clear
				// button at (210,69); raising the button keeps it clickable.
				this.butClear.BringToFront();
				this.ChangeLanguage();
				//register test
				register.progResgister();

			}
			catch(Exception e1)
			{
				MessageBox.Show(e1.Message);
			}

		}
		#endregion 

		private void Init()
		{
			try
			{
				string exeDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().
					Location);
				// Builds the same connection string as the constructor, kept in a local that hides
				// the field.
				String stConnection = @"Data Source=" + exeDir + @"\formula.sdf";
				this.DBCE = new Calc.DBCal(stConnection);


				// bind cutomtreeview
				this.CTVF.CTV.Fill(@""+this.stConnection, @""+this.stFill, Enums.NodeType.Regular);// FilElement
				this.CTVF.CTV.ActiveForm = Enums.ActiveForm.Formula;
				// Every selection change reloads the formula panel through WhenSelectFormula.
				this.CTVF.CTV.AfterSelect += new TreeViewEventHandler(this.CTV_AfterSelect);

				// An id of 0 means no formula is selected; the Formula menu and WhenSelectFormula
				// both test for it.
				this.CTVF.CTV.iID = 0;

				// init
				this.kbd = new KBD();
				// The keyboard control takes the designer placeholder panel's bounds, and the
				// placeholder is then removed from the form.
				this.kbd.Location = this.pnlkbd.Location;
				this.kbd.Size = this.pnlkbd.Size;
				this.Controls.Remove(this.pnlkbd);
				this.Controls.Add(this.kbd);

				// The symbol keyboard starts hidden; bringing it to the front makes it draw over
				// sibling controls once ShowHideKbdsymbol shows it.
				this.kbdsymbols = new KBD_SYMBOLS(0,120,240,200);
				this.kbdsymbols.Visible = false;
				this.Controls.Add(this.kbdsymbols);
				this.kbdsymbols.BringToFront();
			}
			catch(Exception e1)
			{
				MessageBox.Show(e1.Message);
			}
		}


		/// <summary>
		/// Selection handler wired in Init.
		/// </summary>
		private void CTV_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.WhenSelectFormula();
		}


		/// <summary>
		/// Besides highlighting, this makes the focused variable box the target of the on-screen
		/// keyboard, so keys go to whichever field was focused last.
		/// </summary>
		private void arrDetails_GotFocus(object sender, System.EventArgs e)
		{
			((Control)sender).BackColor = this.BackColorFocused;
			this.kbd.txtBoxRef = (TextBox)sender;
		}


		private void arrDetails_LostFocus(object sender, System.EventArgs e)
		{
			((Control)sender).BackColor = this.BackColorInactive;
		}


		/// <summary>
		/// Shows or hides the symbol keyboard and, when showing it, brings it above the other
		/// controls.
		/// </summary>
		public void ShowHideKbdsymbol(bool bVisible)
		{
			this.kbdsymbols.Visible = bVisible;
			if(bVisible)
				this.kbdsymbols.BringToFront();
		}


		#region WhenSelectingFormula
		/// <summary>
		/// Ids 0 and -1 leave the current panel as it is; any other id replaces the old variable
		/// controls with those of the newly selected formula.
		/// </summary>
		private void WhenSelectFormula()
		{
			if(this.CTVF.CTV.iID != 0 && this.CTVF.CTV.iID != -1)
			{
				if(this.arrDetails != null)
				{
					for(int i = 0; i < this.arrDetails.Length; i++)
					{
						// Removed from the panel before disposal so the panel no longer holds a
						// disposed control.
						this.pnlFormula.Controls.Remove(this.arrDetails[i]);
						this.arrDetails[i].Dispose();
					}

					this.arrDetails = null;
				}
				this.LoadDetails(this.CTVF.CTV.iID);
			}
			else if(this.CTVF.CTV.iID != 0)
			{
			}
		}


		/// <summary>
		/// Fills the labels, the text boxes and arrDetails for one formula id; arrDetails must
		/// already be null or cleared, because it is only reassigned when variable rows exist.
		/// </summary>
		private void LoadDetails(int iFormula_id)
		{
			string Text_for_show = string.Empty;
			this.DBCE.GetFormulaString(iFormula_id, out Text_for_show, out this.strRealFormulaText);
			// The display text loses every "#", so "#a*#b" is shown as "a*b"; strRealFormulaText
			// keeps the markers for substitution.
			this.labFormula.Text = Text_for_show.Replace("#", string.Empty);
			this.labResult.Text = string.Empty;

			//lab > textbox
			this.tbFormula.Text = this.labFormula.Text;
			this.tbResult.Text = this.labResult.Text;

			// The row count of formula_values for this id sets the array size before
			// InitFormulaDetails fills it; with 0 rows arrDetails stays null.
			int iCount = this.DBCE.GetCountFromTable("formula_values", "id = " + iFormula_id.ToString());
			if(iCount > 0)
			{
				this.arrDetails = new DetailFormula[iCount];
				this.DBCE.InitFormulaDetails(this.arrDetails, iFormula_id);
				for(int i = 0; i < this.arrDetails.Length; i++)
				{
					// Focus events handle highlighting and route the keyboard to this field.
					this.arrDetails[i].txtBox.GotFocus += new EventHandler(arrDetails_GotFocus);
					this.arrDetails[i].txtBox.LostFocus += new EventHandler(arrDetails_LostFocus);

					this.arrDetails[i].BackColor = this.pnlFormula.BackColor;
					this.pnlFormula.Controls.Add(this.arrDetails[i]);
				}
			}
		}
		#endregion


		#region Calculate
		/// <summary>
		/// Evaluates the selected formula and writes the grouped result to the label and the text
		/// box; any failure clears the result and shows the exception message.
		/// </summary>
		private void btnCalculate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Validation runs only when variables exist, so a formula without variables goes
				// straight to evaluation.
				if(this.arrDetails != null && this.arrDetails.Length != 0 && !this.ValidateFields(this.arrDetails))
					return;

				string formulaText = this.strCorrectObject.strCorrect(this.strRealFormulaText);
				if(degree)
				{
					// In degree mode the corrected text is evaluated, commas become dots so that
					// parsing with Globals.NFI succeeds, and the value is rounded to 5 decimals
					// (for example 0.49999999 becomes 0.5).
					string ret = (this.Calculate(this.formDegCorObject.correction(formulaText, this.arrDetails))).Replace(",",".");
				
					this.labResult.Text = this.AddDigitalGrouping(System.Math.Round(double.Parse(ret, Globals.NFI), 5).ToString(Globals.NFI));
					this.tbResult.Text = this.labResult.Text;
				}
				else
				{
					// Radian mode groups the evaluator's string directly, without parsing or
					// rounding.
					this.labResult.Text = this.AddDigitalGrouping(this.Calculate(formulaText));
					this.tbResult.Text = this.labResult.Text;
				}
			}
			catch(Exception e1)
			{
				this.labResult.Text = string.Empty;
				this.tbResult.Text = this.labResult.Text;
				MessageBox.Show(e1.Message);
			}
		}

		/// <summary>
		/// Inserts an apostrophe every three digits of the integer part, working from the right.
		/// For "-1234567.89": the sign is set aside, ".89" is split off, i starts at 6, and inserts
		/// at i=4 and i=1 give "-1'234'567.89". Input without a "." is grouped from its last
		/// character, and an empty string throws inside the try and comes back unchanged.
		/// </summary>
		private string AddDigitalGrouping(string val1)
		{
			try
			{
				string part1 = val1;
				
				int pos = 0;
				string part2 = "";
				int i = 0;
				int pos2 = 1;
				string negSign = "";

				if(part1[0].ToString() == "-")
				{
					negSign = "-";
					part1 = part1.Substring(1);
				}

				pos = part1.IndexOf(".");
				i = part1.Length - 1;
				if(pos != -1)
				{
					part2 = part1.Substring(pos);
					part1 = part1.Substring(0, pos);
					i = pos - 1;

				}

				// pos2 counts digits seen to the right of i; when it reaches 3, a separator goes
				// before position i and the count restarts.
				for(; i > 0; i--)
				{
					if(pos2 != 3)
						pos2 ++;
					else
					{
						part1 = part1.Substring(0, i) + "'" + part1.Substring(i);
						pos2 = 1;
					}

				}

				return negSign + part1 + part2;
			}
			catch
			{
				return val1;
			}
		}


		

		/// <summary>
		/// Replaces each "#name" with that variable's normalized value, in array order, then
		/// evaluates the text through DBCE; the parameter hides the field, so the degree-corrected
		/// text can be passed in.
		/// </summary>
		private string Calculate(string strRealFormulaText)
		{
			// Null when the formula has no variables; the text is then evaluated unchanged.
			if(this.arrDetails != null)
			{
				for(int i = 0; i < this.arrDetails.Length; i++)
				{
					string value = this.strCorrectObject.strCorrect(this.arrDetails[i].sTxtValue);
					strRealFormulaText = strRealFormulaText.Replace("#"+this.arrDetails[i].sName, value);
				}
			}
			return this.DBCE.Calculate(strRealFormulaText);
		}


		/// <summary>
		/// Returns true only if every field is non-empty and is either exactly "pi()" or parses as
		/// a number; the first failing field is marked with BackColorActive and ends the check. A
		/// null or empty array returns false.
		/// </summary>
		private bool ValidateFields(DetailFormula[] arrDetails)
		{
			bool bRet = false;
			double number = 0.0;
			string s = string.Empty;
			if(arrDetails != null)
			{
				for(int i = 0; i < arrDetails.Length; i++)
				{	
					//to handle negative numbers. eg '-10' instead of '–10'
					//The subtraction character found is a hyphen '–' instead of the correct one '-'.
					s = this.strCorrectObject.strCorrect(arrDetails[i].sTxtValue);
					bRet = false;
					// The empty and "pi()" checks use the raw text, while the parse uses the
					// normalized text.
					if(arrDetails[i].sTxtValue == string.Empty)
					{
						arrDetails[i].SetTxtFieldBackColor(this.BackColorActive);
						return bRet;
					}
					if(arrDetails[i].sTxtValue == "pi()")
					{
						bRet = true;
						continue;
					}

					try
					{
						number = double.Parse(s, Globals.NFI);
						bRet = true;
					}
					catch(Exception e)
					{
						MessageBox.Show(e.Message);
						arrDetails[i].SetTxtFieldBackColor(this.BackColorActive);
						return bRet;
					}
				}

				return bRet;
			}
			else
				return bRet;
		}
		#endregion


		#region Delete Formula
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			this.DeleteFormula(this.CTVF.CTV.iID);
		}


		/// <summary>
		/// Deletes the formula row and its variable rows, both keyed by the same id, then refills
		/// the tree and resets the selection to 0.
		/// </summary>
		private void DeleteFormula(int iid)
		{
			int iFormula_id = this.CTVF.CTV.iID;
			this.DBCE.ExecuteSQLCEQuery("DELETE FROM formula WHERE id = " + iid.ToString());
			this.DBCE.ExecuteSQLCEQuery("DELETE FROM formula_values WHERE id = " + iid.ToString());
			this.CTVF.CTV.Fill(@""+this.stConnection, @""+this.stFill, Enums.NodeType.Regular);// FilElement
			this.CTVF.CTV.RefreshList();
			this.CTVF.CTV.iID = 0;
		}
		#endregion


		#region Formula, Add
		/// <summary>
		/// Opens the add dialog modally and disposes it, then refills the tree so the new formula
		/// appears; the soft input panel is switched off if the dialog left it on.
		/// </summary>
		private void miAdd_Click(object sender, System.EventArgs e)
		{
			Form frmAddNewFormula = new Add_New_Formula();
			frmAddNewFormula.ShowDialog();
			frmAddNewFormula.Dispose();

			this.CTVF.CTV.Fill(@""+this.stConnection, @""+this.stFill, Enums.NodeType.Regular);// FilElement
			if(this.inputPanel1.Enabled)
				this.inputPanel1.Enabled = false;
		}
		#endregion


		#region Formula, Delete
		/// <summary>
		/// Default answer is No (Button2). SelectedNode is read directly; the popup only enables
		/// this item when a formula id is selected.
		/// </summary>
		private void miDel_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(this.mBoxText1 + this.CTVF.CTV.SelectedNode.Text + this.mBoxText1_1+  "?",this.mBoxQuestion, MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.DeleteFormula(this.CTVF.CTV.iID);
				// The deleted formula's variable controls and text would otherwise stay on screen.
				this.ClearBigPanel();
			}
		}


		/// <summary>
		/// Empties both labels and boxes and detaches the variable controls so the next selection
		/// starts from a blank panel.
		/// </summary>
		private void ClearBigPanel()
		{
			this.labFormula.Text = string.Empty;
			this.labResult.Text = string.Empty;
			// lab > txt
			this.tbFormula.Text = this.labFormula.Text;
			this.tbResult.Text = this.labResult.Text;
			if(this.arrDetails != null)
			{
				for(int i = 0; i < this.arrDetails.Length; i++)
					this.pnlFormula.Controls.Remove(this.arrDetails[i]);

				this.arrDetails = null;
			}
		}
		#endregion


		#region Edit Formula
		/// <summary>
		/// The edit dialog receives the selected id together with the edit flag; afterwards the
		/// tree is refilled and the selection reset, since the old node no longer exists.
		/// </summary>
		private void miEdit_Click(object sender, System.EventArgs e)
		{
			this.toBeEdited = true;
			Form frmEditFormula = new Add_New_Formula(this.CTVF.CTV.iID, this.toBeEdited);
			frmEditFormula.ShowDialog();
			frmEditFormula.Dispose();
			this.toBeEdited = false;


			this.CTVF.CTV.Fill(@""+this.stConnection, @""+this.stFill, Enums.NodeType.Regular);// FilElement
			this.CTVF.CTV.iID = 0;

			if(this.inputPanel1.Enabled)
				this.inputPanel1.Enabled = false;
		}
		#endregion


		//Formula menu
		private void miFormula_Popup(object sender, System.EventArgs e)
		{
			// A formula selection enables Delete and Edit; with id 0, a selected node is treated
			// as a category, so only the Category submenu is offered.
			if(this.CTVF.CTV.iID != 0)
			{
				this.miDel.Enabled = true;
				this.miEdit.Enabled = true;
				this.miCategory.Enabled = false;
			}
			else
			{
				this.miDel.Enabled = false;
				this.miEdit.Enabled = false;
				this.miCategory.Enabled = this.CTVF.CTV.SelectedNode != null;
			}
		}


		#region Category Delete, Rename
		/// <summary>
		/// Deletes a whole category after confirmation. Variable rows go first because their ids
		/// are found through the formula rows that the second statement removes.
		/// </summary>
		private void miDelete_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(this.mBoxText2 + this.CTVF.CTV.SelectedNode.Text + this.mBoxText1_1 + "?",this.mBoxQuestion,MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// Single quotes in the topic are doubled for the SQL literal, so A's becomes
				// 'A''s'.
				this.DBCE.ExecuteSQLCEQuery("DELETE FROM formula_values WHERE id in (SELECT id FROM formula WHERE ctopic = '" + this.CTVF.CTV.SelectedNode.Text.Replace("'", "''") + "')");
				this.DBCE.ExecuteSQLCEQuery("DELETE FROM formula WHERE ctopic = '" + this.CTVF.CTV.SelectedNode.Text.Replace("'", "''") + "'");
				this.CTVF.CTV.Fill(@""+this.stConnection, @""+this.stFill, Enums.NodeType.Regular);// FilElement
				this.CTVF.CTV.iID = 0;
			}
		}
		

		#region  Rename
		/// <summary>
		/// Shows the rename panel, labelled with the current node text when a node is selected.
		/// </summary>
		private void miRename_Click(object sender, System.EventArgs e)
		{
			if(this.CTVF.CTV.SelectedNode != null)
				this.labFormulaRen.Text = this.CTVF.CTV.SelectedNode.Text;
			this.pnlRename.Visible = true;
		}
		

		private void btnRenCancel_Click(object sender, System.EventArgs e)
		{
			if(this.inputPanel1.Enabled)
				this.inputPanel1.Enabled = false;
			this.pnlRename.Visible = false;
		}


		private void btnRename_Click(object sender, System.EventArgs e)
		{
			// Accepts names of 1 to 49 characters; an empty or 50-character entry only turns the
			// box red and keeps the panel open.
			if(this.txtRename.Text == string.Empty || this.txtRename.Text.Length >= 50)
				this.txtRename.BackColor = System.Drawing.Color.Red;
			else
			{
				this.txtRename.BackColor = System.Drawing.Color.White;
				// Every formula carrying the old topic is moved to the new one, so the category is
				// renamed as a group.
				this.DBCE.ExecuteSQLCEQuery("UPDATE formula SET ctopic='" + this.txtRename.Text.Replace("'", "''") + "' WHERE ctopic='" + this.CTVF.CTV.SelectedNode.Text.Replace("'", "''") + "'");
				this.CTVF.CTV.Fill(@""+this.stConnection, @""+this.stFill, Enums.NodeType.Regular);// FilElement
				this.CTVF.CTV.iID = 0;
				if(this.inputPanel1.Enabled)
					this.inputPanel1.Enabled = false;
				this.pnlRename.Visible = false;
			}
		}

		#endregion //Rename
		#endregion //Category


		/// <summary>
		/// Opens the soft input panel for typing the new name, but only once Load has finished.
		/// </summary>
		private void txtRename_GotFocus(object sender, System.EventArgs e)
		{
			if(this.bLoadFinished)
				this.inputPanel1.Enabled = true;
		}


		/// <summary>
		/// Coordinates are within pnlFormula: the rename panel moves up to y=42 while the input
		/// panel is on and back to y=124 when it is off.
		/// </summary>
		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if(this.inputPanel1.Enabled)
				this.pnlRename.Location = new System.Drawing.Point(0, 42);
			else
				this.pnlRename.Location = new System.Drawing.Point(0, 124);

		}

		//File
		private void miFile_Click(object sender, System.EventArgs e)
		{
		
		}



		

				
		#region CheckXML
		/// <summary>
		/// Reads the first column of the first row of table "XML" in status.xml, one folder above
		/// the executable; if it reads "FromCalculator", the current result is written back with
		/// commas turned into dots. A missing or malformed file only shows the exception message.
		/// </summary>
		private void CheckXML()
		{
			string baseDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.
				GetExecutingAssembly().Location);
			baseDir = System.IO.Path.GetDirectoryName(baseDir);
			string filename = baseDir + "\\status.xml";
			try
			{
				DataSet dataSet = new DataSet();
				String datasetName = "XML";
				dataSet.ReadXml(filename);
				DataRow netNewRow2 = dataSet.Tables[datasetName].Rows[0];
				object[] Rowarray2 = netNewRow2.ItemArray;
				string str;
				str = Rowarray2[0].ToString();

				if(str == "FromCalculator")
				{
					SetXMLFile("FromFormulas", this.labResult.Text.Replace(",", "."));
				}

								

			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Builds a new one-row dataset whose table "XML" has string columns Status and Result,
		/// then overwrites status.xml. This is the same shape CheckXML reads, with Status as the
		/// first column.
		/// </summary>
		private void SetXMLFile(string Status, string Result)
		{
			
			string baseDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.
				GetExecutingAssembly().Location);
			baseDir = System.IO.Path.GetDirectoryName(baseDir);
			string filename = baseDir + "\\status.xml";

			DataSet dataSetProvider = new DataSet();
			String datasetName = "XML";
			object[] valuesArray = new object[2];

			dataSetProvider.Tables.Add(datasetName);
			dataSetProvider.Tables[datasetName].Columns.Add("Status",System.Type.GetType("System.String"));
			dataSetProvider.Tables[datasetName].Columns.Add("Result",System.Type.GetType("System.String"));
			DataRow netNewRow = dataSetProvider.Tables[datasetName].NewRow();

			valuesArray[0] = Status;
			valuesArray[1] = Result;

			netNewRow.ItemArray = valuesArray;
			dataSetProvider.Tables[datasetName].Rows.Add(netNewRow);
			dataSetProvider.WriteXml(filename);
		}
		#endregion

		
		
		#region CalculatorDegreeCorected
		/// <summary>
		/// Runs on every close, including File &gt; Exit, and cannot cancel the close.
		/// </summary>
		private void CalcFomula_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.CheckXML();
		}


		/// <summary>
		/// Empties every variable box; with no formula loaded, arrDetails is null and the exception
		/// is swallowed, so nothing happens.
		/// </summary>
		private void butClear_Click(object sender, System.EventArgs e)
		{
			try
			{	
				for(int i= 0;i < this.arrDetails.Length; i++)
				{
					this.arrDetails[i].txtBox.Text = "";
				}
			}
			catch
			{
			}
		}

		#endregion
		
		
		#region Help
		/// <summary>
		/// Opens the localized how-to page: the first three characters of the language name are
		/// dropped, so a name "abcGerman" gives Help_German\FMGerman_How_to.htm. An empty name
		/// means English, and a missing page falls back to the English page after a notice.
		/// </summary>
		private void miHelp_Click(object sender, System.EventArgs e)
		{
			string exeDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.
				GetExecutingAssembly().Location);
			string baseDir = System.IO.Path.GetDirectoryName(exeDir);

			Languages lang = new Languages(baseDir + "\\Languages\\");
			string languageStr = lang.GetLanguageName();	
			if(languageStr != string.Empty)
			{
				languageStr = lang.GetLanguageName();	
				languageStr = languageStr.Substring(3);	
			}
			else
				languageStr = "English";

			string helpName = "" + exeDir + "\\Help_" + languageStr + "\\FM" + languageStr + "_How_to.htm";

			System.IO.FileInfo helpfi = new System.IO.FileInfo(helpName);
			if(helpfi.Exists)
				OpenNETCF.Diagnostics.Process.Start(helpName);
			else
			{
				MessageBox.Show("There is no " + languageStr + " help installed.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				System.IO.FileInfo fi = new System.IO.FileInfo(exeDir + "\\Help_English\\FMEnglish_How_to.htm");
				if(fi.Exists) OpenNETCF.Diagnostics.Process.Start(exeDir + "\\Help_English\\FMEnglish_How_to.htm");
			}
		}
		#endregion
		
		
		#region About zennoDorCalc
		/// <summary>
		/// Same language lookup and fallback as miHelp_Click, but for the about page.
		/// </summary>
		private void miAbout_Click(object sender, System.EventArgs e)
		{
			string exeDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.
				GetExecutingAssembly().Location);
			string baseDir = System.IO.Path.GetDirectoryName(exeDir);

			Languages lang = new Languages(baseDir + "\\Languages\\");
			string languageStr = lang.GetLanguageName();	
			if(languageStr != string.Empty)
			{
				languageStr = lang.GetLanguageName();	
				languageStr = languageStr.Substring(3);	
			}
			else
				languageStr = "English";

			string helpName = "" + exeDir + "\\Help_" + languageStr + "\\FM" + languageStr + "_About_PelviVan.htm";

			System.IO.FileInfo helpfi = new System.IO.FileInfo(helpName);
			if(helpfi.Exists)
				OpenNETCF.Diagnostics.Process.Start(helpName);
			else
			{
				MessageBox.Show("There is no " + languageStr + " help installed.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				System.IO.FileInfo fi = new System.IO.FileInfo(exeDir + "\\Help_English\\FMEnglish_About_PelviVan.htm");
				if(fi.Exists) OpenNETCF.Diagnostics.Process.Start(exeDir + "\\Help_English\\FMEnglish_About_PelviVan.htm");
			}
		}
		#endregion
		
		
		#region Exit
		private void miExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
		
		
		#region Change Language
		/// <summary>
		/// Each control's text is looked up under "F-1-" plus its field name, for example
		/// "F-1-miExit". The dialog prompts are replaced too, and DBCE is told to relocalize, so
		/// Init must already have created DBCE.
		/// </summary>
		private void ChangeLanguage()
		{
			string exeDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.
				GetExecutingAssembly().Location);
			string baseDir = System.IO.Path.GetDirectoryName(exeDir);
			string keyPrefix = "F-1-";

			Languages lang = new Languages(baseDir + "\\Languages\\");
			btnRenCancel.Text = lang.GetFromStringTable(keyPrefix + "btnRenCancel");
			btnRename.Text = lang.GetFromStringTable(keyPrefix + "btnRename");
			btnCalculate.Text = lang.GetFromStringTable(keyPrefix + "btnCalculate");
			miFile.Text = lang.GetFromStringTable(keyPrefix + "miFile");
			miExit.Text = lang.GetFromStringTable(keyPrefix + "miExit");
			miFormula.Text = lang.GetFromStringTable(keyPrefix + "miFormula");
			miAdd.Text = lang.GetFromStringTable(keyPrefix + "miAdd");
			miDel.Text = lang.GetFromStringTable(keyPrefix + "miDel");
			miEdit.Text = lang.GetFromStringTable(keyPrefix + "miEdit");
			miCategory.Text = lang.GetFromStringTable(keyPrefix + "miCategory");
			miRename.Text = lang.GetFromStringTable(keyPrefix + "miRename");
			miDelete.Text = lang.GetFromStringTable(keyPrefix + "miDelete");
			niHelp.Text = lang.GetFromStringTable(keyPrefix + "niHelp");
			miHelp.Text = lang.GetFromStringTable(keyPrefix + "miHelp");
			miAbout.Text = lang.GetFromStringTable(keyPrefix + "miAbout");
			miLanguages.Text = lang.GetFromStringTable(keyPrefix + "miLanguages");
			this.mBoxText1 = lang.GetFromStringTable(keyPrefix + "mBoxText1");
			this.mBoxText1_1 = lang.GetFromStringTable(keyPrefix + "mBoxText1_1");
			this.mBoxQuestion = lang.GetFromStringTable(keyPrefix + "mBoxQuestion");
			this.mBoxText2 = lang.GetFromStringTable(keyPrefix + "mBoxText2");

			this.DBCE.ChangeLanguage();

		}
		#endregion
		
		
		#region Change Languages
		/// <summary>
		/// Opens the language picker and relocalizes after it closes, whatever was chosen; any
		/// exception is reported as a system error.
		/// </summary>
		private void miLanguages_Click(object sender, System.EventArgs e)
		{
			try
			{	
				Form frmLang = new Lang(this.LocationLangDLL);	
				frmLang.ShowDialog();
				this.ChangeLanguage();
			}
            // If the file does not exists!
            catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,"System Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error,System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}
		}
		#endregion
		
		
		#region Change Skin
		/// <summary>
		/// Loads the resource named namespc + "." + path from assembly asm as a bitmap. If any
		/// argument is empty, or loading fails after a message, the passed image is returned
		/// unchanged.
		/// </summary>
		private Image SetImage(string asm, string namespc, string path, Image MyImage)
		{
			if((path!="" && asm!="") && namespc!="")
			{
				try
				{
					Bitmap picBmp = new Bitmap(System.Reflection.Assembly.LoadFrom(asm).GetManifestResourceStream(namespc + "." + path));
					MyImage = picBmp;
					return picBmp;
				}
				catch(Exception)
				{	
					MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin",
						"System Error",MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return MyImage;
				}
			}
			else
				return MyImage;

		}
		#endregion


		/// <summary>
		/// Both angle buttons act as one toggle: a click flips the mode whichever button is
		/// pressed. Leaving degree mode shows the "_checked" images, and returning shows the plain
		/// ones.
		/// </summary>
		private void butDeg_Click(object sender, System.EventArgs e)
		{
			if(this.degree)
			{
				this.butRad.Image = SetImage("ButRes.dll","ButRes","rad_checked.gif",this.butRad.Image);
				this.butDeg.Image = SetImage("ButRes.dll","ButRes","deg_checked.gif",this.butDeg.Image);
				this.degree = false;
			}
			else
			{
				this.butRad.Image = SetImage("ButRes.dll","ButRes","rad.gif",this.butRad.Image);
				this.butDeg.Image = SetImage("ButRes.dll","ButRes","deg.gif",this.butDeg.Image);
				this.degree = true;
			}
		}

		/// <summary>
		/// Same toggle as butDeg_Click.
		/// </summary>
		private void butRad_Click(object sender, System.EventArgs e)
		{
			if(this.degree)
			{
				this.butRad.Image = SetImage("ButRes.dll","ButRes","rad_checked.gif",this.butRad.Image);
				this.butDeg.Image = SetImage("ButRes.dll","ButRes","deg_checked.gif",this.butDeg.Image);
				this.degree = false;
			}
			else
			{
				this.butRad.Image = SetImage("ButRes.dll","ButRes","rad.gif",this.butRad.Image);
				this.butDeg.Image = SetImage("ButRes.dll","ButRes","deg.gif",this.butDeg.Image);
				this.degree = true;
			}
		}

		/// <summary>
		/// After the backup dialog closes, the tree is refilled and the selection reset in case the
		/// database changed.
		/// </summary>
		private void miBackup_Click(object sender, System.EventArgs e)
		{
			BackUpFrm frmBackUp = new BackUpFrm("PelviVan", "formula.sdf", "id", "formula");	
			frmBackUp.ShowDialog();
			frmBackUp.Dispose();
			this.CTVF.CTV.Fill(@""+this.stConnection, @""+this.stFill, Enums.NodeType.Regular);// FilElement
			this.CTVF.CTV.iID = 0;
		}		
	}
}
