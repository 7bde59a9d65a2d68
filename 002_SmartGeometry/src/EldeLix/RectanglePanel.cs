/*
 * A Windows Forms panel where the user types two rectangle sides, with a picture drawn from an
 * image embedded in GeomRes.dll. It hands input checking and the calculation to a SmartGeometry
 * Rectangle object. Each text change asks that object whether the inputs suffice and enables or
 * disables the Calculate button to match. Moving the mouse over hot regions of the picture focuses
 * and highlights the matching text box. The parent control must be a Geometry, whose keyB receives
 * whichever text box gains focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SmartGeometry;
using System.IO;

namespace EldeLix{
	#region RectanglePanel
	public class RectanglePanel : System.Windows.Forms.Panel{

		private Bitmap			MyImage;
		private Label			lPerim;
		private Label			lSurf;
		private TextBox 		tbA;
		private TextBox 		tbB;
		private Button 			butOk;
		private System.Windows.Forms.Button butReset;
		private Rectangle		myRectangle;
		private System.Windows.Forms.Label lMouseX;
		private System.Windows.Forms.Label lMouseY;
		private string surf="Surface";
		private string perim="Perimeter";
		//ova varijabla nam sprecava event textBox_changed
		private bool 			bOkFlag=true;

		private System.Windows.Forms.PictureBox pictureBox1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Two hit regions over the picture: index 0 drives tbA and index 1 drives tbB in the
		/// mouse-move handler.
		/// </summary>
		private Element[]		graphicElement=new Element[2];

		#region RectanglePanel()
		public RectanglePanel(Button butOk, Label lSurf,Label lPerim, string surf, string perim)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// All additional constructor code
			GraphicElementInit();
			// Must follow InitializeComponent, because tbA and tbB are created there.
			myRectangle=new Rectangle(tbA,tbB,lSurf,lPerim);
			this.butOk=butOk;
			this.lSurf=lSurf;
			this.lPerim=lPerim;
			this.surf=surf;
			this.perim=perim;

			// Directory of the running assembly; any "file:\" prefix is stripped so the path can
			// be joined with GeomRes.dll.
			string skinPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			skinPath=skinPath.Replace(@"file:\","");
			SetImage(skinPath+@"\GeomRes.dll","GeomRes","rectangle.gif");
			// A new picture box replaces the designer one and sits at the panel origin. It is
			// brought to the front, then both text boxes are brought above it so they stay visible
			// over the image.
			pictureBox1=new PictureBox();
			pictureBox1.Location=new System.Drawing.Point(0,0);
			pictureBox1.Width=250;
			pictureBox1.Height=199;
			this.Controls.Add(pictureBox1);
			pictureBox1.Image=MyImage;
			pictureBox1.MouseMove+=new MouseEventHandler(pictureBox1_MouseMove);
			pictureBox1.BringToFront();
			tbA.BringToFront();
			tbB.BringToFront();
		}
		#endregion

		#region Dispose()
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Accuracy
		/// <summary>
		/// Pass-through to the Rectangle object; the panel stores no accuracy values of its own.
		/// </summary>
		public int AccuracyGrad{
			get{
				return myRectangle.AccuracyGrad;
			}
			set{
				myRectangle.AccuracyGrad=value;
			}
		}

		public int AccuracySide{
			get{
				return myRectangle.AccuracySide;
			}
			set{
				myRectangle.AccuracySide=value;
			}
		}
		#endregion

		#region GraphicElementInit()
		private void GraphicElementInit(){
			//(int L1,int T1, int R1, int B1,int L2, int T2, int R2,int B2)
			graphicElement[0]=new Element(6,114,8,16,6,114,84,92);
			graphicElement[1]=new Element(1,6,7,84,114,121,14,83);
		}
		#endregion

		#region InitializeComponent()
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RectanglePanel));
			this.lPerim = new System.Windows.Forms.Label();
			this.lSurf = new System.Windows.Forms.Label();
			this.tbA = new System.Windows.Forms.TextBox();
			this.tbB = new System.Windows.Forms.TextBox();
			this.butOk = new System.Windows.Forms.Button();
			this.butReset = new System.Windows.Forms.Button();
			this.lMouseX = new System.Windows.Forms.Label();
			this.lMouseY = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lPerim
			// 
			this.lPerim.BackColor = System.Drawing.Color.Gray;
			this.lPerim.Location = new System.Drawing.Point(98, 17);
			this.lPerim.Name = "lPerim";
			this.lPerim.Size = new System.Drawing.Size(100, 32);
			this.lPerim.TabIndex = 0;
			this.lPerim.Visible = false;
			// 
			// lSurf
			// 
			this.lSurf.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lSurf.Location = new System.Drawing.Point(180, 17);
			this.lSurf.Name = "lSurf";
			this.lSurf.TabIndex = 4;
			this.lSurf.Visible = false;
			// 
			// tbA
			// 
			this.tbA.BackColor = System.Drawing.Color.Black;
			this.tbA.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbA.ForeColor = System.Drawing.Color.White;
			this.tbA.Location = new System.Drawing.Point(173, 72);
			this.tbA.Name = "tbA";
			this.tbA.Size = new System.Drawing.Size(59, 16);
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
			this.tbB.Location = new System.Drawing.Point(172, 51);
			this.tbB.Name = "tbB";
			this.tbB.Size = new System.Drawing.Size(59, 16);
			this.tbB.TabIndex = 1;
			this.tbB.Text = "";
			this.tbB.TextChanged += new System.EventHandler(this.OnTextBoxChanged);
			this.tbB.Enter += new System.EventHandler(this.GotFocus);
			// 
			// butOk
			// 
			this.butOk.Location = new System.Drawing.Point(17, 17);
			this.butOk.Name = "butOk";
			this.butOk.TabIndex = 3;
			this.butOk.Text = "Calculate";
			this.butOk.Visible = false;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// butReset
			// 
			this.butReset.Location = new System.Drawing.Point(146, 32);
			this.butReset.Name = "butReset";
			this.butReset.TabIndex = 5;
			this.butReset.Text = "button1";
			this.butReset.Visible = false;
			this.butReset.Click += new System.EventHandler(this.butReset_Click);
			// 
			// lMouseX
			// 
			this.lMouseX.Location = new System.Drawing.Point(240, 49);
			this.lMouseX.Name = "lMouseX";
			this.lMouseX.TabIndex = 7;
			this.lMouseX.Text = "label1";
			this.lMouseX.Visible = false;
			// 
			// lMouseY
			// 
			this.lMouseY.Location = new System.Drawing.Point(321, 49);
			this.lMouseY.Name = "lMouseY";
			this.lMouseY.TabIndex = 8;
			this.lMouseY.Text = "label2";
			this.lMouseY.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(402, 49);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// RectanglePanel
			// 
			this.BackColor = System.Drawing.Color.Gray;
			this.Controls.Add(this.lMouseY);
			this.Controls.Add(this.lMouseX);
			this.Controls.Add(this.butReset);
			this.Controls.Add(this.butOk);
			this.Controls.Add(this.tbB);
			this.Controls.Add(this.tbA);
			this.Controls.Add(this.lSurf);
			this.Controls.Add(this.lPerim);
			this.Size = new System.Drawing.Size(624, 358);
			this.Text = "Form1";
			this.ResumeLayout(false);

		}
		#endregion

		#region butOk_Click()
		public void butOk_Click(object sender, System.EventArgs e){
			//ne treba mi textBox Change dogadjaj u toku kalkulacije
			//jer mi namesta property
			bOkFlag=false;
			myRectangle.RectanguleCalculate();
			bOkFlag=true;
		}
		#endregion

		#region ResetAll
		/// <summary>
		/// Clearing both boxes fires OnTextBoxChanged twice. The button is disabled last, so it
		/// ends disabled whatever those handlers set.
		/// </summary>
		public void ResetAll(){
			this.tbA.Text="";
			this.tbB.Text="";
			this.lSurf.Text=surf;
			this.lPerim.Text=perim;
			this.butOk.Enabled=false;
		}
		#endregion

		//************Metode za Event Hendlers*************
		#region OnTextBocChanged()
		private void OnTextBoxChanged(object sender, System.EventArgs e){
			// Passes the current boxes, labels and flag on every change; during butOk_Click the
			// flag is false.
			myRectangle.EnoughElemnets(this.tbA,this.tbB,this.lSurf,this.lPerim,bOkFlag);
			if(myRectangle.ButAktivate())
				this.butOk.Enabled=true;
			else
				this.butOk.Enabled=false;
		}
		#endregion

		#region butReset_Click()
		private void butReset_Click(object sender, System.EventArgs e){
			ResetAll();
		}
		#endregion

		#region pictureBox1_MouseMove()
		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e){
			this.lMouseX.Text=e.X.ToString();
			this.lMouseY.Text=e.Y.ToString();
			// tbB is tested before tbA, so if both regions hold the point, tbA ends with focus.
			if(graphicElement[1].IsOverElement(e.X,e.Y)){
				this.tbB.Focus();
				tbB.BackColor=Color.Thistle;
			}
			else
				tbB.BackColor=Color.Black;
			if(graphicElement[0].IsOverElement(e.X,e.Y)){
				this.tbA.Focus();
				this.tbA.BackColor=Color.Thistle;
			}
			else
				this.tbA.BackColor=Color.Black;
			
		}
		#endregion

		#region GotFocus()
		/// <summary>
		/// Points the parent's keyB at the box just entered. The cast throws if the parent is not a
		/// Geometry.
		/// </summary>
		private void GotFocus(object sender, System.EventArgs e){
			((Geometry)this.Parent).keyB.txtBoxRef=(TextBox)sender;
		}
		#endregion

		// ************ SetImage ******************
		private void SetImage(string asm,string namespc,string path){
			// If any argument is empty, nothing loads and MyImage stays null, so the picture box
			// shows no image.
			if (path!="" && asm!="" && namespc!="" ){
				try{
					MyImage =new Bitmap(System.Reflection.Assembly.LoadFrom(asm).GetManifestResourceStream(namespc+"."+path));							
				}
				catch(Exception){
					// On any load failure a message appears and MyImage keeps its previous value.
					MessageBox.Show("The application file "+asm+" is missing. Please reinstall the skin","System Error",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				}
			}
		}
	}
	#endregion
}
