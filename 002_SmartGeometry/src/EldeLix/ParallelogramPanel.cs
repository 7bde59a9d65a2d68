/*
 * Builds a WinForms panel where a user types parallelogram values into nine borderless text boxes
 * laid over a picture of the figure, and a shared Parallelogram object computes surface and
 * perimeter. The constructor creates the designer controls, swaps in the caller's button and
 * labels, builds the Parallelogram from those controls, then loads the picture from a resource
 * assembly and stacks the boxes above it. Each text change asks the Parallelogram whether enough
 * values are given and enables or disables the button to match. Moving the mouse over parts of the
 * picture focuses and highlights the matching box, and entering a box passes it to the parent
 * Geometry's keyB.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SmartGeometry;
using System.Drawing.Imaging; 
using System.Reflection;

namespace EldeLix
{
	public class ParallelogramPanel : System.Windows.Forms.Panel
	{
		private Parallelogram myParallelogram;
		private string surf="Surface";
		private string perim="Perimeter" ;
		/// <summary>
		/// Stays true except while butOk_Click runs, so a TextChanged raised during
		/// ParallelogramCalculate passes false to EnoughElements.
		/// </summary>
		private bool bOkFlag = true;
		/// <summary>
		/// Hit areas on the picture, one per text box in the order checked by
		/// picParallelogram_MouseMove: index 0 to tbA through index 8 to tbHb.
		/// </summary>
		private Element[] graphicElement = new Element[9];
		private System.Windows.Forms.TextBox tbA;
		private System.Windows.Forms.TextBox tbB;
		private System.Windows.Forms.TextBox tbAlfa;
		private System.Windows.Forms.TextBox tbBeta;
		private System.Windows.Forms.TextBox tbTita;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.Button butReset;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lPerimeter;
		private System.Windows.Forms.Label lSurface;
		private System.Windows.Forms.Label lMouseX;
		private System.Windows.Forms.Label lMouseY;
		private System.Windows.Forms.TextBox tbD2;
		private System.Windows.Forms.TextBox tbD1;
		private System.Windows.Forms.TextBox tbHa;
		private System.Windows.Forms.TextBox tbHb;
		private System.Windows.Forms.PictureBox picParallelogram;
		Bitmap MyImage;
		/// <summary>
		/// The caller's button and labels replace the designer-made ones. Those designer-made
		/// controls stay in Controls but hidden, and the Click handler from InitializeComponent is
		/// attached only to the designer button.
		/// </summary>
		public ParallelogramPanel(System.Windows.Forms.Button butOk, 
									System.Windows.Forms.Label lSurf, 
									System.Windows.Forms.Label lPerim, 
									string surf,
									string perim
									) 
		{
			InitializeComponent();
			GraphicElementInit();
			this.surf=surf;
			this.perim=perim;

			this.butOk = butOk;
			this.lSurface = lSurf;
			this.lPerimeter = lPerim;


			// Must run after the replacements above so the Parallelogram reads and writes the
			// caller's labels rather than the hidden ones.
			myParallelogram = new Parallelogram(tbA, tbHa, tbB, tbHb, tbAlfa, tbBeta, tbD1, tbD2, tbTita, lSurface, lPerimeter);
			

			// The resource assembly is looked for beside the executing assembly, and any "file:\"
			// prefix is removed from the directory.
			string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			path =  path.Replace("file:\\","");
			
			SetImage (path + "\\GeomRes.dll","GeomRes", "Parallel.gif");
			// A new PictureBox replaces the one from InitializeComponent, which was never added to
			// Controls. If SetImage failed, MyImage is null and the box shows nothing.
			this.picParallelogram = new System.Windows.Forms.PictureBox();
			this.picParallelogram.Location = new System.Drawing.Point(0, 0);
			this.picParallelogram.Width =  245;
			this.picParallelogram.Height = 199;			
			this.Controls.Add(this.picParallelogram);
			picParallelogram.Image = MyImage;
			picParallelogram.MouseMove += new System.Windows.Forms.MouseEventHandler(picParallelogram_MouseMove);
			picParallelogram.BringToFront();
			
			// The picture was just brought to the front, so each box must be raised again or the
			// image would cover it.
			this.tbA.BringToFront();
			this.tbAlfa.BringToFront();
			this.tbB.BringToFront();
			this.tbBeta.BringToFront();
			this.tbD1.BringToFront();
			this.tbD2.BringToFront();
			this.tbHa.BringToFront();
			this.tbHb.BringToFront();
			this.tbTita.BringToFront();
		}
		
		private void GraphicElementInit()
		{
			

			graphicElement[0] = new Element (39, 132, 5, 8, 0, 95, 108, 111);
			graphicElement[1] = new Element (5, 20, 54, 90, 20, 32, 22, 57, 99, 104, 56, 98, 104, 128, 19, 56);
			graphicElement[2] = new Element (6, 13, 98, 106,120, 126, 9, 17); 
			graphicElement[3] = new Element (87, 95, 99, 106);
			graphicElement[4] = new Element (59, 67, 60, 68);
			graphicElement[5] = new Element (42, 64, 20, 55, 72, 90, 66, 99);
			graphicElement[6] = new Element (15, 35, 86, 99, 40, 55, 67, 80, 68, 100, 32, 57, 119, 120, 17, 25);
			graphicElement[7] = new Element (37, 40, 13, 73, 36, 40, 83, 103);
			graphicElement[8] = new Element (44, 96, 10, 27);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		

		private void InitializeComponent()
		{
		
			this.tbA = new System.Windows.Forms.TextBox();
			this.tbB = new System.Windows.Forms.TextBox();
			this.tbAlfa = new System.Windows.Forms.TextBox();
			this.tbBeta = new System.Windows.Forms.TextBox();
			this.tbTita = new System.Windows.Forms.TextBox();
			this.tbHa = new System.Windows.Forms.TextBox();
			this.tbHb = new System.Windows.Forms.TextBox();
			this.tbD1 = new System.Windows.Forms.TextBox();
			this.tbD2 = new System.Windows.Forms.TextBox();
			this.butOk = new System.Windows.Forms.Button();
			this.butReset = new System.Windows.Forms.Button();
			this.lPerimeter = new System.Windows.Forms.Label();
			this.lSurface = new System.Windows.Forms.Label();
			this.lMouseX = new System.Windows.Forms.Label();
			this.lMouseY = new System.Windows.Forms.Label();
			this.picParallelogram = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// tbA
			// 
			this.tbA.BackColor = System.Drawing.Color.Black;
			this.tbA.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbA.ForeColor = System.Drawing.Color.White;
			this.tbA.Location = new System.Drawing.Point(17, 3);
			this.tbA.Name = "tbA";
			this.tbA.Size = new System.Drawing.Size(59, 16);
			this.tbA.TabIndex = 0;
			this.tbA.Text = "";
			this.tbA.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbA.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbB
			// 
			this.tbB.BackColor = System.Drawing.Color.Black;
			this.tbB.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbB.ForeColor = System.Drawing.Color.White;
			this.tbB.Location = new System.Drawing.Point(95, 3);
			this.tbB.Name = "tbB";
			this.tbB.Size = new System.Drawing.Size(59, 16);
			this.tbB.TabIndex = 1;
			this.tbB.Text = "";
			this.tbB.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbB.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbAlfa
			// 
			this.tbAlfa.BackColor = System.Drawing.Color.Black;
			this.tbAlfa.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbAlfa.ForeColor = System.Drawing.Color.White;
			this.tbAlfa.Location = new System.Drawing.Point(172, 3);
			this.tbAlfa.Name = "tbAlfa";
			this.tbAlfa.Size = new System.Drawing.Size(59, 16);
			this.tbAlfa.TabIndex = 2;
			this.tbAlfa.Text = "";
			this.tbAlfa.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbAlfa.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbBeta
			// 
			this.tbBeta.BackColor = System.Drawing.Color.Black;
			this.tbBeta.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbBeta.ForeColor = System.Drawing.Color.White;
			this.tbBeta.Location = new System.Drawing.Point(172, 24);
			this.tbBeta.Name = "tbBeta";
			this.tbBeta.Size = new System.Drawing.Size(59, 16);
			this.tbBeta.TabIndex = 3;
			this.tbBeta.Text = "";
			this.tbBeta.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbBeta.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbTita
			// 
			this.tbTita.BackColor = System.Drawing.Color.Black;
			this.tbTita.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbTita.ForeColor = System.Drawing.Color.White;
			this.tbTita.Location = new System.Drawing.Point(172, 45);
			this.tbTita.Name = "tbTita";
			this.tbTita.Size = new System.Drawing.Size(59, 16);
			this.tbTita.TabIndex = 4;
			this.tbTita.Text = "";
			this.tbTita.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbTita.Enter += new System.EventHandler(this.GotFocus);

			// 
			// tbHa
			// 
			this.tbHa.BackColor = System.Drawing.Color.Black;
			this.tbHa.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbHa.ForeColor = System.Drawing.Color.White;
			this.tbHa.Location = new System.Drawing.Point(172, 110);
			this.tbHa.Name = "tbHa";
			this.tbHa.Size = new System.Drawing.Size(59, 16);
			this.tbHa.TabIndex = 7;
			this.tbHa.Text = "";
			this.tbHa.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbHa.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbHb
			// 
			this.tbHb.BackColor = System.Drawing.Color.Black;
			this.tbHb.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbHb.ForeColor = System.Drawing.Color.White;
			this.tbHb.Location = new System.Drawing.Point(172, 131);
			this.tbHb.Name = "tbHb";
			this.tbHb.Size = new System.Drawing.Size(59, 16);
			this.tbHb.TabIndex = 8;
			this.tbHb.Text = "";
			this.tbHb.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbHb.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbD1
			// 
			this.tbD1.BackColor = System.Drawing.Color.Black;
			this.tbD1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbD1.ForeColor = System.Drawing.Color.White;
			this.tbD1.Location = new System.Drawing.Point(172, 89);
			this.tbD1.Name = "tbD1";
			this.tbD1.Size = new System.Drawing.Size(59, 16);
			this.tbD1.TabIndex = 6;
			this.tbD1.Text = "";
			this.tbD1.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbD1.Enter += new System.EventHandler(this.GotFocus);
			// 
			// tbD2
			// 
			this.tbD2.BackColor = System.Drawing.Color.Black;
			this.tbD2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbD2.ForeColor = System.Drawing.Color.White;
			this.tbD2.Location = new System.Drawing.Point(172, 67);
			this.tbD2.Name = "tbD2";
			this.tbD2.Size = new System.Drawing.Size(59, 16);
			this.tbD2.TabIndex = 5;
			this.tbD2.Text = "";
			this.tbD2.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.tbD2.Enter += new System.EventHandler(this.GotFocus);
			// 
			// butOk
			// 
			this.butOk.Location = new System.Drawing.Point(567, 216);
			this.butOk.Name = "butOk";
			this.butOk.TabIndex = 9;
			this.butOk.Text = "Calculate";
			this.butOk.Visible = false;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// butReset
			// 
			this.butReset.Location = new System.Drawing.Point(280, 56);
			this.butReset.Name = "butReset";
			this.butReset.TabIndex = 10;
			this.butReset.Text = "button1";
			this.butReset.Visible = false;
			this.butReset.Click += new System.EventHandler(this.butReset_Click);
			// 
			// lPerimeter
			// 
			this.lPerimeter.BackColor = System.Drawing.SystemColors.Info;
			this.lPerimeter.Location = new System.Drawing.Point(92, 17);
			this.lPerimeter.Name = "lPerimeter";
			this.lPerimeter.TabIndex = 11;
			this.lPerimeter.Visible = false;
			// 
			// lSurface
			// 
			this.lSurface.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lSurface.Location = new System.Drawing.Point(226, 16);
			this.lSurface.Name = "lSurface";
			this.lSurface.TabIndex = 12;
			this.lSurface.Visible = false;
			// 
			// lMouseX
			// 
			this.lMouseX.Location = new System.Drawing.Point(172, 253);
			this.lMouseX.Name = "lMouseX";
			this.lMouseX.TabIndex = 14;
			this.lMouseX.Text = "label1";
			this.lMouseX.Visible = false;
			// 
			// lMouseY
			// 
			this.lMouseY.Location = new System.Drawing.Point(279, 56);
			this.lMouseY.Name = "lMouseY";
			this.lMouseY.TabIndex = 15;
			this.lMouseY.Text = "label2";
			this.lMouseY.Visible = false;
			// 
			// picParallelogram
			// 
			this.picParallelogram.Location = new System.Drawing.Point(532, 56);
			this.picParallelogram.Name = "picParallelogram";
			this.picParallelogram.TabIndex = 0;
			this.picParallelogram.TabStop = false;
			// 
			// ParallelogramPanel
			// 
			this.BackColor = System.Drawing.Color.Gray;
			this.Controls.Add(this.lMouseY);
			this.Controls.Add(this.lMouseX);
			this.Controls.Add(this.lSurface);
			this.Controls.Add(this.lPerimeter);
			this.Controls.Add(this.butReset);
			this.Controls.Add(this.butOk);
			this.Controls.Add(this.tbD2);
			this.Controls.Add(this.tbD1);
			this.Controls.Add(this.tbHb);
			this.Controls.Add(this.tbHa);
			this.Controls.Add(this.tbTita);
			this.Controls.Add(this.tbBeta);
			this.Controls.Add(this.tbAlfa);
			this.Controls.Add(this.tbB);
			this.Controls.Add(this.tbA);
			this.Size = new System.Drawing.Size(240, 240);
			this.Text = "Form1";
			this.ResumeLayout(false);

		}
		#endregion

		public int AccuracyGrad
		{
			get { return myParallelogram.AccuracyGrad; }
			set	{ myParallelogram.AccuracyGrad = value; }
		}
		public int AccuracySide
		{
			get { return myParallelogram.AccuracySide; }
			set	{ myParallelogram.AccuracySide = value; }
		}
		
		/// <summary>
		/// Runs for every keystroke in any of the nine boxes, so the button state always follows
		/// the current contents.
		/// </summary>
		private void OnTextChanged(object sender, System.EventArgs e)
		{
			myParallelogram.EnoughElements(tbA, tbHa, tbB, tbHb, tbAlfa, tbBeta, tbD1, tbD2, tbTita, lSurface, lPerimeter, bOkFlag) ;
			if (myParallelogram.ButAktivate())  
				this.butOk.Enabled = true;
			else
				this.butOk.Enabled = false;
		}
		/// <summary>
		/// Clears all inputs and puts the caption strings given to the constructor back on the
		/// result labels. Each cleared box also raises OnTextChanged, and the button is then
		/// disabled explicitly.
		/// </summary>
		public void ResetAll()
		{
			this.tbA.Text = "";
			this.tbB.Text = "";
			this.tbHa.Text = "";
			this.tbHb.Text = "";
			this.tbAlfa.Text = "";
			this.tbBeta.Text = "";
			this.tbD1.Text = "";
			this.tbD2.Text = "";
			this.tbTita.Text = "";
			this.lSurface.Text = surf;
			this.lPerimeter.Text = perim;

			this.butOk.Enabled = false;
			

		}
		/// <summary>
		/// Public, so the owner can attach it to the button it passed in.
		/// </summary>
		public void butOk_Click(object sender, System.EventArgs e)
		{
			bOkFlag = false;
			myParallelogram.ParallelogramCalculate();
			bOkFlag = true;	
		}

		private void butReset_Click(object sender, System.EventArgs e)
		{
			ResetAll();
		}

		/// <summary>
		/// Each of the nine tests is independent. If several areas contain the point, all of them
		/// turn Thistle and the last one tested keeps focus. For example, (60, 64) lies in both
		/// graphicElement[4] and [5] if their IsOverElement tests accept it, and tbD1 would end up
		/// focused.
		/// </summary>
		private void picParallelogram_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.lMouseX.Text = e.X.ToString();
			this.lMouseY.Text = e.Y.ToString();
			if (graphicElement[0].IsOverElement(e.X, e.Y))
			{
				this.tbA.Focus();
				this.tbA.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbA.BackColor  = System.Drawing.Color.Black;
			
			if (graphicElement[1].IsOverElement(e.X, e.Y))
			{
				this.tbB.Focus();
				this.tbB.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbB.BackColor  = System.Drawing.Color.Black;

			if (graphicElement[2].IsOverElement(e.X, e.Y))
			{
				this.tbAlfa.Focus();
				this.tbAlfa.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbAlfa.BackColor  = System.Drawing.Color.Black;

			if (graphicElement[3].IsOverElement(e.X, e.Y))
			{
				this.tbBeta.Focus();
				this.tbBeta.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbBeta.BackColor  = System.Drawing.Color.Black;

			if (graphicElement[4].IsOverElement(e.X, e.Y))
			{
				this.tbTita.Focus();
				this.tbTita.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbTita.BackColor  = System.Drawing.Color.Black;

			if (graphicElement[5].IsOverElement(e.X, e.Y))
			{
				this.tbD1.Focus();
				this.tbD1.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbD1.BackColor  = System.Drawing.Color.Black;

			if (graphicElement[6].IsOverElement(e.X, e.Y))
			{
				this.tbD2.Focus();
				this.tbD2.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbD2.BackColor  = System.Drawing.Color.Black;
			if (graphicElement[7].IsOverElement(e.X, e.Y))
			{
				this.tbHa.Focus();
				this.tbHa.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbHa.BackColor  = System.Drawing.Color.Black;
			if (graphicElement[8].IsOverElement(e.X, e.Y))
			{
				this.tbHb.Focus();
				this.tbHb.BackColor  = System.Drawing.Color.Thistle;
			}
			else this.tbHb.BackColor  = System.Drawing.Color.Black;
		
		}
		/// <summary>
		/// Assumes the direct parent is a Geometry; placed in any other container, the cast throws
		/// when a box is entered. Mouse-driven Focus calls also reach here.
		/// </summary>
		private void GotFocus(object sender, System.EventArgs e)
		{
			((Geometry)this.Parent).keyB.txtBoxRef = (TextBox)sender; 
		}
		/// <summary>
		/// Leaves MyImage unchanged when any argument is empty.
		/// </summary>
		private void SetImage(string asm, string namespc, string path)
		{
			
			if (path != string.Empty && asm != string.Empty && namespc != string.Empty)
			{
				
				try
				{
					// The resource name is the namespace and file joined by a dot, for example
					// "GeomRes.Parallel.gif". A missing file or resource throws, which is caught
					// below and reported as a missing skin.
					MyImage = new System.Drawing.Bitmap(System.Reflection.Assembly.LoadFrom(asm).GetManifestResourceStream(namespc+"."+path));
						
				}
				catch (System.Exception )
				{
					System.Windows.Forms.MessageBox.Show("The application file "+ asm +" is missing. Please reinstall the skin","System Error",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
					return ;
				}
			}
		}	

	}
}
