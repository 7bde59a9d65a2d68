/*
 * A Windows Forms panel that shows a triangle picture with six borderless text boxes laid over it
 * and hands those boxes, plus caller-supplied result labels, to a Triangle object that does the
 * checking and calculating. Every text edit asks Triangle whether enough values are present and
 * enables or disables the caller's OK button. The OK handler runs the calculation with bOkFlag
 * cleared. Mouse movement over the picture hit-tests six Element regions to focus and highlight
 * the matching box. Focusing any box tells the parent Geometry's keyB which box to type into.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SmartGeometry;

namespace EldeLix
{
	/// <summary>
	/// Summary description for TrianglePanel.
	/// </summary>
	public class TrianglePanel : System.Windows.Forms.Panel
	{	
		Button button1;
		private Triangle myTriangle;
		public string buffer;
		string surf="Surface";
		string perim="Perimeter";
		private System.Windows.Forms.TextBox aTB;
		private System.Windows.Forms.TextBox bTB;
		private System.Windows.Forms.TextBox cTB;
		private System.Windows.Forms.TextBox alfaTB;
		private System.Windows.Forms.TextBox betaTB;
		private System.Windows.Forms.TextBox gamaTB;
		private System.Windows.Forms.Button okBut;
		private System.Windows.Forms.Label surfL;
		private System.Windows.Forms.Label perimL;
		private System.Windows.Forms.Button butClear;
		/// <summary>
		/// Passed to EnoughElemnets on every text change; it is false only while TriangleCalculate
		/// runs, so edits raised during the calculation reach Triangle with false.
		/// </summary>
		bool bOkFlag=true;
		private System.Windows.Forms.Label mouseXL;
		private System.Windows.Forms.Label mouseYL;
		private System.Drawing.Bitmap MyImage;
		private System.Windows.Forms.PictureBox picTriangle;
		/// <summary>
		/// Hit regions in picture-box pixels; picTriangle_MouseMove pairs index 0 with alfaTB, 1
		/// betaTB, 2 gamaTB, 3 bTB, 4 cTB and 5 aTB.
		/// </summary>
		Element[] graphicElement=new Element[6];

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TrianglePanel(Button ok,Label lSurf,Label lPerim,string surf,string perim)
		{
			// Must run first, because it creates the text boxes that Triangle receives and that
			// are brought to the front below.
			InitializeComponent();
		
			GraphicElementInit();

			// From here okBut, surfL and perimL refer to the caller's controls, so enabling,
			// results and ResetAll texts all go to them.
			this.okBut=ok;

			this.okBut.Enabled=false;
			this.surfL=lSurf;
			this.perimL=lPerim;
			
			myTriangle=new Triangle(aTB,bTB,cTB,alfaTB,betaTB,gamaTB,this.surfL,this.perimL);

			this.surf=surf;
			this.perim=perim;

			string bufDir=System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location);
			// Strips a "file:\" prefix from the directory if one is present, giving a plain folder
			// path for LoadFrom.
			bufDir=bufDir.Replace(@"file:\","");

			// Looks up the resource "GeomRes.Triangle.gif"; if loading fails, MyImage stays null
			// and the picture box shows nothing.
			SetImage(bufDir+@"\GeomRes.dll","GeomRes","Triangle.gif");
					
			// A fresh PictureBox is the one added to Controls. The text boxes are then brought in
			// front of it so they stay visible over the image.
			picTriangle= new PictureBox();
			picTriangle.Location=new Point(0, 0);
			picTriangle.Width=240;
			picTriangle.Height=199;
			this.Controls.Add(picTriangle);
			picTriangle.Image=MyImage;
			picTriangle.MouseMove+=new MouseEventHandler(picTriangle_MouseMove);
			picTriangle.BringToFront();
			alfaTB.BringToFront();
			betaTB.BringToFront();
			gamaTB.BringToFront();
			aTB.BringToFront();
			bTB.BringToFront();
			cTB.BringToFront();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
        
		/// <summary>
		/// Constructors take either four or eight coordinates; the regions are matched against
		/// mouse positions reported by picTriangle.
		/// </summary>
		private void GraphicElementInit()
		{
			graphicElement[0]=new Element(1,14,85,97);
			graphicElement[1]=new Element(117,130,87,95);
			graphicElement[2]=new Element(42,50,5,15);
			graphicElement[3]=new Element(25,42,14,47,8,25,47,85);
			graphicElement[4]=new Element(14,117,91,104);
			graphicElement[5]=new Element(49,100,18,44,100,118,44,82);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cTB = new System.Windows.Forms.TextBox();
            this.bTB = new System.Windows.Forms.TextBox();
            this.aTB = new System.Windows.Forms.TextBox();
            this.alfaTB = new System.Windows.Forms.TextBox();
            this.betaTB = new System.Windows.Forms.TextBox();
            this.gamaTB = new System.Windows.Forms.TextBox();
            this.okBut = new System.Windows.Forms.Button();
            this.butClear = new System.Windows.Forms.Button();
            this.perimL = new System.Windows.Forms.Label();
            this.surfL = new System.Windows.Forms.Label();
            this.mouseXL = new System.Windows.Forms.Label();
            this.mouseYL = new System.Windows.Forms.Label();
            this.picTriangle = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // cTB
            // 
            this.cTB.BackColor = System.Drawing.SystemColors.ControlText;
            this.cTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cTB.ForeColor = System.Drawing.SystemColors.Window;
            this.cTB.Location = new System.Drawing.Point(171, 27);
            this.cTB.Name = "cTB";
            this.cTB.Size = new System.Drawing.Size(59, 16);
            this.cTB.TabIndex = 0;
            this.cTB.Text = "";
            this.cTB.TextChanged += new System.EventHandler(this.onTextChanged);
            this.cTB.Enter += new System.EventHandler(this.GotFocus);
            // 
            // bTB
            // 
            this.bTB.BackColor = System.Drawing.SystemColors.ControlText;
            this.bTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bTB.ForeColor = System.Drawing.SystemColors.Window;
            this.bTB.Location = new System.Drawing.Point(171, 48);
            this.bTB.Name = "bTB";
            this.bTB.Size = new System.Drawing.Size(59, 16);
            this.bTB.TabIndex = 1;
            this.bTB.Text = "";
            this.bTB.TextChanged += new System.EventHandler(this.onTextChanged);
            this.bTB.Enter += new System.EventHandler(this.GotFocus);
            // 
            // aTB
            // 
            this.aTB.BackColor = System.Drawing.SystemColors.ControlText;
            this.aTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.aTB.ForeColor = System.Drawing.SystemColors.Window;
            this.aTB.Location = new System.Drawing.Point(171, 69);
            this.aTB.Name = "aTB";
            this.aTB.Size = new System.Drawing.Size(59, 16);
            this.aTB.TabIndex = 2;
            this.aTB.Text = "";
            this.aTB.TextChanged += new System.EventHandler(this.onTextChanged);
            this.aTB.Enter += new System.EventHandler(this.GotFocus);
            // 
            // alfaTB
            // 
            this.alfaTB.BackColor = System.Drawing.SystemColors.ControlText;
            this.alfaTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.alfaTB.ForeColor = System.Drawing.SystemColors.Window;
            this.alfaTB.Location = new System.Drawing.Point(171, 90);
            this.alfaTB.Name = "alfaTB";
            this.alfaTB.Size = new System.Drawing.Size(59, 16);
            this.alfaTB.TabIndex = 3;
            this.alfaTB.Text = "";
            this.alfaTB.TextChanged += new System.EventHandler(this.onTextChanged);
            this.alfaTB.Enter += new System.EventHandler(this.GotFocus);
            // 
            // betaTB
            // 
            this.betaTB.BackColor = System.Drawing.SystemColors.ControlText;
            this.betaTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.betaTB.ForeColor = System.Drawing.SystemColors.Window;
            this.betaTB.Location = new System.Drawing.Point(171, 111);
            this.betaTB.Name = "betaTB";
            this.betaTB.Size = new System.Drawing.Size(59, 16);
            this.betaTB.TabIndex = 4;
            this.betaTB.Text = "";
            this.betaTB.TextChanged += new System.EventHandler(this.onTextChanged);
            this.betaTB.Enter += new System.EventHandler(this.GotFocus);
            // 
            // gamaTB
            // 
            this.gamaTB.BackColor = System.Drawing.SystemColors.ControlText;
            this.gamaTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gamaTB.ForeColor = System.Drawing.SystemColors.Window;
            this.gamaTB.Location = new System.Drawing.Point(171, 132);
            this.gamaTB.Name = "gamaTB";
            this.gamaTB.Size = new System.Drawing.Size(59, 16);
            this.gamaTB.TabIndex = 5;
            this.gamaTB.Text = "";
            this.gamaTB.TextChanged += new System.EventHandler(this.onTextChanged);
            this.gamaTB.Enter += new System.EventHandler(this.GotFocus);
            // 
            // okBut
            // 
            this.okBut.Location = new System.Drawing.Point(340, 90);
            this.okBut.Name = "okBut";
            this.okBut.TabIndex = 14;
            this.okBut.Text = "button1";
            this.okBut.Visible = false;
            this.okBut.TextChanged += new System.EventHandler(this.okBut_Click);
            // 
            // butClear
            // 
            this.butClear.Location = new System.Drawing.Point(241, 27);
            this.butClear.Name = "butClear";
            this.butClear.TabIndex = 15;
            this.butClear.Text = "button2";
            this.butClear.Visible = false;
            this.butClear.TextChanged += new System.EventHandler(this.butClear_Click);
            // 
            // perimL
            // 
            this.perimL.Location = new System.Drawing.Point(17, 64);
            this.perimL.Name = "perimL";
            this.perimL.TabIndex = 17;
            this.perimL.Visible = false;
            // 
            // surfL
            // 
            this.surfL.Location = new System.Drawing.Point(17, 169);
            this.surfL.Name = "surfL";
            this.surfL.TabIndex = 18;
            this.surfL.Visible = false;
            // 
            // mouseXL
            // 
            this.mouseXL.Location = new System.Drawing.Point(17, 206);
            this.mouseXL.Name = "mouseXL";
            this.mouseXL.TabIndex = 0;
            this.mouseXL.Text = "label1";
            // 
            // mouseYL
            // 
            this.mouseYL.Location = new System.Drawing.Point(174, 169);
            this.mouseYL.Name = "mouseYL";
            this.mouseYL.TabIndex = 0;
            this.mouseYL.Text = "label2";
            // 
            // picTriangle
            // 
            this.picTriangle.Location = new System.Drawing.Point(255, 169);
            this.picTriangle.Name = "picTriangle";
            this.picTriangle.TabIndex = 0;
            this.picTriangle.TabStop = false;
            // 
            // TrianglePanel
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.surfL);
            this.Controls.Add(this.perimL);
            this.Controls.Add(this.butClear);
            this.Controls.Add(this.okBut);
            this.Controls.Add(this.gamaTB);
            this.Controls.Add(this.betaTB);
            this.Controls.Add(this.alfaTB);
            this.Controls.Add(this.aTB);
            this.Controls.Add(this.bTB);
            this.Controls.Add(this.cTB);
            this.Size = new System.Drawing.Size(128, 136);
            this.Text = "Form1";
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Both properties pass straight through to myTriangle.
		/// </summary>
		public int AccuracyGrad
		{
			get {return myTriangle.AccuracyGrad;}
			set{myTriangle.AccuracyGrad=value;}
		}

		public int AccuracySide
		{
			get {return myTriangle.AccuracySide;}
			set{myTriangle.AccuracySide=value;}
		}
		/// <summary>
		/// Shared TextChanged handler for all six boxes.
		/// </summary>
		private void onTextChanged(object sender, System.EventArgs e)
		{
			myTriangle.EnoughElemnets(aTB,bTB,cTB,alfaTB,betaTB,gamaTB,surfL,perimL,bOkFlag);

			if(myTriangle.ButAktivate())
				this.okBut.Enabled=true;
			else
				this.okBut.Enabled=false;
			
		}
		public void ResetAll()
		{
			aTB.Text="";	
			bTB.Text="";	
			cTB.Text="";	
			alfaTB.Text="";
			betaTB.Text="";
			gamaTB.Text="";
			surfL.Text=surf;
			perimL.Text=perim;
			this.okBut.Enabled=false;
		}
		/// <summary>
		/// If TriangleCalculate throws, bOkFlag is not restored and stays false.
		/// </summary>
		public void  okBut_Click(object sender, System.EventArgs e)
		{
			bOkFlag=false;
				myTriangle.TriangleCalculate();
			bOkFlag=true;
		}

		private void butClear_Click(object sender, System.EventArgs e)
		{
			this.ResetAll();
		}

		/// <summary>
		/// Each region is tested independently, so several boxes can turn Thistle at once. Where
		/// regions overlap, the last Focus call wins, and aTB is checked last. Boxes outside their
		/// region revert to black.
		/// </summary>
		private void picTriangle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseXL.Text=e.X.ToString();
			mouseYL.Text=e.Y.ToString();
			if(graphicElement[0].IsOverElement(e.X,e.Y))
			{
				this.alfaTB.Focus();
				this.alfaTB.BackColor=Color.Thistle;
			}
			else
				this.alfaTB.BackColor=Color.Black;
			if(graphicElement[1].IsOverElement(e.X,e.Y))
			{
				this.betaTB.Focus();
				this.betaTB.BackColor=Color.Thistle;
			}
			else
			this.betaTB.BackColor=Color.Black;
			if(graphicElement[2].IsOverElement(e.X,e.Y))
			{
				this.gamaTB.Focus();
				this.gamaTB.BackColor=Color.Thistle;
			}
			else
			this.gamaTB.BackColor=Color.Black;
			if(graphicElement[3].IsOverElement(e.X,e.Y))
			{
				this.bTB.Focus();
                this.bTB.BackColor=Color.Thistle;
			}
			else
			this.bTB.BackColor=Color.Black;
			if(graphicElement[4].IsOverElement(e.X,e.Y))
			{
				this.cTB.Focus();
				this.cTB.BackColor=Color.Thistle;
			}
			else
			this.cTB.BackColor=Color.Black;
			if(graphicElement[5].IsOverElement(e.X,e.Y))
			{
				this.aTB.Focus();
				this.aTB.BackColor=Color.Thistle;
			}
			else
			this.aTB.BackColor=Color.Black;
		}

		/// <summary>
		/// Assumes Parent is a Geometry; any other parent makes the cast throw
		/// InvalidCastException.
		/// </summary>
		private void GotFocus(object sender, System.EventArgs e)
		{
			((Geometry)this.Parent).keyB.txtBoxRef=(TextBox)sender;
		}

		private void SetImage(string asm,string namespc,string path)
		{
			// An empty argument skips loading silently, with no message.
			if(path!=""&&asm!=""&&namespc!="")
			{
				try
				{
					System.Reflection.Assembly myAssembly = System.Reflection.Assembly.LoadFrom(asm);
				
								System.IO.Stream isc=myAssembly.GetManifestResourceStream(namespc+"."+path);
							  
					// Any exception from loading the assembly, fetching the stream or building the
					// Bitmap lands in the catch, leaving MyImage unchanged.
					MyImage=new Bitmap(isc);
				}
				catch(Exception)
				{
					MessageBox.Show("The application file "+asm +" is missing. Please reinstall the skin","System Error",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				}
			}
				
		}
	}
}
