/*
 * Hosts an ellipse picture with two borderless text boxes for a and b, and forwards every text
 * change to an Ellipse that parses the values, colors the boxes and says whether the calculate
 * button may be enabled. Clicking that button makes the Ellipse write area and perimeter into the
 * caller's labels. Moving the mouse over the picture focuses and highlights a box when a
 * graphicElement reports the point inside it. Entering a box hands it to the parent's keyB so
 * input can be directed there. The parent must be a Geometry for that hand-off to work.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using SmartGeometry;
namespace EldeLix
{
	public class EllipsePanel : System.Windows.Forms.Panel
	{

		#region private members
        private TextBox tbA;
        private TextBox tbB;

        //we work with real Ellipse on this panel
        private Ellipse myEllipse;

		private Label lSurf;
        private Label lCircum;
        private Button butOk;
		private string surf="Surface"; //we store the panel texts
		private string circum="Circumference";

		private bool bOkFlag = true;
        private Label lMouseX;
        private Label lMouseY;
		private System.Windows.Forms.Button butReset;
		private Bitmap  MyImage;
		private System.Windows.Forms.PictureBox picEllipse;
		private	Element[]  graphicElement = new Element[2];

        private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// The passed button and labels replace the ones InitializeComponent created, so
		/// OnTextChanged and resetAll act on the caller's controls.
		/// </summary>
		public EllipsePanel(Button butOk, Label lSurf, Label lPerim,string surf, string circum)
		{

			InitializeComponent();
			GraphicElementInit();
			this.surf = surf;
			this.circum  = circum ;

			this.butOk  = butOk;
			this.lSurf  = lSurf;
			this.lCircum = lPerim ;
			// resetAll later restores the circum text passed in here.
			lCircum.Text = "Circumference";
			// Created after InitializeComponent because it reads tbA and tbB at once; both are
			// empty, so a and b start at zero.
			myEllipse				= new Ellipse(tbA,tbB,lSurf,lCircum);

			//getting the picture near textboxes
			string myPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Strips a file:\ prefix if one is present, leaving a plain directory path.
			myPath = myPath.Replace(@"file:\","");

			// Loads the resource named "GeomRes.Ellipse.gif" from GeomRes.dll beside the executing
			// assembly; on failure MyImage stays null.
			SetImage(myPath+@"\GeomRes.dll","GeomRes","Ellipse.gif");
			// A new picture box is created here and replaces the designer one, which was never
			// added to Controls.
			picEllipse = new PictureBox();
		    picEllipse.Location	= new Point(0,0);
			picEllipse.Width		= 250;
			picEllipse.Height	= 199;
			this.Controls.Add(picEllipse); 
			picEllipse.Image = MyImage;
			picEllipse.MouseMove += new MouseEventHandler(picEllipse_MouseMove);
			// Picture first, then the text boxes, so the boxes stay drawn on top of the image they
			// overlap.
			picEllipse.BringToFront();
			tbB.BringToFront();
			tbA.BringToFront();
		}
		private void GraphicElementInit()
		{
			this.graphicElement[0] = new Element(3,56,47,50,63,117,47,50);
			this.graphicElement[1] = new Element(58,62,13,47,58,62,52,85);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
			// The panel owns MyImage, so it is released here along with the panel.
			if (disposing && MyImage != null) MyImage.Dispose();
		}
		#region propertys
		public int AccuracyGrad
		{
			get{ return myEllipse.AccuracyGrad;}
			set{ myEllipse.AccuracyGrad = value;}
		}
		public int AccuracySide
		{
			get{ return myEllipse.AccuracySide;}
			set{ myEllipse.AccuracySide = value;}
		}
		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lCircum = new System.Windows.Forms.Label();
            this.lSurf = new System.Windows.Forms.Label();
            this.tbA = new System.Windows.Forms.TextBox();
            this.tbB = new System.Windows.Forms.TextBox();
            this.butOk = new System.Windows.Forms.Button();
            this.butReset = new System.Windows.Forms.Button();
            this.lMouseX = new System.Windows.Forms.Label();
            this.lMouseY = new System.Windows.Forms.Label();
            this.picEllipse = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lCircum
            // 
            this.lCircum.BackColor = System.Drawing.SystemColors.Info;
            this.lCircum.Location = new System.Drawing.Point(496, 181);
            this.lCircum.Name = "lCircum";
            this.lCircum.TabIndex = 0;
            this.lCircum.Text = "Circumference";
            this.lCircum.Visible = false;
            // 
            // lSurf
            // 
            this.lSurf.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lSurf.Location = new System.Drawing.Point(107, 17);
            this.lSurf.Name = "lSurf";
            this.lSurf.TabIndex = 1;
            this.lSurf.Text = "Surface";
            this.lSurf.Visible = false;
            // 
            // tbA
            // 
            this.tbA.BackColor = System.Drawing.Color.Black;
            this.tbA.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbA.ForeColor = System.Drawing.Color.White;
            this.tbA.Location = new System.Drawing.Point(173, 48);
            this.tbA.Name = "tbA";
            this.tbA.Size = new System.Drawing.Size(59, 13);
            this.tbA.TabIndex = 2;
            this.tbA.Text = "";
            this.tbA.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.tbA.Enter += new System.EventHandler(this.GotFocus);
            // 
            // tbB
            // 
            this.tbB.BackColor = System.Drawing.Color.Black;
            this.tbB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbB.ForeColor = System.Drawing.Color.White;
            this.tbB.Location = new System.Drawing.Point(173, 70);
            this.tbB.Name = "tbB";
            this.tbB.Size = new System.Drawing.Size(59, 13);
            this.tbB.TabIndex = 3;
            this.tbB.Text = "";
            this.tbB.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.tbB.Enter += new System.EventHandler(this.GotFocus);
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(241, 70);
            this.butOk.Name = "butOk";
            this.butOk.TabIndex = 5;
            this.butOk.Text = "Calculate";
            this.butOk.Visible = false;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butReset
            // 
            this.butReset.Location = new System.Drawing.Point(17, 17);
            this.butReset.Name = "butReset";
            this.butReset.TabIndex = 6;
            this.butReset.Text = "button1";
            this.butReset.Visible = false;
            this.butReset.Click += new System.EventHandler(this.butReset_Click);
            // 
            // lMouseX
            // 
            this.lMouseX.Location = new System.Drawing.Point(495, 123);
            this.lMouseX.Name = "lMouseX";
            this.lMouseX.TabIndex = 8;
            this.lMouseX.Text = "label1";
            this.lMouseX.Visible = false;
            // 
            // lMouseY
            // 
            this.lMouseY.Location = new System.Drawing.Point(497, 152);
            this.lMouseY.Name = "lMouseY";
            this.lMouseY.TabIndex = 9;
            this.lMouseY.Text = "label2";
            this.lMouseY.Visible = false;
            // 
            // picEllipse
            // 
            this.picEllipse.Location = new System.Drawing.Point(322, 70);
            this.picEllipse.Name = "picEllipse";
            this.picEllipse.TabIndex = 0;
            this.picEllipse.TabStop = false;
            // 
            // EllipsePanel
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.lMouseY);
            this.Controls.Add(this.lMouseX);
            this.Controls.Add(this.butReset);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.tbB);
            this.Controls.Add(this.tbA);
            this.Controls.Add(this.lSurf);
            this.Controls.Add(this.lCircum);
            this.Size = new System.Drawing.Size(240, 240);
            this.Text = "Form1";
            this.ResumeLayout(false);

		}
		#region event handlers

		/// <summary>
		/// OnTextChanged event handler 
		/// 2. This sets the textboxes and queries the button activation capabilty after every entered key.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			// Runs on every keystroke in either box, so the button state always reflects the
			// current text.
			myEllipse.EnoughElements(tbA,tbB,lSurf,lCircum, bOkFlag);

			if(myEllipse.ButAktivate())
				this.butOk.Enabled = true;
			else
				this.butOk.Enabled = false;
		}

		public void resetAll()
		{
			tbA.Text	= "";
			tbB.Text	= "";
			lSurf.Text	= this.surf;
			lCircum.Text = this.circum;
			this.butOk.Enabled = false;
		}

		public void butOk_Click(object sender, System.EventArgs e)
		{
	
			// Any TextChanged raised during the calculation passes false, so Validate's recoloring
			// is skipped.
			bOkFlag = false;

			myEllipse.EllipseCalculate();
		
			bOkFlag = true;
			
		}

		private void butReset_Click(object sender, System.EventArgs e)
		{	
			resetAll();
					
		}

		/// <summary>
		/// The MouseMove event handler 
		/// 1. This focuses and highlights the textbox whose picture element is under the mouse.
		/// </summary>
		private void picEllipse_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// These coordinate labels are hidden and only hold the last mouse position.
			lMouseX.Text	= (e.X).ToString();
			lMouseY.Text	= (e.Y).ToString();

			// Each box is tested separately; if both regions contain the point, focus ends on tbB
			// because it is handled second.
			if(graphicElement[0].IsOverElement(e.X,e.Y))
			{

				tbA.Focus();
				tbA.BackColor			= Color.Thistle;

			}
			else
				tbA.BackColor			= Color.Black;


			if(graphicElement[1].IsOverElement(e.X,e.Y))
			{

				tbB.Focus();
				tbB.BackColor			= Color.Thistle;
			}
			else
				tbB.BackColor			= Color.Black;

		}
		#endregion
		#region public methods
		/// <summary>
		/// When a TextBox is entered, the keyboard of the parent is pointed at it
		/// </summary>
		public void  GotFocus(object sender, System.EventArgs e)
		{
			//store in caller keyboard we want its Y pos
			// due to this we have a good display over edit boxes
			((Geometry)this.Parent).keyB.txtBoxRef = ((TextBox)sender);
		

		}	
		#endregion
		#region private methods
		/// <summary>
		/// image resource for the class
		/// </summary>
		private void SetImage(string asm, string namespc, string path)
		{
			// An empty argument skips loading, leaving MyImage null.
			if(path != "" && asm != "" && namespc !="" )
			{
				try
				{
					MyImage = new Bitmap(Assembly.LoadFrom(asm).GetManifestResourceStream(namespc + "." + path));
				}
				catch(System.Exception )
				{
					// Every exception is reported as a missing file, whatever its actual cause.
					MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin","System Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}
		#endregion
	}
}
