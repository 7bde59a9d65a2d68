/*
 * Shows a rectangle picture with two side boxes over it and connects them to a Rectangle that
 * reads, checks and colours them. Every text change runs enoughElemnets and sets the caller's OK
 * button from butAktivate. butOk_Click writes surface and perimeter into the caller's labels with
 * bOkFlag cleared, so recolouring is skipped for any change raised during it. GotFocus points the
 * parent Geometry form's keyboard at the focused box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace SmartGeometry
{
	/// <summary>
	/// Summary description for rectanglePanel.
	/// </summary>
	public class rectanglePanel:Panel
	{
		#region Variabels
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.Label lSurf;
		private CustomTextBox tbA;
		private CustomTextBox tbB;
		private System.Windows.Forms.Label lPerim;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox picRect;
		
		private Bitmap MyImage;
		private Rectangle MyRectangle;

        //ba sa srediswa skin-ot// defaultni vrednosti
        private string surf = "Surface";
        private string perim = "Perimeter";

        //za algoritamot i logikata
        private bool bOkFlag = true;
		#endregion
        public rectanglePanel(Button butOk, Label lSurf, Label lPerim,  string surf, string perim)
		{
			InitializeComponent();
			// The caller's button and labels replace the ones made in InitializeComponent, and
			// MyRectangle is built afterwards so that it writes into the caller's labels.
			this.butOk = butOk;
			this.lSurf = lSurf;
			this.lPerim = lPerim;
            //za sredenie na skin-ot kako
            this.surf = surf;
            this.perim = perim;

			// Both boxes start empty, so the Rectangle begins with both sides at 0.
			MyRectangle = new Rectangle(tbA, tbB,lSurf, lPerim);
            SetImage("GeomRes.dll", Config.localPath , "rectangle.gif");
            picRect = new PictureBox();
            picRect.Location = new Point(0, 0);
            picRect.Width = 240;
            picRect.Height = 199;
            
            this.Controls.Add(picRect);
            picRect.Image = MyImage;
			// The picture is brought to front first and then both boxes, so the boxes stay visible
			// above it.
			picRect.BringToFront();
			tbA.BringToFront();
			tbB.BringToFront();
		}
        public int AccuracyGrad
        {
            get { return MyRectangle.AccuracyGrad; }
            set { MyRectangle.AccuracyGrad = value; }
        }
        public int AccuracySide
        {
            get { return MyRectangle.AccuracySide; }
            set { MyRectangle.AccuracySide = value; }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			if (disposing && MyImage != null) MyImage.Dispose();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.butOk = new System.Windows.Forms.Button();
			this.tbA = new CustomTextBox();
			this.tbB = new CustomTextBox(); 
			this.panel1 = new System.Windows.Forms.Panel();
			// 
			// butOk
			// 
			this.butOk.Enabled = false; 
			this.butOk.Location = new System.Drawing.Point(16, 232);
            this.butOk.Text = "OK";
			this.butOk.Click+=new EventHandler(butOk_Click);
			// 
			// tbA
			// 
			this.tbA.Location = new System.Drawing.Point(172, 70);
			this.tbA.Multiline = true; 
            this.tbA.Size = new System.Drawing.Size(59, 16);
            this.tbA.Text = "";
            this.tbA.BackColor = Color.Black;
            this.tbA.ForeColor = Color.White;
            this.tbA.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
			
			this.tbA.TextAlign = HorizontalAlignment.Center;
			this.tbA.GotFocus+=new EventHandler(GotFocus);
			this.tbA.TextChanged+=new EventHandler(onTextBoxChanged);
			// 
			// tbB
			// 
			this.tbB.Location = new System.Drawing.Point(172, 49);
			this.tbB.Multiline = true; 
            this.tbB.Size = new System.Drawing.Size(59, 16);
            this.tbB.Text = "";
            this.tbB.BackColor = Color.Black;
            this.tbB.ForeColor = Color.White;
            this.tbB.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
			this.tbB.TextAlign = HorizontalAlignment.Center;
			this.tbB.GotFocus+=new EventHandler(GotFocus);
			this.tbB.TextChanged+=new EventHandler(onTextBoxChanged);
			this.Controls.Add(this.lPerim);
			this.Controls.Add(this.lSurf);
			this.Controls.Add(this.tbB);
			this.Controls.Add(this.tbA);
			this.Location = new System.Drawing.Point(0, 100);
			this.Size = new System.Drawing.Size(208, 200);

		}
		#endregion

		public void butOk_Click(object sender, EventArgs e)
		{
			bOkFlag = false;
			MyRectangle.rectanguleCalculate();
            bOkFlag = true;
		}
		
		public void resetAll()
		{
			// Clearing a box that holds text raises TextChanged, which re-reads that side as 0 and
			// colours the boxes black. The button is then disabled and the labels get the caller's
			// captions.
			tbA.Text = "";
			tbB.Text = "";
            lSurf.Text = surf;//"Surface";
            lPerim.Text = perim;//"Perimeter";
			butOk.Enabled = false;
		}
		private void butReset_Click(object sender, EventArgs e)
		{
			resetAll();
		}
		
		/// <summary>
		/// Example: A = "3" with B empty leaves the button disabled; typing "4" in B enables it and
		/// colours both boxes DarkMagenta.
		/// </summary>
		private void onTextBoxChanged(object sender, EventArgs e)
		{
			MyRectangle.enoughElemnets(tbA,tbB,lSurf,lPerim, bOkFlag);
			if (MyRectangle.butAktivate())
				butOk.Enabled = true;
			else
				butOk.Enabled = false;

		}

        private void SetImage(string asm, string namespc, string path)
        {
            if (path != "" && asm != "" && namespc!="")
            {
                try
                {
                    // Any failure loading GeomRes.rectangle.gif from namespc\asm is shown in a
                    // message and leaves MyImage null.
                    MyImage = new Bitmap(Assembly.LoadFrom(namespc + "\\" + asm).GetManifestResourceStream("GeomRes." + path));
                }
                catch (Exception)
                {
                    MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin", "System Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

		public void GotFocus(object sender, EventArgs e)
		{
			// Throws InvalidCastException unless the panel sits directly in a Geometry form.
			Geometry Form = ((Geometry)this.Parent);
			Form.keyB.txtBoxRef = (CustomTextBox)sender;
		}
	}
}
