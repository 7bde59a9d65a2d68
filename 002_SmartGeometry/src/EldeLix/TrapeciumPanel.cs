/*
 * Shows a trapecium picture with borderless text boxes laid over it, one for each side, angle,
 * diagonal, height and the M value, and hands those boxes and two result labels to a Trapecium
 * object that does the arithmetic. Each text change asks that object whether enough values are
 * entered and enables or disables the OK button to match. Clicking the button runs the
 * calculation. Moving the mouse over the picture focuses and highlights the box whose hit region
 * is under the pointer. Entering a box passes it to the parent Geometry form's keyB, so the parent
 * must be a Geometry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SmartGeometry;
using System.Reflection;

using System.IO;

using System.Security.Permissions;

namespace EldeLix
{
	/// <summary>
	/// Panel for entering and calculating the elements of a trapecium.
	/// </summary>
	public class TrapeciumPanel : System.Windows.Forms.Panel 
	{
		
		private System.Windows.Forms.Label lPerimeter;
		private System.Windows.Forms.Label lSurface;

		private System.Windows.Forms.TextBox tbA;
		private System.Windows.Forms.TextBox tbB;
		private System.Windows.Forms.TextBox tbRr;
		private System.Windows.Forms.TextBox tbLr;
		private System.Windows.Forms.TextBox tbAlfa;
		private System.Windows.Forms.TextBox tbBeta;

		private System.Windows.Forms.TextBox tbAlf1;
		private System.Windows.Forms.TextBox tbBet1;
		private System.Windows.Forms.TextBox tbTita;
		private System.Windows.Forms.TextBox tbD1;
		private System.Windows.Forms.TextBox tbD2;
		private System.Windows.Forms.TextBox tbM;
		private System.Windows.Forms.TextBox tbH;

		private System.Windows.Forms.Button  butOk;

		/// <summary>
		/// Holds the image loaded by SetImage. It stays null if loading fails or is skipped, and
		/// the picture box then shows nothing.
		/// </summary>
		private System.Drawing.Bitmap MyImage;

		private Trapecium myTrapecium;
		private System.Windows.Forms.Button butReset;


		/// <summary>
		/// Set to false only while butOk_Click runs the calculation. A bool is passed by value, so
		/// Trapecium and EnoughElemnets see only its value at the moment of each call.
		/// </summary>
		private bool bOkFlag = true;

		private String surf="Surface";
		private String perim="Perimeter";

		/*GRAPHIC LOOKUP TABLE PANELS*/
		private Element[] graphicElement = new Element[13];
		private System.Windows.Forms.Label lMouseX;
		private System.Windows.Forms.Label lMouseY;
		private System.Windows.Forms.PictureBox picTrapecium;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// The butOk, lSurf and lPerim arguments replace the designer's button and surface label.
		/// So enabling and disabling in this class acts on the caller's button, and the caller must
		/// wire its Click to butOk_Click. lPerimeter is never created here and comes only from
		/// lPerim.
		/// </summary>
		public TrapeciumPanel(System.Windows.Forms.Button butOk,
			                  System.Windows.Forms.Label lSurf,
			                  System.Windows.Forms.Label lPerim,
													String surf,
													String perim)
		{
			// Must run before Trapecium is built, because the text boxes passed to it are created
			// here.
			InitializeComponent();
			GraphicElementInit();
			this.surf = surf;
			this.perim = perim;
			
			this.butOk=butOk;
			lSurface = lSurf;
			lPerimeter = lPerim;

			//Init class Trapecium

			myTrapecium = new Trapecium(tbA,tbB,
				                          tbH ,tbM,
																  tbAlfa,tbBeta,tbLr,
			                            tbRr,
				                          tbTita,tbAlf1,
				                          tbBet1,tbD1,tbD2,
				                          lPerimeter,
				                          lSurface,
			                            bOkFlag);
			
			//bitmap
			string executePath =System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			// Strips a "file:\" prefix in case the assembly location comes back as a URI-style
			// path.
			executePath = executePath.Replace("file:\\", "");

			SetImage(executePath + "\\GeomRes.dll", "GeomRes", "Trapec.gif");
			// The new box replaces the designer's picTrapecium, which was never added to Controls.
			// At 240 by 199 from the origin it covers every text box.
			picTrapecium = new PictureBox();
			picTrapecium.Location=new System.Drawing.Point(0,0);
			picTrapecium.Width=240;
			picTrapecium.Height=199;
			this.Controls.Add(picTrapecium);
			picTrapecium.Image = MyImage;
			// Only the picture raises these events, so hit testing uses coordinates relative to
			// the image.
			picTrapecium.MouseMove += new MouseEventHandler(picTrapecium_MouseMove);
			// The picture goes to the front first and each text box is then raised above it.
			// Without the calls below, the boxes would be hidden under the image.
			picTrapecium.BringToFront();

			//set txtbox forground on top
			tbA.BringToFront();
			tbB.BringToFront();
			tbH.BringToFront();
			tbM.BringToFront();
			tbAlfa.BringToFront();
			tbBeta.BringToFront();
			tbLr.BringToFront();
			tbRr.BringToFront();

			tbTita.BringToFront();
			tbAlf1.BringToFront();
			tbBet1.BringToFront();
			tbD1.BringToFront();
			tbD2.BringToFront();
		}
		/// <summary>
		/// Initialize Element
		/// </summary>
		/// 
		private void GraphicElementInit()
		{

			// Each index is tied to one text box by the checks in picTrapecium_MouseMove: 0 tbA, 1
			// tbB, 2 tbRr, 3 tbLr, 4 tbAlfa, 5 tbBeta, 6 tbAlf1, 7 tbBet1, 8 tbTita, 9 tbD1, 10
			// tbD2, 11 tbH, 12 tbM. Reordering here changes which box a region selects.
			this.graphicElement[0]=new Element(13,120,109,116);
			this.graphicElement[1]=new Element(32,104,8,12);
			this.graphicElement[2]=new Element(108,116,22,52,118,128,62,97);
			this.graphicElement[3]=new Element(5,17,62,99,20,28,22,52);
			this.graphicElement[4]=new Element(4,12,102,109);
			this.graphicElement[5]=new Element(120,130,102,110);
			this.graphicElement[6]=new Element(30,40,12,17);
			this.graphicElement[7]=new Element(97,104,12,18);
			this.graphicElement[8]=new Element(60,70,47,55);
			this.graphicElement[9]=new Element(17,51,64,95,70,95,20,45);
			this.graphicElement[10]=new Element(41,66,19,45,83,98,64,78,108,121,89,101,72,75,52,54);
			this.graphicElement[11]=new Element(100,106,21,56,100,106,62,108);
			this.graphicElement[12]=new Element(20,112,58,62);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lSurface = new System.Windows.Forms.Label();
			this.tbA = new System.Windows.Forms.TextBox();
			this.tbB = new System.Windows.Forms.TextBox();
			this.tbRr = new System.Windows.Forms.TextBox();
			this.tbLr = new System.Windows.Forms.TextBox();
			this.tbAlfa = new System.Windows.Forms.TextBox();
			this.tbBeta = new System.Windows.Forms.TextBox();
			this.tbAlf1 = new System.Windows.Forms.TextBox();
			this.tbBet1 = new System.Windows.Forms.TextBox();
			this.tbTita = new System.Windows.Forms.TextBox();
			this.tbD1 = new System.Windows.Forms.TextBox();
			this.tbD2 = new System.Windows.Forms.TextBox();
			this.tbM = new System.Windows.Forms.TextBox();
			this.tbH = new System.Windows.Forms.TextBox();
			this.butOk = new System.Windows.Forms.Button();
			this.butReset = new System.Windows.Forms.Button();
			this.lMouseX = new System.Windows.Forms.Label();
			this.lMouseY = new System.Windows.Forms.Label();
			this.picTrapecium = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lSurface
			// 
			this.lSurface.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lSurface.Location = new System.Drawing.Point(119, 17);
			this.lSurface.Name = "lSurface";
			this.lSurface.TabIndex = 1;
			this.lSurface.Visible = false;
			// 
			// tbA
			// 
			this.tbA.BackColor = System.Drawing.Color.Black;
			this.tbA.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbA.ForeColor = System.Drawing.Color.White;
			this.tbA.Location = new System.Drawing.Point(18, 3);
			this.tbA.Name = "tbA";
			this.tbA.Size = new System.Drawing.Size(59, 13);
			this.tbA.TabIndex = 2;
			this.tbA.Text = "";
			this.tbA.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbA.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbB
			// 
			this.tbB.BackColor = System.Drawing.Color.Black;
			this.tbB.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbB.ForeColor = System.Drawing.Color.White;
			this.tbB.Location = new System.Drawing.Point(95, 3);
			this.tbB.Name = "tbB";
			this.tbB.Size = new System.Drawing.Size(59, 13);
			this.tbB.TabIndex = 3;
			this.tbB.Text = "";
			this.tbB.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbB.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbRr
			// 
			this.tbRr.BackColor = System.Drawing.Color.Black;
			this.tbRr.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbRr.ForeColor = System.Drawing.Color.White;
			this.tbRr.Location = new System.Drawing.Point(172, 3);
			this.tbRr.Name = "tbRr";
			this.tbRr.Size = new System.Drawing.Size(59, 13);
			this.tbRr.TabIndex = 4;
			this.tbRr.Text = "";
			this.tbRr.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbRr.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbLr
			// 
			this.tbLr.BackColor = System.Drawing.Color.Black;
			this.tbLr.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbLr.ForeColor = System.Drawing.Color.White;
			this.tbLr.Location = new System.Drawing.Point(172, 24);
			this.tbLr.Name = "tbLr";
			this.tbLr.Size = new System.Drawing.Size(59, 13);
			this.tbLr.TabIndex = 5;
			this.tbLr.Text = "";
			this.tbLr.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbLr.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbAlfa
			// 
			this.tbAlfa.BackColor = System.Drawing.Color.Black;
			this.tbAlfa.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbAlfa.ForeColor = System.Drawing.Color.White;
			this.tbAlfa.Location = new System.Drawing.Point(172, 45);
			this.tbAlfa.Name = "tbAlfa";
			this.tbAlfa.Size = new System.Drawing.Size(59, 13);
			this.tbAlfa.TabIndex = 6;
			this.tbAlfa.Text = "";
			this.tbAlfa.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbAlfa.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbBeta
			// 
			this.tbBeta.BackColor = System.Drawing.Color.Black;
			this.tbBeta.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbBeta.ForeColor = System.Drawing.Color.White;
			this.tbBeta.Location = new System.Drawing.Point(172, 66);
			this.tbBeta.Name = "tbBeta";
			this.tbBeta.Size = new System.Drawing.Size(59, 13);
			this.tbBeta.TabIndex = 7;
			this.tbBeta.Text = "";
			this.tbBeta.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbBeta.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbAlf1
			// 
			this.tbAlf1.BackColor = System.Drawing.Color.Black;
			this.tbAlf1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbAlf1.ForeColor = System.Drawing.Color.White;
			this.tbAlf1.Location = new System.Drawing.Point(172, 87);
			this.tbAlf1.Name = "tbAlf1";
			this.tbAlf1.Size = new System.Drawing.Size(59, 13);
			this.tbAlf1.TabIndex = 8;
			this.tbAlf1.Text = "";
			this.tbAlf1.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbAlf1.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbBet1
			// 
			this.tbBet1.BackColor = System.Drawing.Color.Black;
			this.tbBet1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbBet1.ForeColor = System.Drawing.Color.White;
			this.tbBet1.Location = new System.Drawing.Point(172, 108);
			this.tbBet1.Name = "tbBet1";
			this.tbBet1.Size = new System.Drawing.Size(59, 13);
			this.tbBet1.TabIndex = 9;
			this.tbBet1.Text = "";
			this.tbBet1.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbBet1.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbTita
			// 
			this.tbTita.BackColor = System.Drawing.Color.Black;
			this.tbTita.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbTita.ForeColor = System.Drawing.Color.White;
			this.tbTita.Location = new System.Drawing.Point(172, 129);
			this.tbTita.Name = "tbTita";
			this.tbTita.Size = new System.Drawing.Size(59, 13);
			this.tbTita.TabIndex = 10;
			this.tbTita.Text = "";
			this.tbTita.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbTita.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbD1
			// 
			this.tbD1.BackColor = System.Drawing.Color.Black;
			this.tbD1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbD1.ForeColor = System.Drawing.Color.White;
			this.tbD1.Location = new System.Drawing.Point(172, 150);
			this.tbD1.Name = "tbD1";
			this.tbD1.Size = new System.Drawing.Size(59, 13);
			this.tbD1.TabIndex = 11;
			this.tbD1.Text = "";
			this.tbD1.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbD1.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbD2
			// 
			this.tbD2.BackColor = System.Drawing.Color.Black;
			this.tbD2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbD2.ForeColor = System.Drawing.Color.White;
			this.tbD2.Location = new System.Drawing.Point(172, 171);
			this.tbD2.Name = "tbD2";
			this.tbD2.Size = new System.Drawing.Size(59, 13);
			this.tbD2.TabIndex = 12;
			this.tbD2.Text = "";
			this.tbD2.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbD2.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbM
			// 
			this.tbM.BackColor = System.Drawing.Color.Black;
			this.tbM.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbM.ForeColor = System.Drawing.Color.White;
			this.tbM.Location = new System.Drawing.Point(17, 171);
			this.tbM.Name = "tbM";
			this.tbM.Size = new System.Drawing.Size(59, 13);
			this.tbM.TabIndex = 14;
			this.tbM.Text = "";
			this.tbM.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbM.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbH
			// 
			this.tbH.BackColor = System.Drawing.Color.Black;
			this.tbH.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbH.ForeColor = System.Drawing.Color.White;
			this.tbH.Location = new System.Drawing.Point(95, 171);
			this.tbH.Name = "tbH";
			this.tbH.Size = new System.Drawing.Size(59, 13);
			this.tbH.TabIndex = 13;
			this.tbH.Text = "";
			this.tbH.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbH.Enter += new System.EventHandler(this.GotFocus);
			// 
			// butOk
			// 
			this.butOk.Location = new System.Drawing.Point(128, 312);
			this.butOk.Name = "butOk";
			this.butOk.TabIndex = 15;
			this.butOk.Text = "Calculate";
			this.butOk.Visible = false;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// butReset
			// 
			this.butReset.Location = new System.Drawing.Point(224, 312);
			this.butReset.Name = "butReset";
			this.butReset.TabIndex = 16;
			this.butReset.Text = "Clear";
			this.butReset.Visible = false;
			this.butReset.Click += new System.EventHandler(this.butReset_Click);
			// 
			// lMouseX
			// 
			this.lMouseX.Location = new System.Drawing.Point(319, 312);
			this.lMouseX.Name = "lMouseX";
			this.lMouseX.TabIndex = 18;
			this.lMouseX.Text = "label1";
			this.lMouseX.Visible = false;
			// 
			// lMouseY
			// 
			this.lMouseY.Location = new System.Drawing.Point(400, 312);
			this.lMouseY.Name = "lMouseY";
			this.lMouseY.TabIndex = 19;
			this.lMouseY.Text = "label2";
			this.lMouseY.Visible = false;
			// 
			// picTrapecium
			// 
			this.picTrapecium.Location = new System.Drawing.Point(247, 171);
			this.picTrapecium.Name = "picTrapecium";
			this.picTrapecium.TabIndex = 0;
			this.picTrapecium.TabStop = false;
			// 
			// TrapeciumPanel
			// 
			this.BackColor = System.Drawing.Color.Gray;
			this.Controls.Add(this.lMouseY);
			this.Controls.Add(this.lMouseX);
			this.Controls.Add(this.butReset);
			this.Controls.Add(this.butOk);
			this.Controls.Add(this.tbH);
			this.Controls.Add(this.tbM);
			this.Controls.Add(this.tbD2);
			this.Controls.Add(this.tbD1);
			this.Controls.Add(this.tbTita);
			this.Controls.Add(this.tbBet1);
			this.Controls.Add(this.tbAlf1);
			this.Controls.Add(this.tbBeta);
			this.Controls.Add(this.tbAlfa);
			this.Controls.Add(this.tbLr);
			this.Controls.Add(this.tbRr);
			this.Controls.Add(this.tbB);
			this.Controls.Add(this.tbA);
			this.Controls.Add(this.lSurface);
			this.ForeColor = System.Drawing.Color.Black;
			this.Location = new System.Drawing.Point(24, 24);
			this.Size = new System.Drawing.Size(240, 220);
			this.Text = "Form1";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Passes straight through to the Trapecium, so it can only be used after the constructor
		/// has run.
		/// </summary>
		public int AccuracyGrad
		{
			get
			{
				return myTrapecium.AccuracyGrad;
			}
			set
			{
				myTrapecium.AccuracyGrad = value;
			}
		}

		public int AccuracySide
		{
			get
			{
				return myTrapecium.AccuracySide;
			}
			set
			{
				myTrapecium.AccuracySide = value;
			}
		}
		/*Reset Text In TextBoxs*/
		public void ResetAll()  
		{
			// Each assignment raises TextChanged, so OnTextBoxChanged runs once per box as they
			// are cleared.
			tbA.Text="";
			tbB.Text="";
			tbH.Text="";
			tbM.Text="";
			tbAlfa.Text="";
			tbBeta.Text="";
			tbLr.Text="";
			tbRr.Text="";
			tbTita.Text="";
			tbAlf1.Text="";
			tbBet1.Text="";
			tbD1.Text="";
			tbD2.Text="";

			// Restores the caption text in the result labels.
			lSurface.Text=this.surf;
			lPerimeter.Text=this.perim;
			// Disables the button last, whatever state the TextChanged handlers left it in.
			this.butOk.Enabled = false;      
		}

		/*Just for testing*/
		public void SetText()
		{
			// Each assignment raises TextChanged, as in ResetAll.
			tbA.Text="a";
			tbB.Text="b";
			tbH.Text="H";
			tbM.Text="M";
			tbAlfa.Text="Alfa";
			tbBeta.Text="Beta";
			tbLr.Text="lr";
			tbRr.Text="rr";
			tbTita.Text="tita";
			tbAlf1.Text="alf1";
			tbBet1.Text="bet1";
			tbD1.Text="d1";
			tbD2.Text="d2";
		}

		public void butOk_Click(object sender, System.EventArgs e)
		{
			// Any TextChanged raised while TrapeciumCalculate runs reaches OnTextBoxChanged with
			// the flag false.
			bOkFlag = false;

			myTrapecium.TrapeciumCalculate();

			bOkFlag = true;

		}

		private void butReset_Click(object sender, System.EventArgs e)
		{
			ResetAll();
		}
	
		private void OnTextBoxChanged(object sender, System.EventArgs e)
		{
			// Passes every box, both labels and the current flag on each change. ButAktivate then
			// reports whether the set entered so far is enough to calculate.
			myTrapecium.EnoughElemnets(tbA,tbB,
				tbH ,
				tbM,
				tbAlfa,
				tbBeta,
				tbLr,
				tbRr,
				tbTita,
				tbAlf1,
				tbBet1,
				tbD1,
				tbD2,
				lSurface,
				lPerimeter,
				this.bOkFlag);

			if (myTrapecium.ButAktivate())
			{
				this.butOk.Enabled = true;
			}

			else
			{
				this.butOk.Enabled = false;
			}

		}

		/// <summary>
		/// The thirteen checks are independent rather than else-if. If regions overlap, several
		/// boxes turn Thistle and the last match in this order keeps focus. Focusing a box raises
		/// its Enter event, so GotFocus also passes it to the parent's keyB.
		/// </summary>
		private void picTrapecium_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The coordinate labels are hidden by the designer but still updated here.
			lMouseX.Text = e.X.ToString();  
			lMouseY.Text = e.Y.ToString();  

			if(graphicElement[0].IsOverElement(e.X,e.Y)==true)
			{
				this.tbA.Focus();
				this.tbA.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbA.BackColor = System.Drawing.Color.Black;
 
			if(graphicElement[1].IsOverElement(e.X,e.Y)==true)
			{
				this.tbB.Focus();
				this.tbB.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbB.BackColor = System.Drawing.Color.Black;

			if(graphicElement[2].IsOverElement(e.X,e.Y)==true)
			{
				this.tbRr.Focus();
				this.tbRr.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbRr.BackColor = System.Drawing.Color.Black;

			if(graphicElement[3].IsOverElement(e.X,e.Y)==true)
			{
				this.tbLr.Focus();
				this.tbLr.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbLr.BackColor = System.Drawing.Color.Black;

			if(graphicElement[4].IsOverElement(e.X,e.Y)==true)
			{
				this.tbAlfa.Focus();
				this.tbAlfa.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbAlfa.BackColor = System.Drawing.Color.Black;

			if(graphicElement[5].IsOverElement(e.X,e.Y)==true)
			{
				this.tbBeta.Focus();
				this.tbBeta.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbBeta.BackColor = System.Drawing.Color.Black;

			if(graphicElement[6].IsOverElement(e.X,e.Y)==true)
			{
				this.tbAlf1.Focus();
				this.tbAlf1.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbAlf1.BackColor = System.Drawing.Color.Black;

			if(graphicElement[7].IsOverElement(e.X,e.Y)==true)
			{
				this.tbBet1.Focus();
				this.tbBet1.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbBet1.BackColor = System.Drawing.Color.Black;

			if(graphicElement[8].IsOverElement(e.X,e.Y)==true)
			{
				this.tbTita.Focus();
				this.tbTita.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbTita.BackColor = System.Drawing.Color.Black;

			if(graphicElement[9].IsOverElement(e.X,e.Y)==true)
			{
				this.tbD1.Focus();
				this.tbD1.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbD1.BackColor = System.Drawing.Color.Black;

			if(graphicElement[10].IsOverElement(e.X,e.Y)==true)
			{
				this.tbD2.Focus();
				this.tbD2.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbD2.BackColor = System.Drawing.Color.Black;

			if(graphicElement[11].IsOverElement(e.X,e.Y)==true)
			{
				this.tbH.Focus();
				this.tbH.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbH.BackColor = System.Drawing.Color.Black;

			if(graphicElement[12].IsOverElement(e.X,e.Y)==true)
			{
				this.tbM.Focus();
				this.tbM.BackColor = System.Drawing.Color.Thistle;
			}
			else
				this.tbM.BackColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// The resource name joins namespace and file with a dot. For example, "GeomRes" and
		/// "Trapec.gif" give "GeomRes.Trapec.gif". If any argument is empty, nothing is loaded and
		/// MyImage keeps its value.
		/// </summary>
		private void SetImage(string asm, string namespc, string path)
		{
			if (path != "" && asm != "" && namespc != "")
			{
				try
				{
				
					// A missing assembly or a missing resource both end in the catch below, as
					// does any other load failure. MyImage is then left unset.
					MyImage=new Bitmap(Assembly.LoadFrom(asm).GetManifestResourceStream(namespc+"."+path));
				}
				catch (Exception)
				{
					// Shows the same missing-file message whatever the cause, and construction
					// continues with no image.
					MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin", 
						"System Error", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button1
						);
				}
			}
		}
		/*Setting focus of cursor*/
		public void GotFocus(object sender, System.EventArgs e)
		{
			((Geometry)this.Parent).keyB.txtBoxRef=(System.Windows.Forms.TextBox)sender;
		}	
	}
}
