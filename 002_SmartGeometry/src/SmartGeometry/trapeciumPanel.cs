/*
 * Builds a Windows Forms panel that lays thirteen input boxes over a trapezium picture and hands
 * them, with the caller's OK button and result labels, to a trapecium object that does the
 * geometry. Each text change asks that object whether enough values are entered, and the answer
 * enables or disables OK. OK runs the two calculation calls. Focusing a box makes it the target of
 * the parent Geometry form's keyboard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartGeometry {
	public class trapeciumPanel : System.Windows.Forms.Panel {
		private trapecium MyTrapecium;
	    private PictureBox picTrapec;
        private CustomTextBox tbB;
        private CustomTextBox tbA;
        private CustomTextBox tbM;
        private CustomTextBox tbH;
        private CustomTextBox tbAlfa;
        private CustomTextBox tbLr;
        private CustomTextBox tbRr;
        private CustomTextBox tbBeta;
        private CustomTextBox tbD1;
        private CustomTextBox tbD2;
        private CustomTextBox tbTita;
        private CustomTextBox tbAlf1;
        private CustomTextBox tbBet1;
        private Button butOk;
        private Label lSurface;
        private Label lPerimeter;
		private Panel panel1;
        private Bitmap MyImage;

		private string surf = "Surface";
		private string perim = "Perimeter";
		private bool bOkFlag=true;

		public trapeciumPanel(Button butOk, Label lSurf, Label lPerim, string surf, string perim) {
			InitializeComponent();
			this.surf = surf;
			this.perim = perim;
			this.butOk = butOk;
			this.lSurface = lSurf;
			this.lPerimeter = lPerim;
			// Must follow InitializeComponent, which creates the text boxes this object is given;
			// bOkFlag is passed by value, so it gets true here.
			MyTrapecium=new trapecium(tbA, tbB, tbH, tbM,
				tbAlfa, tbBeta, tbLr, tbRr, tbTita, tbAlf1, tbBet1, tbD1, tbD2,
				lPerimeter, lSurface, bOkFlag);
			SetImage("GeomRes.dll", Config.localPath, "Trapec.gif");
			picTrapec=new PictureBox();
			picTrapec.Location=new Point(0,0);
			picTrapec.Width=240;
			picTrapec.Height=199;
			// The picture is added after the text boxes, so it is brought forward first and then
			// each box is raised above it; reversing this order would hide the boxes.
			Controls.Add(picTrapec);
			picTrapec.Image=MyImage;
			picTrapec.BringToFront();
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
		public int AccuracyGrad
		{
			get
			{
				return this.MyTrapecium.AccuracyGrad;
			}
			set
			{
				this.MyTrapecium.AccuracyGrad=value;
			}
		}
		public int AccuracySide
		{
			get
			{
				return this.MyTrapecium.AccuracySide;
			}
			set
			{
				this.MyTrapecium.AccuracySide=value;
			}
		}
		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
			// The panel owns the loaded bitmap and frees it only on an explicit dispose.
			if (disposing && MyImage != null) MyImage.Dispose();
		}
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(trapeciumPanel));

			tbB = new CustomTextBox();
			tbM = new CustomTextBox();
			tbH = new CustomTextBox();
			tbA = new CustomTextBox();
			tbAlfa = new CustomTextBox();
			tbBeta = new CustomTextBox();
			tbRr = new CustomTextBox();
			tbLr = new CustomTextBox();
			tbBet1 = new CustomTextBox();
			tbAlf1 = new CustomTextBox();
			tbD2 = new CustomTextBox();
			tbD1 = new CustomTextBox();
			tbTita = new CustomTextBox();
			butOk = new Button();
			panel1 = new Panel();

			//
			// tbLr
			//
			this.tbLr.Location = new System.Drawing.Point(172, 24);
			this.tbLr.Multiline = true;
			this.tbLr.Size = new System.Drawing.Size(59, 16);
			this.tbLr.BackColor=System.Drawing.Color.Black;
			this.tbLr.ForeColor=System.Drawing.Color.White;
			this.tbLr.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbLr.Text="";
			this.tbLr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbLr.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbLr.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbTita
			//
			this.tbTita.Location = new System.Drawing.Point(172, 129);
			this.tbTita.Multiline = true;
			this.tbTita.Size = new System.Drawing.Size(59, 16);
			this.tbTita.BackColor=System.Drawing.Color.Black;
			this.tbTita.ForeColor=System.Drawing.Color.White;
			this.tbTita.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbTita.Text="";
			this.tbTita.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbTita.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbTita.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbB
			//
			this.tbB.Location = new System.Drawing.Point(95, 3);
			this.tbB.Multiline = true;
			this.tbB.Size = new System.Drawing.Size(59, 16);
			this.tbB.BackColor=System.Drawing.Color.Black;
			this.tbB.ForeColor=System.Drawing.Color.White;
			this.tbB.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbB.Text="";
			this.tbB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbB.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbB.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbBet1
			//
			this.tbBet1.Location = new System.Drawing.Point(172, 108);
			this.tbBet1.Multiline = true;
			this.tbBet1.Size = new System.Drawing.Size(59, 16);
			this.tbBet1.BackColor=System.Drawing.Color.Black;
			this.tbBet1.ForeColor=System.Drawing.Color.White;
			this.tbBet1.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbBet1.Text="";
			this.tbBet1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbBet1.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbBet1.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbM
			//
			this.tbM.Location = new System.Drawing.Point(17, 171);
			this.tbM.Multiline = true;
			this.tbM.Size = new System.Drawing.Size(59, 16);
			this.tbM.BackColor=System.Drawing.Color.Black;
			this.tbM.ForeColor=System.Drawing.Color.White;
			this.tbM.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbM.Text="";
			this.tbM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbM.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbM.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbAlf1
			//
			this.tbAlf1.Location = new System.Drawing.Point(172, 87);
			this.tbAlf1.Multiline = true;
			this.tbAlf1.Size = new System.Drawing.Size(59, 16);
			this.tbAlf1.BackColor=System.Drawing.Color.Black;
			this.tbAlf1.ForeColor=System.Drawing.Color.White;
			this.tbAlf1.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbAlf1.Text="";
			this.tbAlf1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbAlf1.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbAlf1.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbRr
			//
			this.tbRr.Location = new System.Drawing.Point(172, 3);
			this.tbRr.Multiline = true;
			this.tbRr.Size = new System.Drawing.Size(59, 16);
			this.tbRr.BackColor=System.Drawing.Color.Black;
			this.tbRr.ForeColor=System.Drawing.Color.White;
			this.tbRr.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbRr.Text="";
			this.tbRr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbRr.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbRr.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbH
			//
			this.tbH.Location = new System.Drawing.Point(95, 171);
			this.tbH.Multiline = true;
			this.tbH.Size = new System.Drawing.Size(59, 16);
			this.tbH.BackColor=System.Drawing.Color.Black;
			this.tbH.ForeColor=System.Drawing.Color.White;
			this.tbH.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbH.Text="";
			this.tbH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbH.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbH.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbA
			//
			this.tbA.Location = new System.Drawing.Point(18, 3);
			this.tbA.Multiline = true;
			this.tbA.Size = new System.Drawing.Size(59, 16);
			this.tbA.BackColor=System.Drawing.Color.Black;
			this.tbA.ForeColor=System.Drawing.Color.White;
			this.tbA.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbA.Text="";
			this.tbA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbA.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbA.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbD1
			//
			this.tbD1.Location = new System.Drawing.Point(172, 150);
			this.tbD1.Multiline = true;
			this.tbD1.Size = new System.Drawing.Size(59, 16);
			this.tbD1.BackColor=System.Drawing.Color.Black;
			this.tbD1.ForeColor=System.Drawing.Color.White;
			this.tbD1.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbD1.Text="";
			this.tbD1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbD1.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbD1.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbD2
			//
			this.tbD2.Location = new System.Drawing.Point(172, 171);
			this.tbD2.Multiline = true;
			this.tbD2.Size = new System.Drawing.Size(59, 16);
			this.tbD2.BackColor=System.Drawing.Color.Black;
			this.tbD2.ForeColor=System.Drawing.Color.White;
			this.tbD2.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbD2.Text="";
			this.tbD2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbD2.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbD2.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbAlfa
			//
			this.tbAlfa.Location = new System.Drawing.Point(172, 45);
			this.tbAlfa.Multiline = true;
			this.tbAlfa.Size = new System.Drawing.Size(59, 16);
			this.tbAlfa.BackColor=System.Drawing.Color.Black;
			this.tbAlfa.ForeColor=System.Drawing.Color.White;
			this.tbAlfa.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbAlfa.Text="";
			this.tbAlfa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbAlfa.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbAlfa.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// tbBeta
			//
			this.tbBeta.Location = new System.Drawing.Point(172, 66);
			this.tbBeta.Multiline = true;
			this.tbBeta.Size = new System.Drawing.Size(59, 16);
			this.tbBeta.BackColor=System.Drawing.Color.Black;
			this.tbBeta.ForeColor=System.Drawing.Color.White;
			this.tbBeta.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbBeta.BackColor=System.Drawing.Color.Black;
			this.tbBeta.ForeColor=System.Drawing.Color.White;
			this.tbBeta.Font=new Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.tbBeta.Text="";
			this.tbBeta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbBeta.GotFocus += new System.EventHandler(this.GotFocus);
			this.tbBeta.TextChanged += new System.EventHandler(this.onTextBoxChanged);
			//
			// butOk
			//
			this.butOk.Enabled = false;
			this.butOk.Location = new System.Drawing.Point(32, 208);
            this.butOk.Text="OK";
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			//
			// trapeciumPanel
			//
			this.Controls.Add(this.tbM);
			this.Controls.Add(this.tbA);
			this.Controls.Add(this.tbB);
			this.Controls.Add(this.tbH);
			this.Controls.Add(this.tbAlfa);
			this.Controls.Add(this.tbBeta);
			this.Controls.Add(this.tbLr);
			this.Controls.Add(this.tbRr);
			this.Controls.Add(this.tbTita);
			this.Controls.Add(this.tbD1);
			this.Controls.Add(this.tbD2);
			this.Controls.Add(this.tbAlf1);
			this.Controls.Add(this.tbBet1);
			this.Controls.Add(this.lSurface);
			this.Controls.Add(this.lPerimeter);
			this.Location = new System.Drawing.Point(24, 24);
			this.Size = new System.Drawing.Size(240, 220);

		}
		public void butOk_Click(object sender, EventArgs e){
			// While the calculations run, any text-change handler fired in between passes false to
			// enoughElemnets; the flag is restored afterwards.
			bOkFlag=false;
			MyTrapecium.trapeciumCalculate();
			MyTrapecium.trapeciumCalc();
			bOkFlag=true;
		}
		public void resetAll() {
			tbA.Text = "";
			tbB.Text = "";
			tbH.Text = "";
			tbM.Text = "";
			tbAlfa.Text = "";
			tbBeta.Text = "";
			tbLr.Text = "";
			tbRr.Text = "";
			tbTita.Text = "";
			tbAlf1.Text = "";
			tbBet1.Text = "";
			tbD1.Text = "";
			tbD2.Text = "";
			lSurface.Text = surf;
			lPerimeter.Text = perim;
			// Clearing the boxes fires onTextBoxChanged, which may set Enabled, so the button is
			// disabled last.
			butOk.Enabled = false;
		}
		public void setText() {
			tbA.Text = "a";
			tbB.Text = "b";
			tbH.Text = "H";
			tbM.Text = "M";
			tbAlfa.Text = "Alfa";
			tbBeta.Text = "Beta";
			tbLr.Text = "lr";
			tbRr.Text = "rr";
			tbTita.Text = "tita";
			tbAlf1.Text = "alf1";
			tbBet1.Text = "bet1";
			tbD1.Text = "d1";
			tbD2.Text = "d2";
		}
		private void butReset_Click(object sender, System.EventArgs e) {
			resetAll();
		}
		private void onTextBoxChanged(object sender, System.EventArgs e) {
			MyTrapecium.enoughElemnets(tbA, tbB, tbH, tbM,
				tbAlfa, tbBeta, tbLr, tbRr, tbTita, tbAlf1, tbBet1, tbD1, tbD2,
				lSurface, lPerimeter, bOkFlag);
			// The button follows butAktivate on every change, not only when an entry completes the
			// set.
			if(MyTrapecium.butAktivate())
				butOk.Enabled = true;
			else
				butOk.Enabled = false;
		}
		/// <summary>
		/// The cast throws InvalidCastException if the panel's parent is not a Geometry form.
		/// </summary>
		public void GotFocus(object sender, System.EventArgs e) {
			((Geometry)Parent).keyB.txtBoxRef = (CustomTextBox)sender;
		}
		private void SetImage(string asm, string namespc, string path) {
			// If any argument is empty, or loading fails after the message, MyImage stays null and
			// the picture box shows nothing.
			if (path != "" && asm != "" && namespc != "") {
				try {
					// Loads the file at namespc + "\\" + asm and reads the resource named
					// "GeomRes." + path, e.g. "GeomRes.Trapec.gif".
					this.MyImage = new Bitmap(System.Reflection.Assembly.LoadFrom(namespc + "\\" + asm).GetManifestResourceStream("GeomRes." + path));
				} catch (Exception) {
					MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin", "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}
	}
}
