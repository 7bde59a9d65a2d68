/*
 * Shows a parallelogram picture with nine input boxes laid over it and hands every edit to a
 * parallel object, which receives the boxes and the two result labels when it is built. Each text
 * change calls enoughElemnets with all nine boxes and then enables or disables the caller's OK
 * button from butAktivate. butOk_Click runs the calculation with bOkFlag cleared. Focusing a box
 * tells the parent Geometry form's keyB which box to type into, and resetAll clears the boxes and
 * restores the caller's captions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
namespace SmartGeometry
{
	/// <summary>
	/// Summary description for parallelogramPanel.
	/// </summary>
	/// 
    public class parallelogramPanel:Panel
	{
		#region Variabels
		private parallel myParallelogram;
		private Panel panel1;
		private PictureBox picParallel;
		private CustomTextBox tbHa;
		private CustomTextBox tbHb;
		private CustomTextBox tbD1;
		private CustomTextBox tbTita;
		private CustomTextBox tbD2;
		private CustomTextBox tbB;
		private CustomTextBox tbBeta;
		private CustomTextBox tbA;
		private CustomTextBox tbAlfa;
		private Label lPerimeter;
		private Label lSurface;
		private Button butOk;
		private Bitmap MyImage;

        //ba sa srediswa skin-ot
        private string surf = "Surface";
        private string perim = "Perimeter";
        //za algoritamot i logikata

        private bool bOkFlag = true;

		#endregion
        public parallelogramPanel(Button butOk, Label lSurf, Label lPerim, string surf, string perim)
		{
			// Runs first so that the text boxes exist before they are handed to parallel and
			// brought to front.
			InitializeComponent(); 

            //za sredenie na skin-ot kako
            this.surf = surf;
            this.perim = perim;
            this.butOk = butOk;
			lSurface = lSurf;
			lPerimeter = lPerim;
            // The OK button and labels stored above belong to the caller, so results and enabling
            // land on controls owned outside this panel.
            myParallelogram = new parallel(tbHa, tbHb, tbB, tbHb, tbAlfa, tbBeta, tbD1, tbD2, tbTita, lSurface, lPerimeter);
            SetImage("GeomRes.dll", Config.localPath, "Parallel.gif");
            picParallel = new PictureBox();
            picParallel.Location = new Point(0, 0);
            picParallel.Width = 240;
            picParallel.Height = 199;
            
            // The picture is added after the boxes and would hide them; bringing it to front and
            // then each box in turn keeps every box above it.
            this.Controls.Add(picParallel);
			picParallel.Image = MyImage;
			picParallel.BringToFront();
			tbA.BringToFront(); 
			tbAlfa.BringToFront();
			tbB.BringToFront();
			tbBeta.BringToFront();
			tbD1.BringToFront();
			tbD2.BringToFront();
			tbHa.BringToFront();
			tbHb.BringToFront();
			tbTita.BringToFront();

		
		}


        public int AccuracyGrad
        {
            get { return myParallelogram.AccuracyGrad; }
            set { myParallelogram.AccuracyGrad = value; }
        }
        public int AccuracySide
        {
            get { return myParallelogram.AccuracySide; }
            set { myParallelogram.AccuracySide = value; }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			// The bitmap is created by SetImage and owned by this panel, so it is released here.
			if (disposing && MyImage != null) MyImage.Dispose();
		}

		

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.tbAlfa = new CustomTextBox();
			this.tbA = new CustomTextBox();
			this.tbBeta = new CustomTextBox();
			this.tbB = new CustomTextBox();
			this.tbD2 = new CustomTextBox();
			this.tbTita = new CustomTextBox();
			this.tbD1 = new CustomTextBox();
			this.tbHb = new CustomTextBox();
			this.tbHa = new CustomTextBox();
			this.butOk = new Button();

			this.Controls.Add(this.lSurface);
			this.Controls.Add(this.lPerimeter);
			
			this.Controls.Add(this.tbAlfa);
			this.Controls.Add(this.tbA);
			this.Controls.Add(this.tbBeta);
			this.Controls.Add(this.tbB);
			this.Controls.Add(this.tbD2);
			this.Controls.Add(this.tbTita);
			this.Controls.Add(this.tbD1);
			this.Controls.Add(this.tbHb);
			this.Controls.Add(this.tbHa);

			this.Size = new Size(240, 240);

			// 
			// tbAlfa
			// 
            this.tbAlfa.Location = new System.Drawing.Point(172, 3);
            this.tbAlfa.Multiline = true;
            this.tbAlfa.Size = new System.Drawing.Size(59, 16);
            this.tbAlfa.BackColor = Color.Black;
            this.tbAlfa.ForeColor = Color.White;
            this.tbAlfa.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbAlfa.Text = "";
			this.tbAlfa.TextAlign = HorizontalAlignment.Center;
			this.tbAlfa.GotFocus+=new EventHandler(GotFocus);
			this.tbAlfa.TextChanged+=new EventHandler(onTextChanged);
			// 
			// tbA
			// 
			this.tbA.Location = new System.Drawing.Point(17, 3);
			this.tbA.Multiline = true;
            this.tbA.Size = new System.Drawing.Size(59, 16);
            this.tbA.BackColor = Color.Black;
            this.tbA.ForeColor = Color.White;
            this.tbA.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbA.Text = "";
			this.tbA.TextAlign = HorizontalAlignment.Center;
			this.tbA.GotFocus+=new EventHandler(GotFocus);
			this.tbA.TextChanged+=new EventHandler(onTextChanged);
			// 
			// tbBeta
			// 
			this.tbBeta.Location = new System.Drawing.Point(172, 24);
			this.tbBeta.Multiline = true;
            this.tbBeta.Size = new System.Drawing.Size(59, 16);
            this.tbBeta.BackColor = Color.Black;
            this.tbBeta.ForeColor = Color.White;
            this.tbBeta.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbBeta.Text = "";
			this.tbBeta.TextAlign = HorizontalAlignment.Center;
			this.tbBeta.GotFocus+=new EventHandler(GotFocus);
			this.tbBeta.TextChanged+=new EventHandler(onTextChanged);
			// 
			// tbB
			// 
			this.tbB.Location = new System.Drawing.Point(95, 3);
			this.tbB.Multiline = true;
            this.tbB.Size = new System.Drawing.Size(59, 16);
            this.tbB.BackColor = Color.Black;
            this.tbB.ForeColor = Color.White;
            this.tbB.Font = new Font("Tahoma", 8.0f, FontStyle.Regular); 
            this.tbB.Text = "";
			this.tbB.TextAlign = HorizontalAlignment.Center;
			this.tbB.GotFocus+=new EventHandler(GotFocus);
			this.tbB.TextChanged+=new EventHandler(onTextChanged);
			
			// 
			// tbD2
			// 
			this.tbD2.Location = new System.Drawing.Point(172, 67);
			this.tbD2.Multiline = true;
            this.tbD2.Size = new System.Drawing.Size(59, 16);
            this.tbD2.BackColor = Color.Black;
            this.tbD2.ForeColor = Color.White;
            this.tbD2.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbD2.Text = "";
			this.tbD2.TextAlign = HorizontalAlignment.Center;
			this.tbD2.GotFocus+=new EventHandler(GotFocus);
			this.tbD2.TextChanged+=new EventHandler(onTextChanged);
			// 
			// tbTita
			// 
			this.tbTita.Location = new System.Drawing.Point(172, 45);
			this.tbTita.Multiline = true;
            this.tbTita.Size = new System.Drawing.Size(59, 16);
            this.tbTita.BackColor = Color.Black;
            this.tbTita.ForeColor = Color.White;
            this.tbTita.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbTita.Text = "";
			this.tbTita.TextAlign = HorizontalAlignment.Center;
			this.tbTita.GotFocus+=new EventHandler(GotFocus);
			this.tbTita.TextChanged+=new EventHandler(onTextChanged);
			// 
			// tbD1
			// 
			this.tbD1.Location = new System.Drawing.Point(172, 89);
			this.tbD1.Multiline = true;
            this.tbD1.Size = new System.Drawing.Size(59, 16);
            this.tbD1.BackColor = Color.Black;
            this.tbD1.ForeColor = Color.White;
            this.tbD1.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbD1.Text = "";
			this.tbD1.TextAlign = HorizontalAlignment.Center;
			this.tbD1.GotFocus+=new EventHandler(GotFocus);
			this.tbD1.TextChanged+=new EventHandler(onTextChanged);
			// 
			// tbHb
			// 
			this.tbHb.Location = new System.Drawing.Point(172, 131);
			this.tbHb.Multiline = true;
            this.tbHb.Size = new System.Drawing.Size(59, 16);
            this.tbHb.BackColor = Color.Black;
            this.tbHb.ForeColor = Color.White;
            this.tbHb.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbHb.Text = "";
			this.tbHb.TextAlign = HorizontalAlignment.Center;
			this.tbHb.GotFocus+=new EventHandler(GotFocus);
			this.tbHb.TextChanged+=new EventHandler(onTextChanged);
			// 
			// tbHa
			// 
			this.tbHa.Location = new System.Drawing.Point(172, 110);
			this.tbHa.Multiline = true;
            this.tbHa.Size = new System.Drawing.Size(59, 16);
            this.tbHa.BackColor = Color.Black;
            this.tbHa.ForeColor = Color.White;
            this.tbHa.Font = new Font("Tahoma", 8.0f, FontStyle.Regular);
            this.tbHa.Text = "";
			this.tbHa.TextAlign = HorizontalAlignment.Center;
			this.tbHa.GotFocus+=new EventHandler(GotFocus);
			this.tbHa.TextChanged+=new EventHandler(onTextChanged);
			
			// 
			// butOk
			// 
			this.butOk.Location = new System.Drawing.Point(16, 256);
            this.butOk.Text = "OK";

		}
		#endregion
		/// <summary>
		/// Runs on every edit in any of the nine boxes. bOkFlag is false only while butOk_Click is
		/// calculating, so a change raised then is passed on with false.
		/// </summary>
		private void onTextChanged(object sender, EventArgs e)
		{
                myParallelogram.enoughElemnets(tbA, tbHa, tbB, tbHb,
                                                tbAlfa, tbBeta,
                                                tbD1, tbD2, tbTita, 
                                                lSurface, lPerimeter,
                                               bOkFlag);
                if (myParallelogram.butAktivate())
                    butOk.Enabled = true;
                else
                    butOk.Enabled = false;
        }

		private void butReset_Click(object sender, EventArgs e)
		{
			resetAll();
		}

        public void resetAll()
		{
            // Each box whose text actually changes raises TextChanged and re-runs the check; the
            // button is disabled last so that it always ends disabled.
            tbA.Text = "";
            tbB.Text = "";
            tbHa.Text = "";
            tbHb.Text = "";
            tbAlfa.Text = "";
            tbBeta.Text = "";
            tbD1.Text = "";
            tbD2.Text = "";
            tbTita.Text = "";
            lSurface.Text = surf;//"Surface";
            lPerimeter.Text = perim;//"Perimeter";
            butOk.Enabled = false;
		}
		
		public void butOk_Click (object sender, EventArgs e)
        {
            bOkFlag = false;
			myParallelogram.parallelogramCalculate();
            bOkFlag = true;
			
		}

		 public void GotFocus(object sender, EventArgs e)
		{
			// The panel must be a direct child of a Geometry form, otherwise this cast throws
			// InvalidCastException.
			Geometry Form = ((Geometry)this.Parent);
			Form.keyB.txtBoxRef = (CustomTextBox)sender;
		}


        private void SetImage(string asm, string namespc, string path)
        {
            if (path != "" && asm!="" && namespc!="")
            {
                try
                {
                    // Reads the resource "GeomRes." + path, for example GeomRes.Parallel.gif, from
                    // the assembly file at namespc\asm. On any failure the message is shown and
                    // MyImage stays null, so the picture box stays empty.
                    MyImage = new Bitmap ( Assembly.LoadFrom(namespc + "\\" + asm).GetManifestResourceStream("GeomRes." + path));
                }
                catch (Exception)
                {
                    MessageBox.Show("The application file " + asm + " is missing. Please reinstall the skin", "System Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
		
	}
}
