/*
 * Runs a single-window geometry calculator that swaps in one input panel per shape and shows its
 * results and solution formulas. Choosing a shape in the combo box or the File menu disposes the
 * previous panel, builds a new one and hands it the shared result labels, the hidden Calculate
 * button and the current accuracy settings. The Calculate image checks registration, lets the
 * active panel compute, then adds digit grouping to every result label. The integer whichObject,
 * set from the combo index, selects which panel field the calculate, clear and settings handlers
 * use. Language changes reload every visible string and rebuild the current panel.
 */
namespace SmartGeometry
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using BelsaDex;
	using circlePanel = EldeLix.CirclePanel;
	using ellipsePanel = EldeLix.EllipsePanel;

	public class Geometry : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static so other classes can see it without a form reference; this class only ever sets
		/// it to true.
		/// </summary>
		public static bool ClearIsClicked = false;
		public string ErrorMsgBox4;
		public string ErrorMsgBox5;

		/// <summary>
		/// Filled by LoadLang: maps each language's display name to the code taken from its
		/// Lang*.dll file name.
		/// </summary>
		Hashtable langNames = new Hashtable();
		private System.Windows.Forms.ComboBox combo;
		private trianglePanel triangleP;
		private rectanglePanel rectangleP;
		private parallelogramPanel parallelogramP;
		private trapeciumPanel trapeciumP;
		private circlePanel circleP;
		private ellipsePanel ellipseP;
		private RingPanel RingP;
		private RegularPyramidPanel pyramidP;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butClear;
		private System.Windows.Forms.Button butSetCansel;
		private System.Windows.Forms.NumericUpDown sbAccuracyGrad;
		private System.Windows.Forms.NumericUpDown sbAccuracySide;
		private System.Windows.Forms.Label labAccuracyGrad;
		private System.Windows.Forms.Label labAccuracySide;
		private System.Windows.Forms.Button butSetOK;
		private System.Windows.Forms.Panel panSettings;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miTriangle;
		private System.Windows.Forms.MenuItem miRect;
		private System.Windows.Forms.MenuItem miParallel;
		private System.Windows.Forms.MenuItem miTrapec;
		private System.Windows.Forms.MenuItem miCircle;
		private System.Windows.Forms.MenuItem miEllipse;
		private System.Windows.Forms.MenuItem miSettings;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miLanguages;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mHelp;
		private ImageButton panSol;
		private ImageButton imageCalc;
		private ImageButton imageClear;
		private ImageButton imageSqrt;
		private ImageButton Close_pan;
		private System.Windows.Forms.Label labPerim;
		private System.Windows.Forms.Label labSurf;
		private System.Windows.Forms.Label labVol;
		public System.Windows.Forms.PictureBox picButCalcDisabled;
		private System.Windows.Forms.MenuItem miPyr3;
		private System.Windows.Forms.MenuItem miPyr4;
		private System.Windows.Forms.MenuItem miRing;
		private System.Windows.Forms.Label labC1;
		private System.Windows.Forms.Label labC2;
		private System.Windows.Forms.Label labTotal;
		private System.Windows.Forms.Label lSolution;
		private System.Windows.Forms.Label frm6;
		private System.Windows.Forms.Label frm5;
		private System.Windows.Forms.Label frm4;
		private System.Windows.Forms.Label frm3;
		private System.Windows.Forms.Label frm2;
		private System.Windows.Forms.Label frm1;
		private System.Windows.Forms.MenuItem miFormulas;
		private System.Windows.Forms.MenuItem English;
		private System.Windows.Forms.MenuItem German;
		private System.Windows.Forms.MenuItem menuItem6;

		/// <summary>
		/// Created in the constructor before the first shape is selected, because controlToFront
		/// calls keyB.BringToFront() on every panel switch.
		/// </summary>
		public CalcMeasures.KBD keyB;

		/// <summary>
		/// Display names for the combo items; SetSystemNames replaces them with localized text, and
		/// their order in the combo must match the whichObject cases 0 to 8.
		/// </summary>
		string Triangle = "Triangle";
		string Rectangle = "Rectangle";
		string Parallelogram = "Parallelogram";
		string Trapecium = "Trapecium";
		string Circle = "Circle";
		string Ellipse = "Ellipse";
		string Ring = "Ring";
		string strPyramid3 = "Reg. 3-angular Pyramid";
		string strPyramid4 = "Reg. 4-angular Pyramid";
		string surf = "Surface";
		string perim = "Perimeter";
		string circum = "Circumference";

		/// <summary>
		/// Defaults equal the initial values of sbAccuracyGrad (2) and sbAccuracySide (4);
		/// butSetOK_Click overwrites them with values from 2 to 5.
		/// </summary>
		int accuracyGrad = 2;
		int accuracySide = 4;
		/// <summary>
		/// Index of the active shape, 0 to 8 in combo order; it tells every switch which panel
		/// field is live, since the other fields may still point at disposed panels.
		/// </summary>
		int whichObject = 0;

		public Geometry()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent and before the first selection, because it
			// creates the image buttons that controlToFront and removeControl touch.
			initnewbuttons();
			combo.Items.Add(this.Triangle);
			combo.Items.Add(this.Rectangle);
			combo.Items.Add(Parallelogram);
			combo.Items.Add(Trapecium);
			combo.Items.Add(Circle);
			combo.Items.Add(Ellipse);
			combo.Items.Add(this.Ring);
			combo.Items.Add(strPyramid3);
			combo.Items.Add(strPyramid4);
			// KBD is placed in the top-left area at 248 by 92 and shares the gray background of
			// the form.
			keyB = new CalcMeasures.KBD();
			this.Controls.Add(keyB);
			keyB.Location = new Point(0,2);
			keyB.Size = new Size(248, 92);
			keyB.BackColor = Color.Gray;
			// Items are already in place, so this raises combo_SelectedIndexChanged, which builds
			// the triangle panel as the starting view.
			combo.SelectedIndex = 0;
			controlToFront();
			// These BringToFront calls run in order, and the last one ends on top, so panSol ends
			// up above the settings panel and the solution labels placed before it.
			panSettings.BringToFront();
			lSolution.BringToFront();
			Close_pan.BringToFront();
			frm1.BringToFront();
			frm2.BringToFront();
			frm3.BringToFront();
			frm4.BringToFront();
			frm5.BringToFront();
			frm6.BringToFront();
			panSol.BringToFront();
		}

		/// <summary>
		/// Builds the image buttons in code rather than in InitializeComponent and wires their
		/// CustomClick events to the same handlers as the hidden Windows Forms buttons.
		/// </summary>
		private void initnewbuttons()
		{
			// Reads the images stored in the form's own resources, under the keys given below.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Geometry));

			imageCalc = new ImageButton();
			imageClear = new ImageButton();
			imageSqrt = new ImageButton();
			Close_pan = new ImageButton();
			panSol = new ImageButton();
			this.picButCalcDisabled = new System.Windows.Forms.PictureBox();

			this.panSol.Action = -1;
			this.panSol.AssemblyName = "GeomRes.dll";
			this.panSol.Image = ((System.Drawing.Image)(resources.GetObject("panSol.Image")));
			this.panSol.ImagePath = "panSolution.JPG";
			this.panSol.Location = new System.Drawing.Point(0, 75);
			this.panSol.NamespaceName = Config.localPath;
			this.panSol.Size = new System.Drawing.Size(160, 177);
			this.panSol.Type = -1;
			this.panSol.BringToFront();

			this.Close_pan.Action = -1;
			this.Close_pan.AssemblyName = "GeomRes.dll";
			this.Close_pan.Image = ((System.Drawing.Image)(resources.GetObject("Close_pan.Image")));
			this.Close_pan.ImagePath = "close.GIF";
			this.Close_pan.Location = new System.Drawing.Point(92, 81);
			this.Close_pan.NamespaceName = Config.localPath;
			this.Close_pan.Size = new System.Drawing.Size(57, 15);
			this.Close_pan.Type = -1;
			this.Close_pan.BringToFront();
			// The Close image on the solution panel hides the solution area through
			// butSolCancel_Click.
			this.Close_pan.CustomClick += new BelsaDex.ImageButtonEventHandler(this.butSolCancel_Click);

			this.imageCalc.Action = -1;
			this.imageCalc.AssemblyName = "GeomRes.dll";
			this.imageCalc.Image = ((System.Drawing.Image)(resources.GetObject("imageCalc.Image")));
			this.imageCalc.ImagePath = "calculate.gif";
			this.imageCalc.Location = new System.Drawing.Point(8, 28);
			this.imageCalc.NamespaceName = Config.localPath;
			this.imageCalc.Size = new System.Drawing.Size(57, 15);
			this.imageCalc.Type = -1;
			this.imageCalc.BringToFront();
			// The Calculate image runs the same handler as the hidden butOK button.
			this.imageCalc.CustomClick += new BelsaDex.ImageButtonEventHandler(this.butOK_Click);

			this.imageClear.Action = -1;
			this.imageClear.AssemblyName = "GeomRes.dll";
			this.imageClear.Image = ((System.Drawing.Image)(resources.GetObject("imageClear.Image")));
			this.imageClear.ImagePath = "clear.gif";
			this.imageClear.Location = new System.Drawing.Point(100, 28);
			this.imageClear.NamespaceName = Config.localPath;
			this.imageClear.Size = new System.Drawing.Size(51, 15);
			this.imageClear.Type = -1;
			this.imageClear.BringToFront();
			this.imageClear.CustomClick += new BelsaDex.ImageButtonEventHandler(this.butClear_Click);

			// Same location and size as imageCalc, so when visible it covers the Calculate image;
			// butOK_EnabledChanged shows it while butOK is disabled.
			this.picButCalcDisabled.Image = ((System.Drawing.Image)(resources.GetObject("picButCalcDisabled.Image")));
			this.picButCalcDisabled.Location = new System.Drawing.Point(8, 28);
			this.picButCalcDisabled.Size = new System.Drawing.Size(57, 15);

			// These later Location and Size values are the ones in effect for panSol.
			this.panSol.Location = new System.Drawing.Point(0, 73);
			this.panSol.Size = new System.Drawing.Size(160, 175);
			this.panSol.Visible = true;

			this.Controls.Add(imageClear);
			this.Controls.Add(imageCalc);
			this.Controls.Add(this.picButCalcDisabled);
			this.Controls.Add(this.Close_pan);
			this.Controls.Add(this.panSol);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Geometry));
			this.combo = new System.Windows.Forms.ComboBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butClear = new System.Windows.Forms.Button();
			this.panSettings = new System.Windows.Forms.Panel();
			this.butSetOK = new System.Windows.Forms.Button();
			this.labAccuracySide = new System.Windows.Forms.Label();
			this.labAccuracyGrad = new System.Windows.Forms.Label();
			this.sbAccuracySide = new System.Windows.Forms.NumericUpDown();
			this.sbAccuracyGrad = new System.Windows.Forms.NumericUpDown();
			this.butSetCansel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.miTriangle = new System.Windows.Forms.MenuItem();
			this.miRect = new System.Windows.Forms.MenuItem();
			this.miParallel = new System.Windows.Forms.MenuItem();
			this.miTrapec = new System.Windows.Forms.MenuItem();
			this.miCircle = new System.Windows.Forms.MenuItem();
			this.miEllipse = new System.Windows.Forms.MenuItem();
			this.miRing = new System.Windows.Forms.MenuItem();
			this.miPyr3 = new System.Windows.Forms.MenuItem();
			this.miPyr4 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miLanguages = new System.Windows.Forms.MenuItem();
			this.English = new System.Windows.Forms.MenuItem();
			this.German = new System.Windows.Forms.MenuItem();
			this.miSettings = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mHelp = new System.Windows.Forms.MenuItem();
			this.miFormulas = new System.Windows.Forms.MenuItem();
			this.labPerim = new System.Windows.Forms.Label();
			this.labSurf = new System.Windows.Forms.Label();
			this.labC1 = new System.Windows.Forms.Label();
			this.labC2 = new System.Windows.Forms.Label();
			this.labVol = new System.Windows.Forms.Label();
			this.labTotal = new System.Windows.Forms.Label();
			this.lSolution = new System.Windows.Forms.Label();
			this.frm6 = new System.Windows.Forms.Label();
			this.frm5 = new System.Windows.Forms.Label();
			this.frm4 = new System.Windows.Forms.Label();
			this.frm3 = new System.Windows.Forms.Label();
			this.frm2 = new System.Windows.Forms.Label();
			this.frm1 = new System.Windows.Forms.Label();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			// 
			// combo
			// 
			this.combo.DisplayMember = "Triangle";
			this.combo.Location = new System.Drawing.Point(8, 3);
			this.combo.Size = new System.Drawing.Size(148, 22);
			this.combo.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
			// 
			// butOK
			// 
			this.butOK.Enabled = false;
			this.butOK.Location = new System.Drawing.Point(160, 40);
			this.butOK.Size = new System.Drawing.Size(64, 20);
			this.butOK.Text = "Calculate";
			this.butOK.Visible = false;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butClear
			// 
			this.butClear.Location = new System.Drawing.Point(160, 56);
			this.butClear.Size = new System.Drawing.Size(70, 20);
			this.butClear.Text = "Clear";
			this.butClear.Visible = false;
			this.butClear.Click += new System.EventHandler(this.butClear_Click);
			this.butOK.EnabledChanged += new System.EventHandler(this.butOK_EnabledChanged);
			// 
			// panSettings
			// 
			this.panSettings.BackColor = System.Drawing.Color.Gainsboro;
			this.panSettings.Controls.Add(this.butSetOK);
			this.panSettings.Controls.Add(this.labAccuracySide);
			this.panSettings.Controls.Add(this.labAccuracyGrad);
			this.panSettings.Controls.Add(this.sbAccuracySide);
			this.panSettings.Controls.Add(this.sbAccuracyGrad);
			this.panSettings.Controls.Add(this.butSetCansel);
			this.panSettings.Location = new System.Drawing.Point(24, 56);
			this.panSettings.Size = new System.Drawing.Size(184, 168);
			this.panSettings.Visible = false;
			this.panSettings.GotFocus += new System.EventHandler(this.panSettings_GotFocus);
			// 
			// butSetOK
			// 
			this.butSetOK.Location = new System.Drawing.Point(16, 128);
			this.butSetOK.Size = new System.Drawing.Size(72, 24);
			this.butSetOK.Text = "OK";
			this.butSetOK.Click += new System.EventHandler(this.butSetOK_Click);
			// 
			// labAccuracySide
			// 
			this.labAccuracySide.Location = new System.Drawing.Point(8, 56);
			this.labAccuracySide.Size = new System.Drawing.Size(88, 40);
			this.labAccuracySide.Text = "Accuracy Side:";
			// 
			// labAccuracyGrad
			// 
			this.labAccuracyGrad.Location = new System.Drawing.Point(8, 16);
			this.labAccuracyGrad.Size = new System.Drawing.Size(88, 40);
			this.labAccuracyGrad.Text = "Accuracy Grad:";
			// 
			// sbAccuracySide
			// 
			this.sbAccuracySide.Location = new System.Drawing.Point(112, 56);
			this.sbAccuracySide.Maximum = new System.Decimal(new int[] {
            5,
            0,
            0,
            0});
			this.sbAccuracySide.Minimum = new System.Decimal(new int[] {
            2,
            0,
            0,
            0});
			this.sbAccuracySide.ReadOnly = true;
			this.sbAccuracySide.Size = new System.Drawing.Size(48, 20);
			this.sbAccuracySide.Value = new System.Decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// sbAccuracyGrad
			// 
			this.sbAccuracyGrad.Location = new System.Drawing.Point(112, 16);
			this.sbAccuracyGrad.Maximum = new System.Decimal(new int[] {
            5,
            0,
            0,
            0});
			this.sbAccuracyGrad.Minimum = new System.Decimal(new int[] {
            2,
            0,
            0,
            0});
			this.sbAccuracyGrad.ReadOnly = true;
			this.sbAccuracyGrad.Size = new System.Drawing.Size(48, 20);
			this.sbAccuracyGrad.Value = new System.Decimal(new int[] { 2, 0, 0, 0 });
			// 
			// butSetCansel
			// 
			this.butSetCansel.Location = new System.Drawing.Point(104, 128);
			this.butSetCansel.Size = new System.Drawing.Size(72, 24);
			this.butSetCansel.Text = "Cancel";
			this.butSetCansel.Click += new System.EventHandler(this.butSetCansel_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miFile);
			this.mainMenu1.MenuItems.Add(this.miSettings);
			this.mainMenu1.MenuItems.Add(this.miHelp);
			this.mainMenu1.MenuItems.Add(this.miFormulas);
			// 
			// miFile
			// 
			this.miFile.MenuItems.Add(this.miExit);
			this.miFile.MenuItems.Add(this.menuItem3);
			this.miFile.MenuItems.Add(this.miTriangle);
			this.miFile.MenuItems.Add(this.miRect);
			this.miFile.MenuItems.Add(this.miParallel);
			this.miFile.MenuItems.Add(this.miTrapec);
			this.miFile.MenuItems.Add(this.miCircle);
			this.miFile.MenuItems.Add(this.miEllipse);
			this.miFile.MenuItems.Add(this.miRing);
			this.miFile.MenuItems.Add(this.miPyr3);
			this.miFile.MenuItems.Add(this.miPyr4);
			this.miFile.MenuItems.Add(this.menuItem2);
			this.miFile.MenuItems.Add(this.miLanguages);
			this.miFile.Text = "File";
			// 
			// miExit
			// 
			this.miExit.Text = "Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// miTriangle
			// 
			this.miTriangle.Text = "Triangle";
			this.miTriangle.Click += new System.EventHandler(this.miTriangle_Click);
			// 
			// miRect
			// 
			this.miRect.Text = "Rectangle";
			this.miRect.Click += new System.EventHandler(this.miRect_Click);
			// 
			// miParallel
			// 
			this.miParallel.Text = "Parallelogram";
			this.miParallel.Click += new System.EventHandler(this.miParallel_Click);
			// 
			// miTrapec
			// 
			this.miTrapec.Text = "Trapecium";
			this.miTrapec.Click += new System.EventHandler(this.miTrapec_Click);
			// 
			// miCircle
			// 
			this.miCircle.Text = "Circle";
			this.miCircle.Click += new System.EventHandler(this.miCircle_Click);
			// 
			// miEllipse
			// 
			this.miEllipse.Text = "Ellipse";
			this.miEllipse.Click += new System.EventHandler(this.miEllipse_Click);
			// 
			// miRing
			// 
			this.miRing.Text = "Ring";
			this.miRing.Click += new System.EventHandler(this.miRing_Click);
			// 
			// miPyr3
			// 
			this.miPyr3.Text = "Regular 3 angular Pyramid";
			this.miPyr3.Click += new System.EventHandler(this.miPyr3_Click);
			// 
			// miPyr4
			// 
			this.miPyr4.Text = "Regular 4 angular Pyramid";
			this.miPyr4.Click += new System.EventHandler(this.miPyr4_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// miLanguages
			// 
			this.miLanguages.MenuItems.Add(this.English);
			this.miLanguages.MenuItems.Add(this.German);
			this.miLanguages.Text = "Languages";
			this.miLanguages.Popup += new System.EventHandler(this.miLanguages_Click);
			this.miLanguages.Click += new System.EventHandler(this.miLanguages_Click);
			// 
			// English
			// 
			this.English.Checked = true;
			this.English.Text = "English";
			this.English.Click += new System.EventHandler(this.English_Click);
			// 
			// German
			// 
			this.German.Text = "German";
			this.German.Click += new System.EventHandler(this.German_Click);
			// 
			// miSettings
			// 
			this.miSettings.Text = "Settings";
			this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
			// 
			// miHelp
			// 
			this.miHelp.MenuItems.Add(this.miAbout);
			this.miHelp.MenuItems.Add(this.menuItem5);
			this.miHelp.MenuItems.Add(this.mHelp);
			this.miHelp.MenuItems.Add(this.menuItem6);
			this.miHelp.Text = "Help";
			this.miHelp.Click += new System.EventHandler(this.miHelp_Click);
			// 
			// miAbout
			// 
			this.miAbout.Text = "About";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "-";
			// 
			// mHelp
			// 
			this.mHelp.Text = "Help";
			this.mHelp.Click += new System.EventHandler(this.mHelp_Click);
			// 
			// miFormulas
			// 
			this.miFormulas.Enabled = false;
			this.miFormulas.Text = "Formulas";
			this.miFormulas.Click += new System.EventHandler(this.miFormulas_Click);
			// 
			// labPerim
			// 
			this.labPerim.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labPerim.ForeColor = System.Drawing.Color.White;
			this.labPerim.Location = new System.Drawing.Point(8, 59);
			this.labPerim.Size = new System.Drawing.Size(144, 16);
			this.labPerim.Text = "Perimeter";
			this.labPerim.Visible = false;
			// 
			// labSurf
			// 
			this.labSurf.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labSurf.ForeColor = System.Drawing.Color.White;
			this.labSurf.Location = new System.Drawing.Point(8, 43);
			this.labSurf.Size = new System.Drawing.Size(152, 16);
			this.labSurf.Text = "Surface";
			this.labSurf.Visible = false;
			// 
			// labC1
			// 
			this.labC1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labC1.ForeColor = System.Drawing.Color.White;
			this.labC1.Location = new System.Drawing.Point(8, 232);
			this.labC1.Size = new System.Drawing.Size(144, 16);
			this.labC1.Text = "Perimeter";
			this.labC1.Visible = false;
			// 
			// labC2
			// 
			this.labC2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labC2.ForeColor = System.Drawing.Color.White;
			this.labC2.Location = new System.Drawing.Point(8, 251);
			this.labC2.Size = new System.Drawing.Size(144, 16);
			this.labC2.Text = "Perimeter";
			this.labC2.Visible = false;
			// 
			// labVol
			// 
			this.labVol.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labVol.ForeColor = System.Drawing.Color.White;
			this.labVol.Location = new System.Drawing.Point(8, 91);
			this.labVol.Size = new System.Drawing.Size(144, 16);
			this.labVol.Text = "Perimeter";
			this.labVol.Visible = false;
			// 
			// labTotal
			// 
			this.labTotal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labTotal.ForeColor = System.Drawing.Color.White;
			this.labTotal.Location = new System.Drawing.Point(8, 75);
			this.labTotal.Size = new System.Drawing.Size(144, 16);
			this.labTotal.Text = "Perimeter";
			// 
			// lSolution
			// 
			this.lSolution.Location = new System.Drawing.Point(7, 86);
			this.lSolution.Size = new System.Drawing.Size(57, 16);
			this.lSolution.Text = "Solution:";
			// 
			// frm6
			// 
			this.frm6.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
			this.frm6.ForeColor = System.Drawing.Color.White;
			this.frm6.Location = new System.Drawing.Point(7, 223);
			this.frm6.Size = new System.Drawing.Size(146, 16);
			this.frm6.Text = "...";
			// 
			// frm5
			// 
			this.frm5.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
			this.frm5.ForeColor = System.Drawing.Color.White;
			this.frm5.Location = new System.Drawing.Point(7, 199);
			this.frm5.Size = new System.Drawing.Size(146, 16);
			this.frm5.Text = "...";
			// 
			// frm4
			// 
			this.frm4.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
			this.frm4.ForeColor = System.Drawing.Color.White;
			this.frm4.Location = new System.Drawing.Point(7, 175);
			this.frm4.Size = new System.Drawing.Size(146, 16);
			this.frm4.Text = "...";
			// 
			// frm3
			// 
			this.frm3.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
			this.frm3.ForeColor = System.Drawing.Color.White;
			this.frm3.Location = new System.Drawing.Point(7, 151);
			this.frm3.Size = new System.Drawing.Size(146, 16);
			this.frm3.Text = "...";
			// 
			// frm2
			// 
			this.frm2.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
			this.frm2.ForeColor = System.Drawing.Color.White;
			this.frm2.Location = new System.Drawing.Point(7, 127);
			this.frm2.Size = new System.Drawing.Size(146, 16);
			this.frm2.Text = "...";
			// 
			// frm1
			// 
			this.frm1.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular);
			this.frm1.ForeColor = System.Drawing.Color.White;
			this.frm1.Location = new System.Drawing.Point(7, 104);
			this.frm1.Size = new System.Drawing.Size(146, 16);
			this.frm1.Text = "...";
			// 
			// menuItem6
			// 
			this.menuItem6.Text = "Register";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// Geometry
			// 
			this.BackColor = System.Drawing.Color.Gray;
			this.ClientSize = new System.Drawing.Size(234, 272);
			this.Controls.Add(this.lSolution);
			this.Controls.Add(this.frm6);
			this.Controls.Add(this.frm5);
			this.Controls.Add(this.frm4);
			this.Controls.Add(this.frm3);
			this.Controls.Add(this.frm2);
			this.Controls.Add(this.frm1);
			this.Controls.Add(this.labC2);
			this.Controls.Add(this.labC1);
			this.Controls.Add(this.panSettings);
			this.Controls.Add(this.butClear);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.combo);
			this.Controls.Add(this.labSurf);
			this.Controls.Add(this.labPerim);
			this.Controls.Add(this.labVol);
			this.Controls.Add(this.labTotal);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "zennoDor Geometry";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Geometry_Closing);
			this.Load += new System.EventHandler(this.Geometry_Load);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			// Runs the form on the UI thread until it closes.
			System.Windows.Forms.Application.Run(new Geometry());
		}

		/// <summary>
		/// Hides the extra result labels, then shows only those the chosen shape needs: ring adds
		/// total and two circumference labels, pyramids add volume and total. Each case rebuilds
		/// the panel through its builder method, so switching shapes always discards earlier input.
		/// </summary>
		private void combo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			labVol.Visible = false;
			labTotal.Visible = false;
			labC1.Visible = false;
			labC2.Visible = false;
			// The combo order defines the meaning of whichObject for every other switch in the
			// class.
			whichObject = ((ComboBox)sender).SelectedIndex;
			switch(whichObject)
			{
				case 0:	//triangle = 0;
					// The triangle case leaves surface and perimeter hidden and does not call
					// function_visible, so miFormulas keeps its previous enabled state.
					labSurf.Visible = false;
					labPerim.Visible = false;
					triangle();
					ClearIsClicked = true;
					break;
				case 1:	//rectangle = 1;
					labSurf.Visible = true;
					labPerim.Visible = true;
					rectangle();
					function_visible();
					ClearIsClicked = true;
					break;
				case 2:	//parallelogram = 2;
					labSurf.Visible = true;
					labPerim.Visible = true;
					parallelogram();
					function_visible();
					ClearIsClicked = true;
					break;
				case 3:	//trapecium = 3;
					labSurf.Visible = false;
					labPerim.Visible = false;
					this.trapecium();
					// Brought forward again after the builder's controlToFront, so the panel sits
					// above the shared labels and buttons wherever they overlap.
					this.trapeciumP.BringToFront();
					function_visible();
					ClearIsClicked = true;
					break;
				case 4:	//circle = 4;
					labSurf.Visible = true;
					labPerim.Visible = true;
					this.circle();
					function_visible();
					ClearIsClicked = true;
					break;
				case 5:	//ellipse = 5;
					labSurf.Visible = true;
					labPerim.Visible = true;
					this.ellipse();
					function_visible();
					ClearIsClicked = true;
					break;
				case 6:	//ring = 6;
					labSurf.Visible = true;
					labPerim.Visible = true;
					labTotal.Visible = true;
					labC1.Visible = true;
					labC2.Visible = true;
					this.ring();
					function_visible();
					ClearIsClicked = true;
					break;
				case 7:	//pyramid = 7;
					labSurf.Visible = true;
					labPerim.Visible = true;
					labVol.Visible = true;
					labTotal.Visible = true;
					this.pyramid(3);
					this.pyramidP.BringToFront();
					function_visible();
					ClearIsClicked = true;
					break;
				case 8:	//pyramid = 8;
					labSurf.Visible = true;
					labPerim.Visible = true;
					labVol.Visible = true;
					labTotal.Visible = true;
					this.pyramid(4);
					this.pyramidP.BringToFront();
					function_visible();
					ClearIsClicked = true;
					break;
			}
		}

		/// <summary>
		/// Shared teardown that every shape builder calls first: disables calculation, removes and
		/// disposes all shape panels, resets the result labels to their bare prefixes and hides the
		/// solution area.
		/// </summary>
		private void removeControl()
		{
			combo.Focus();
			butOK.Enabled = false;
			// Set directly as well as through butOK_EnabledChanged, because assigning false to an
			// already disabled button raises no EnabledChanged event.
			picButCalcDisabled.Visible = true;

			this.Controls.Remove(triangleP);
			this.Controls.Remove(rectangleP);
			this.Controls.Remove(parallelogramP);
			this.Controls.Remove(trapeciumP);
			this.Controls.Remove(circleP);
			this.Controls.Remove(ellipseP);
			this.Controls.Remove(RingP);
			this.Controls.Remove(pyramidP);
			// The fields are not cleared after Dispose, so only the panel named by whichObject may
			// be used afterwards.
			if (triangleP != null) triangleP.Dispose();
			if (rectangleP != null) rectangleP.Dispose();
			if (parallelogramP != null) parallelogramP.Dispose();
			if (trapeciumP != null) trapeciumP.Dispose();
			if (circleP != null) circleP.Dispose();
			if (ellipseP != null) ellipseP.Dispose();
			if (RingP != null) RingP.Dispose();
			if (pyramidP != null) pyramidP.Dispose();

			labPerim.Text = "P =";
			labSurf.Text = "S =";
			labVol.Text = "V = ";
			panSol.Visible = false;
			frm1.Visible = false;
			frm2.Visible = false;
			frm3.Visible = false;
			frm4.Visible = false;
			frm5.Visible = false;
			frm6.Visible = false;
			lSolution.Visible = false;
			Close_pan.Visible = false;
			// Resetting to "..." is what butClear_Click checks to decide whether a formula exists
			// to reopen.
			frm1.Text = "...";
			frm2.Text = "...";
			frm3.Text = "...";
			frm4.Text = "...";
			frm5.Text = "...";
			frm6.Text = "...";
	}

		/// <summary>
		/// Each builder follows the same order: tear down, construct with the shared button and
		/// labels, copy the accuracy settings, add and position it, reset its inputs, then raise
		/// the shared controls above it.
		/// </summary>
		private void triangle()
		{
			removeControl();
			// The triangle panel also receives the six formula labels, so it is the only panel
			// given a place to write solution steps.
			triangleP = new trianglePanel(butOK, labSurf, labPerim, surf, perim, frm1, frm2, frm3, frm4, frm5, frm6);
			triangleP.AccuracyGrad = accuracyGrad;
			triangleP.AccuracySide = accuracySide;
			this.Controls.Add(triangleP);
			triangleP.Location = new Point(0, 72);
			triangleP.Width = 240;
			triangleP.BringToFront();
			triangleP.resetAll();
			controlToFront();
		}

		private void ring()
		{
			removeControl();
			// The ring panel receives the total and both circumference labels besides the surface
			// and perimeter ones.
			RingP = new RingPanel(butOK, labSurf, labPerim, labTotal, labC1, labC2, surf, perim, circum);
			RingP.AccuracyGrad = accuracyGrad;
			RingP.AccuracySide = accuracySide;
			this.Controls.Add(RingP);
			RingP.Location = new Point(0, 95);
			RingP.Width = 240;
			RingP.BringToFront();
			RingP.resetAll();
			controlToFront();
		}

		/// <summary>
		/// angles is 3 or 4 and is passed straight to RegularPyramidPanel; the combo indexes 7 and
		/// 8 map to these values.
		/// </summary>
		private void pyramid(int angles)
		{
			removeControl();
			pyramidP = new RegularPyramidPanel(angles, butOK, labSurf, labPerim, labTotal, labVol);
			pyramidP.AccuracyGrad = accuracyGrad;
			pyramidP.AccuracySide = accuracySide;
			this.Controls.Add(pyramidP);
			pyramidP.BringToFront();
			pyramidP.Location = new Point(0, 77);
			pyramidP.Width = 240;
			pyramidP.resetAll();
			controlToFront();
		}

		private void rectangle()
		{
			removeControl();
			rectangleP = new rectanglePanel(butOK, labSurf, labPerim, surf, perim);
			rectangleP.AccuracyGrad = accuracyGrad;
			rectangleP.AccuracySide = accuracySide;
			this.Controls.Add(rectangleP);
			rectangleP.BringToFront();
			rectangleP.Location = new Point(0, 108);
			rectangleP.Width = 240;
			rectangleP.resetAll();
			controlToFront();
		}

		private void parallelogram()
		{
			removeControl();
			parallelogramP = new parallelogramPanel(butOK, labSurf, labPerim, surf, perim);
			parallelogramP.AccuracyGrad = accuracyGrad;
			parallelogramP.AccuracySide = accuracySide;
			this.Controls.Add(parallelogramP);
			parallelogramP.BringToFront();
			parallelogramP.Location = new Point(0, 108);
			parallelogramP.Width = 240;
			parallelogramP.resetAll();
			controlToFront();
		}

		private void trapecium()
		{
			removeControl();
			trapeciumP = new trapeciumPanel(butOK, labSurf, labPerim, surf, perim);
			trapeciumP.AccuracyGrad = accuracyGrad;
			trapeciumP.AccuracySide = accuracySide;
			this.Controls.Add(trapeciumP);
			trapeciumP.BringToFront();
			trapeciumP.Location = new Point(0, 77);
			trapeciumP.Width = 240;
			trapeciumP.resetAll();
			controlToFront();
		}

		private void circle()
		{
			removeControl();
			// Circle and ellipse receive the circumference label text instead of the perimeter
			// text.
			circleP = new circlePanel(butOK, labSurf, labPerim, surf, circum);
			circleP.AccuracyGrad = accuracyGrad;
			circleP.AccuracySide = accuracySide;
			this.Controls.Add(circleP);
			circleP.BringToFront();
			circleP.Location = new Point(0, 108);
			circleP.Width = 240;
			circleP.resetAll();
			controlToFront();
		}

		private void ellipse()
		{
			removeControl();
			ellipseP = new ellipsePanel(butOK, labSurf, labPerim,surf, circum);
			ellipseP.AccuracyGrad = accuracyGrad;
			ellipseP.AccuracySide = accuracySide;
			this.Controls.Add(ellipseP);
			ellipseP.Location = new Point(0, 108);
			ellipseP.Width = 240;
			ellipseP.resetAll();
			controlToFront();
		}

		private void butReset_Click(object sender, System.EventArgs e)
		{
			panSol.Visible = false;
			frm1.Visible = false;
			frm2.Visible = false;
			frm3.Visible = false;
			frm4.Visible = false;
			frm5.Visible = false;
			frm6.Visible = false;
			lSolution.Visible = false;
			Close_pan.Visible = false;
			switch(whichObject)
			{
				case 0:	//triangle = 0;
					triangleP.resetAll();
					break;
				case 1:	//rectangle = 1;
					rectangleP.resetAll();
					break;
				case 2:	//parallelogram = 2;
					parallelogramP.resetAll();
					break;
				case 3:	//trapecium = 3;
					trapeciumP.resetAll();
					break;
				case 4:	//circle = 4;
					circleP.resetAll();
					break;
				case 5:	//ellipse = 5;
					ellipseP.resetAll();
					break;
				case 6:	//ring = 6;
					RingP.resetAll();
					break;
				case 7:	//pyramid = 7;
					pyramidP.resetAll();
					break;
				case 8:	//pyramid = 8;
					pyramidP.resetAll();
					break;
			}
		}

		/// <summary>
		/// If registration fails, it opens the registration form instead of calculating. Otherwise
		/// it shows the solution area only when butOK is enabled, lets the active panel compute,
		/// and then groups the digits in all result labels.
		/// </summary>
		private void butOK_Click(object sender, System.EventArgs e)
		{
			if(Registry.REGISTERED)
			{
				ClearIsClicked = true;
				// butOK stays hidden; its Enabled state is used as a flag, so clicking the image
				// while disabled skips showing the solution area but still calls the panel.
				if(butOK.Enabled)
				{
					frm1.Visible = true;
					frm2.Visible = true;
					frm3.Visible = true;
					frm4.Visible = true;
					frm5.Visible = true;
					frm6.Visible = true;
					lSolution.Visible = true;
					Close_pan.Visible = true;
					panSol.Visible = true;
					miFormulas.Enabled = false;
				}
				// The order sets the z-order: the formula labels end on top, above the caption,
				// the close image and the background image.
				panSol.BringToFront();
				Close_pan.BringToFront();
				lSolution.BringToFront();
				frm1.BringToFront();
				frm2.BringToFront();
				frm3.BringToFront();
				frm4.BringToFront();
				frm5.BringToFront();
				frm6.BringToFront();
				
				switch(whichObject)
				{
					case 0:	//triangle = 0;
						triangleP.okBut_Click(sender, e);
						// Fully qualified because the string field Triangle hides the type name
						// inside this class; the solution area stays open only when that type
						// reports Solved.
						if(!SmartGeometry.Triangle.Solved)
							function_visible();
						break;
					case 1:	//rectangle = 1;
						// For every shape except the triangle, function_visible runs right after
						// the calculation, so the solution area opened above is closed again and
						// miFormulas is disabled.
						rectangleP.butOk_Click(sender, e);
						function_visible();
						break;
					case 2:	//parallelogram = 2;
						parallelogramP.butOk_Click(sender, e);
						function_visible();
						break;
					case 3:	//trapecium = 3;
						trapeciumP.butOk_Click(sender, e);
						function_visible();
						break;
					case 4:	//circle = 4;
						circleP.butOk_Click(sender, e);
						function_visible();
						break;
					case 5:	//ellipse = 5;
						ellipseP.butOk_Click(sender, e);
						function_visible();
						break;
					case 6:	//ring = 6;
						RingP.butOk_Click(sender, e);
						function_visible();
						break;
					case 7:	//pyramid = 7;
						pyramidP.butOk_Click(sender, e);
						function_visible();
						break;
					case 8:	//pyramid = 8;
						pyramidP.butOk_Click(sender, e);
						function_visible();
						break;
				}
				//Adding Grouping to val1-numbers
				labSurf.Text = AddDigitalGrouping(labSurf.Text);
				// Applied to every result label even if the shape left it hidden; labels without a
				// number pass through unchanged or with grouping only where digits follow the last
				// non-digit.
				labPerim.Text = AddDigitalGrouping(labPerim.Text);
				labVol.Text = AddDigitalGrouping(labVol.Text);
				labTotal.Text = AddDigitalGrouping(labTotal.Text);
				labC1.Text = AddDigitalGrouping(labC1.Text);
				labC2.Text = AddDigitalGrouping(labC2.Text);
				// Disabling also shows the picButCalcDisabled overlay through
				// butOK_EnabledChanged.
				butOK.Enabled = false;
			}
			else
			{
				Form frm = new RegisterForm();
				frm.Show();
				// The handler is attached after Show, and on close it removes the Register menu
				// item if registration succeeded.
				frm.Closed += new EventHandler(frm_Closed);
			}
		}
		/// <summary>
		/// Inserts an apostrophe every three digits in the integer part of the last number in a
		/// label and keeps any text before it and the decimal part. Example: "S = 1234567.891"
		/// yields FirstPart "S = ", integer "1234567", lastPart ".891", and the result "S =
		/// 1'234'567.891". Any exception returns the input unchanged.
		/// </summary>
		private string AddDigitalGrouping(string val1)
		{
			try
			{
				string tt = val1;
				int indexPoint = 0;
				string lastPart = "";
				//First loop through characters to find first non numeric char
				//Do not use the "+" nor "-" sign
				int a=0;
				string FirstPart=string.Empty;
				// Starts at index 1 so a leading sign at index 0 is never taken as the cut. The
				// loop keeps the last non-digit, non-point character, so for "S = 1234" the cut
				// falls after the final space; if the text ends with a non-digit, the whole text
				// becomes FirstPart and nothing is grouped.
				for (int i=1;i<tt.Length;i++)
				{
					if (!Char.IsNumber(tt,i) && tt.Substring(i,1)!=".")
					{
						FirstPart = tt.Substring(0,i+1);
						a=i+1;
					}
				}
				tt = tt.Substring(a);

				//Now spilt up the rest of the value to add "'" every 3 numbers
				indexPoint = tt.IndexOf(".");
				// Without a decimal point the whole remainder is grouped; with one, only the part
				// before it. For "1234567" loopLength is 6.
				int loopLength = tt.Length-1;
				int count = 1;
				if(indexPoint!=-1)
				{
					lastPart = tt.Substring(indexPoint);
					tt = tt.Substring(0, indexPoint);
					loopLength = indexPoint-1;
				}
			
				// Walks from the right so each inserted mark does not shift the positions still to
				// be visited, and stops at 1 so no mark is put in front of the first character.
				// For "1234567" marks go in at indexes 4 and then 1.
				for (int i=loopLength;i>0;i--)
				{
					if(count!=3)
					{
						count +=1;
					}
					else
					{
						// Spaces are skipped as insertion points, but the counter still resets.
						if(tt.Substring(i,1)!=" ")
						{
							tt = tt.Substring(0,i) +"'"+ tt.Substring(i);
						}
						count=1;
					}
				}
				//Add units you removed to string, and return that value
				return FirstPart + tt + lastPart;
			}
			//if error with adding ... just return the value
			catch
			{
				return val1;
			}
		}

		/// <summary>
		/// Resets the active panel's inputs and hides the solution area without rebuilding the
		/// panel, so the panel's settings and identity survive.
		/// </summary>
		private void butClear_Click(object sender, System.EventArgs e)
		{
			ClearIsClicked = true;
			panSol.Visible = false;
			frm1.Visible = false;
			frm2.Visible = false;
			frm3.Visible = false;
			frm4.Visible = false;
			frm5.Visible = false;
			frm6.Visible = false;
			lSolution.Visible = false;
			Close_pan.Visible = false;

			butOK.Enabled = false;
			picButCalcDisabled.Visible = true;
			// Formulas become reopenable only if a shape has already written formula text since
			// the last panel switch.
			if (frm1.Text != "...")
				miFormulas.Enabled = true;

			switch(whichObject)
			{
				case 0:	//triangle = 0;
					triangleP.resetAll();
					break;
				case 1:	//rectangle = 1;
					rectangleP.resetAll();
					break;
				case 2:	//parallelogram = 2;
					parallelogramP.resetAll();
					break;
				case 3:	//trapecium = 3;
					trapeciumP.resetAll();
					break;
				case 4:	//circle = 4;
					circleP.resetAll();
					break;
				case 5:	//ellipse = 5;
					ellipseP.resetAll();
					break;
				case 6:	//ring = 6;
					RingP.resetAll();
					break;
				case 7:	//pyramid = 7;
					pyramidP.resetAll();
					break;
				case 8:	//pyramid = 8;
					pyramidP.resetAll();
					break;
			}
		}

		private void miSettings_Click(object sender, System.EventArgs e)
		{
			panSettings.Visible = true;
			panSettings.BringToFront();
		}

		private void butSetCansel_Click(object sender, System.EventArgs e)
		{
			panSettings.Visible = false;
		}

		/// <summary>
		/// Copies the new accuracy into the fields used by future panels and into the active panel
		/// only; panels built later pick the values up in their builder.
		/// </summary>
		private void butSetOK_Click(object sender, System.EventArgs e)
		{
			// The up-down controls are read-only with a range of 2 to 5, so their text is always a
			// parseable integer in that range.
			accuracyGrad = int.Parse(sbAccuracyGrad.Text);
			accuracySide = int.Parse(sbAccuracySide.Text);
			
			switch(whichObject)
			{
				case 0:	//triangle = 0;
					triangleP.AccuracyGrad = accuracyGrad;
					triangleP.AccuracySide = accuracySide;
					break;
				case 1:	//rectangle = 1;
					rectangleP.AccuracyGrad = accuracyGrad;
					rectangleP.AccuracySide = accuracySide;
					break;
				case 2:	//parallelogram = 2;
					parallelogramP.AccuracyGrad = accuracyGrad;
					parallelogramP.AccuracySide = accuracySide;
					break;
				case 3:	//trapecium = 3;
					trapeciumP.AccuracyGrad = accuracyGrad;
					trapeciumP.AccuracySide = accuracySide;
					break;
				case 4:	//circle = 4;
					circleP.AccuracyGrad = accuracyGrad;
					circleP.AccuracySide = accuracySide;
					break;
				case 5:	//ellipse = 5;
					ellipseP.AccuracyGrad = accuracyGrad;
					ellipseP.AccuracySide = accuracySide;
					break;
				case 6:	//ring = 6;
					RingP.AccuracyGrad = accuracyGrad;
					RingP.AccuracySide = accuracySide;
					break;
				case 7:	//pyramid = 7;
					pyramidP.AccuracyGrad = accuracyGrad;
					pyramidP.AccuracySide = accuracySide;
					break;
				case 8:	//pyramid = 8;
					pyramidP.AccuracyGrad = accuracyGrad;
					pyramidP.AccuracySide = accuracySide;
					break;
				// The fields assigned above already hold these values; no panel is updated.
				case -1:
					accuracyGrad = int.Parse(sbAccuracyGrad.Text);
					accuracySide = int.Parse(sbAccuracySide.Text);
					break;
			}
			panSettings.Visible = false;
		}

		private void miEllipse_Click(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex raises combo_SelectedIndexChanged only when the index changes,
			// which already builds the panel; the builder call below then replaces that panel, and
			// it is the only rebuild when the shape was already selected.
			combo.SelectedIndex = 5;
			this.ellipse();
		}

		private void miCircle_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 4;
			this.circle();
		}

		private void miTrapec_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 3;
			this.trapecium();
		}

		private void miParallel_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 2;
			parallelogram();
		}

		private void miRect_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 1;
			rectangle();
		}

		private void miTriangle_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 0;
			triangle();
		}

		private void miRing_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 6;
			ring();
		}

		private void miPyr3_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 7;
			pyramid(3);
		}

		private void miPyr4_Click(object sender, System.EventArgs e)
		{
			combo.SelectedIndex = 8;
			pyramid(4);
		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void miLanguages_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Runs the registration and start-date check, removes the Register menu item for
		/// registered copies, and collects available languages.
		/// </summary>
		private void Geometry_Load(object sender, System.EventArgs e)
		{
			Registry reg = new Registry();
			// Passes a fixed mode string to RegProgram before the static ValidKey and IsRegistered
			// members are read.
			reg.RegProgram("TRIAL");
			if(Registry.ValidKey && !(reg.CheckStartDate(DateTime.Now)))
			{
				MessageBox.Show("System Error!");
				this.Close();
			}
			if(Registry.IsRegistered)
				miHelp.MenuItems.Remove(menuItem6);
			ChangeLanguage();
			LoadLang();
		}

		/// <summary>
		/// Called after each shape panel is added so the keyboard, image buttons, combo and result
		/// labels stay visible above it; picButCalcDisabled comes after imageCalc so the overlay
		/// can cover it.
		/// </summary>
		private void controlToFront()
		{
			keyB.BringToFront();
			imageCalc.BringToFront();
			imageClear.BringToFront();
			imageSqrt.BringToFront();
			combo.BringToFront();
			butClear.BringToFront();
			picButCalcDisabled.BringToFront();
			butOK.BringToFront();
			labSurf.BringToFront();
			labPerim.BringToFront();
			labVol.BringToFront();
			labTotal.BringToFront();
			labC1.BringToFront();
			labC2.BringToFront();
		}

		private void ChangeLanguage()
		{
		}

		/// <summary>
		/// Keeps the overlay opposite to butOK.Enabled, so whatever enables butOK also reveals the
		/// Calculate image.
		/// </summary>
		private void butOK_EnabledChanged(object sender, System.EventArgs e)
		{
			if (butOK.Enabled)
				picButCalcDisabled.Visible = false;
			else
				picButCalcDisabled.Visible = true;
		}

		/// <summary>
		/// Runs ExtractHTM and then opens a page under localPath\Help with the OpenNETCF process
		/// class; Geometry_Closing deletes that folder.
		/// </summary>
		private void miAbout_Click(object sender, System.EventArgs e)
		{
			Config.ExtractHTM();

            OpenNETCF.Diagnostics.Process helpReader = new OpenNETCF.Diagnostics.Process();
			helpReader.StartInfo.FileName = Config.localPath+@"\Help\About_BelreRia.htm";
			helpReader.Start();
		}
		private void mHelp_Click(object sender, System.EventArgs e)
		{
			Config.ExtractHTM();
            OpenNETCF.Diagnostics.Process helpReader = new OpenNETCF.Diagnostics.Process();
			helpReader.StartInfo.FileName = Config.localPath+@"\Help\How_to.htm";
			helpReader.Start();
		}
		/// <summary>
		/// Hides the solution area and enables the Formulas menu so the user can reopen it.
		/// </summary>
		private void butSolCancel_Click(object sender, System.EventArgs e)
		{
			miFormulas.Enabled = true;
			panSol.Visible = false;
			frm1.Visible = false;
			frm2.Visible = false;
			frm3.Visible = false;
			frm4.Visible = false;
			frm5.Visible = false;
			frm6.Visible = false;
			lSolution.Visible = false;
			Close_pan.Visible = false;
		}

		private void panSettings_GotFocus(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Shows the solution area again with the formula texts left unchanged and disables the
		/// menu item while it is open.
		/// </summary>
		private void miFormulas_Click(object sender, System.EventArgs e)
		{
			panSol.Visible = true;
			frm1.Visible = true;
			frm2.Visible = true;
			frm3.Visible = true;
			frm4.Visible = true;
			frm5.Visible = true;
			frm6.Visible = true;
			lSolution.Visible = true;
			Close_pan.Visible = true;
			miFormulas.Enabled = false;
		}

		/// <summary>
		/// Public so code outside the form can close the solution area; it also disables
		/// miFormulas, which butClear_Click or butSolCancel_Click enable again.
		/// </summary>
		public void function_visible()
		{
			panSol.Visible = false;
			frm1.Visible = false;
			frm2.Visible = false;
			frm3.Visible = false;
			frm4.Visible = false;
			frm5.Visible = false;
			frm6.Visible = false;
			lSolution.Visible = false;
			Close_pan.Visible = false;
			miFormulas.Enabled = false;
		}

		private void miHelp_Click(object sender, System.EventArgs e)
		{
			Config.ExtractHTM();
		}

		private void lng_Closed(object sender, System.EventArgs e)
		{
			SetSystemNames();
		}

		/// <summary>
		/// Reloads every localized string for Config.currentLanguage from the "System" section,
		/// then rebuilds the combo while keeping the selected index.
		/// </summary>
		private void SetSystemNames()
		{
			this.Triangle = Config.GetExternalValue("Triangle", "System", Config.currentLanguage);
			this.Rectangle = Config.GetExternalValue("Rectangle", "System", Config.currentLanguage);
			Parallelogram = Config.GetExternalValue("Parallelogram", "System", Config.currentLanguage);
			Trapecium = Config.GetExternalValue("Trapecium", "System", Config.currentLanguage);
			Circle = Config.GetExternalValue("Circle", "System", Config.currentLanguage);
			Ellipse = Config.GetExternalValue("Ellipse", "System", Config.currentLanguage);
			this.Ring = Config.GetExternalValue("Ring", "System", Config.currentLanguage);
			strPyramid3 = Config.GetExternalValue("RegPyramid3", "System", Config.currentLanguage);
			strPyramid4 = Config.GetExternalValue("RegPyramid4", "System", Config.currentLanguage);
			surf = Config.GetExternalValue("surf", "System", Config.currentLanguage);
			perim = Config.GetExternalValue("perim", "System", Config.currentLanguage);
			circum = Config.GetExternalValue("circum", "System", Config.currentLanguage);

			int selInd = combo.SelectedIndex;
			// Clearing drops the selection; assigning selInd back raises
			// combo_SelectedIndexChanged, which rebuilds the current shape's panel with the new
			// surf, perim and circum strings and discards its inputs.
			combo.Items.Clear();
			combo.Items.Add(this.Triangle);
			combo.Items.Add(this.Rectangle);
			combo.Items.Add(Parallelogram);
			combo.Items.Add(Trapecium);
			combo.Items.Add(Circle);
			combo.Items.Add(Ellipse);
			combo.Items.Add(this.Ring);
			combo.Items.Add(strPyramid3);
			combo.Items.Add(strPyramid4);
			combo.SelectedIndex = selInd;

			butOK.Text  = Config.GetExternalValue("butOK", "System", Config.currentLanguage);
			butClear.Text  = Config.GetExternalValue("butClear", "System", Config.currentLanguage);
			labAccuracySide.Text  = Config.GetExternalValue("AccuracySide", "System", Config.currentLanguage);
			labAccuracyGrad.Text  = Config.GetExternalValue("AccuracyGrad", "System", Config.currentLanguage);
			butSetCansel.Text  = Config.GetExternalValue("butSetCancel", "System", Config.currentLanguage);
			miFile.Text  = Config.GetExternalValue("menuItem1", "System", Config.currentLanguage);
			miExit.Text  = Config.GetExternalValue("Exit", "System", Config.currentLanguage);
			miPyr3.Text  = Config.GetExternalValue("RegPyramid3", "System", Config.currentLanguage);
			miPyr4.Text  = Config.GetExternalValue("RegPyramid4", "System", Config.currentLanguage);
			miTriangle.Text = Config.GetExternalValue("Triangle", "System", Config.currentLanguage);
			miRect.Text  = Config.GetExternalValue("Rectangle", "System", Config.currentLanguage);
			miParallel.Text  = Config.GetExternalValue("Parallelogram", "System", Config.currentLanguage);
			miTrapec.Text = Config.GetExternalValue("Trapecium", "System", Config.currentLanguage);
			miCircle.Text  = Config.GetExternalValue("Circle", "System", Config.currentLanguage);
			miEllipse.Text = Config.GetExternalValue("Ellipse", "System", Config.currentLanguage);
			miLanguages.Text  = Config.GetExternalValue("miLanguages", "System", Config.currentLanguage);
			miSettings.Text  = Config.GetExternalValue("miSettings", "System", Config.currentLanguage);
			miHelp.Text  = Config.GetExternalValue("miHelp", "System", Config.currentLanguage);
			// Pyramids reuse labSurf and labPerim for two area values, so they take different
			// keys.
			if((combo.SelectedIndex == 7) || (combo.SelectedIndex == 8))
			{
				labSurf.Text = Config.GetExternalValue("SArea", "System", Config.currentLanguage);
				labPerim.Text = Config.GetExternalValue("BArea", "System", Config.currentLanguage);
			}
			else
			{
				labSurf.Text = Config.GetExternalValue("labSurf", "System", Config.currentLanguage);
				labPerim.Text = Config.GetExternalValue("labPerim", "System", Config.currentLanguage);
			}
			labVol.Text = Config.GetExternalValue("labVol", "System", Config.currentLanguage);
			labTotal.Text = Config.GetExternalValue("TotalA", "System", Config.currentLanguage);
			miAbout.Text = Config.GetExternalValue("miAbout", "System", Config.currentLanguage);
			mHelp.Text  = Config.GetExternalValue("miHelp", "System", Config.currentLanguage);
			miFormulas.Text  = Config.GetExternalValue("formulas", "System", Config.currentLanguage);
			ErrorMsgBox5 = Config.GetExternalValue("mBox5", "System", Config.currentLanguage);
		}

		/// <summary>
		/// The check guards against reloading when English is already active; the language is set
		/// before SetSystemNames because it reads Config.currentLanguage.
		/// </summary>
		private void English_Click(object sender, System.EventArgs e)
		{
			if(!English.Checked)
			{
				Config.currentLanguage = "English";
				German.Checked = false;
				English.Checked = true;
				SetSystemNames();
			}
		}

		private void German_Click(object sender, System.EventArgs e)
		{
			if(!German.Checked)
			{
				English.Checked = false;
				German.Checked = true;
				Config.currentLanguage = "German";
				SetSystemNames();
			}
		}

		/// <summary>
		/// Looks for Lang*.dll files and takes the language code from the file name, for example
		/// "LangGerman.dll" gives "German", then asks that language for its display name.
		/// </summary>
		private void LoadLang()
		{
			try
			{
				DirectoryInfo dirInfo = new DirectoryInfo(Config.localPath +"\\Languages\\");
				FileInfo[] fileInfo = dirInfo.GetFiles("Lang*.dll");
				for(int i = fileInfo.Length-1; i>= 0;i--)
				{
					FileInfo fi = fileInfo[i];
					string returnStr = fi.Name.Replace("Lang", "");
					returnStr = returnStr.Replace(".dll", "");
					try
					{
						string planguage = Config.GetExternalValue("display", "CodeName", returnStr);
						// Hashtable.Add throws on a duplicate display name; the inner catch
						// reports it and the loop goes on with the next file.
						langNames.Add(planguage, returnStr);
					}
					catch(Exception exp)
					{
						MessageBox.Show("Error#16: File: " + fi.Name + " - Is with incorrect dll version!\r\n" + exp.Message);
					}
				}
			}
			catch(Exception exp)
			{
				// Reached when the folder cannot be listed, such as when the Languages directory
				// does not exist.
				MessageBox.Show("Error #3: The process failed: " + exp.ToString());
			}
		}

		private void Geometry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Removes the Help folder that the About and Help handlers open pages from, then
			// stores the current language through Registry.
			if(Directory.Exists(Config.localPath+ "\\Help"))
				Directory.Delete(Config.localPath+ "\\Help", true);
			Registry myReg = new Registry();
			myReg.SetLanguage(Config.currentLanguage);
		}

		private void frm_Closed(object sender, System.EventArgs e)
		{
			if(Registry.IsRegistered)
				miHelp.MenuItems.Remove(menuItem6);
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			Form frm = new RegisterForm();
			frm.Show();
			frm.Closed += new EventHandler(frm_Closed);
		}
	}
}
