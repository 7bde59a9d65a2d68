/*
 * A WinForms panel that collects regular-pyramid measurements in eight text boxes, feeds them into
 * a Pyramid object and writes the computed values back. The constructor picks a square or other
 * base from angles, loads the matching picture from an external resource assembly, and takes over
 * the OK button and four result labels owned by the caller. While the user types, onTextChanged
 * copies every box into fixed slots of MyPyramid.myArr, asks FoundMethod whether the inputs
 * suffice, then enables OK and colours the boxes to match. butOk_Click range-checks the entries
 * and either clears a conflicting pair or fills all boxes and labels from itemGetValue, with
 * butOkflag keeping those writes out of the typing path. resetAll returns boxes, labels and the
 * pyramid to their starting state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace SmartGeometry
{
	/// <summary>
	/// This Panel is created in order to add the Regular Pyramid UI to the 
	/// Geometry Panel. It has it's own TextBoxes and is instanciating too
	/// a Pyramid object.
	/// </summary>
	public class RegularPyramidPanel : Panel
	{
		#region RegularPyramid_UI_Attributes

			#region PanelAtributes
			/// <summary>
			/// The controles are created from the next attributes.
			/// If you need to modify, please use Visual Studio :) ...
			/// </summary>
			private PictureBox Pyramid;
			/// <summary>
			/// Supplied by the constructor; this panel only toggles Enabled on it, turning it on
			/// when FoundMethod accepts the inputs and off after a rejected entry or a reset.
			/// </summary>
			public Button okBut;
			private CustomTextBox aTB;
			private CustomTextBox hTB;
			private CustomTextBox gTB;
			private CustomTextBox dTB;
			private CustomTextBox lTB;
			private CustomTextBox bTB;
			private CustomTextBox tTB;
			private CustomTextBox pTB;

			/// <summary>
			/// After the constructor runs, all four refer to labels the caller passed in, so result
			/// and reset text lands on those.
			/// </summary>
			private Label lpsurf;
			private Label lsurf;
			private Label ltotal;
			private Label lvol;
			#endregion

		/// <summary>
		/// Base corner count from the constructor; exactly 4 selects the square-base checks in
		/// butOk_Click, and any other value selects the other ones.
		/// </summary>
		private int baseAngles;
		/// <summary>
		/// Captions restored by resetAll; the first two are replaced in the constructor by
		/// language-dependent text from Config, while the last two keep these defaults.
		/// </summary>
		private string ssurf = "Base Area";
		private string psurf = "Surface Area";
		private	string svol = "Volume";
		private string stotal = "Total";

		/// <summary>
		/// Number of decimals used when displaying angles and sides.
		/// </summary>
		public int accuracyGrad=2;
		/// <summary>
		/// Decimal count passed to itemGetValue for lengths, areas and volume; accuracyGrad is used
		/// for the three angle boxes instead.
		/// </summary>
		public int accuracySide=4;
		
		// Pyramid
		private Pyramid MyPyramid;
		/// <summary>
		/// Created in the constructor at the panel's top-left corner to show MyImage; it sits above
		/// the designer's Pyramid box but below the text boxes.
		/// </summary>
		private PictureBox picPyramid;
		/// <summary>
		/// Loaded by SetImage and released in Dispose; it stays null if loading fails, which leaves
		/// the picture box empty.
		/// </summary>
		private Bitmap MyImage;


		#endregion RegularPyramid_UI_Attributes

		// flag to signal that Ok Button was pushed
		// used to disable validation for text changes
		private bool butOkflag = false;

		/// <summary>
		/// Constructor of the panel. Now the constructor accepts a value (angles) that will be set inside 
		/// the constructed object. This value is used to choose the right picture
		/// and the construct the system accordingly. As you can see an object MyPyramid of type Pyramid
		/// is created here.
		/// </summary>
		public RegularPyramidPanel(int angles,Button ok  ,Label inLsurf , Label inLpsurf , Label inLtotal , Label inLvol)
		{
			baseAngles = angles;
			// InitializeComponent creates and places the eight input boxes, so it must run before
			// the BringToFront calls at the end of this constructor.
			InitializeComponent();

			// Only the two area captions are localised; Config.currentLanguage decides which text
			// is returned.
			ssurf = Config.GetExternalValue("BArea","System",Config.currentLanguage);
			psurf = Config.GetExternalValue("SArea","System",Config.currentLanguage);

			// From here on, lsurf and lvol no longer point at the labels built in
			// InitializeComponent but at the caller's, so all later text updates go to these
			// references.
			okBut = ok;
			lsurf = inLsurf;
			lvol = inLvol;
			lpsurf = inLpsurf;
			ltotal = inLtotal;

			// The same angle count goes to Pyramid, whose myArr slots this panel reads and writes
			// by fixed index.
			MyPyramid = new Pyramid(angles);
			
			string m_currDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Exactly 4 selects the square-base picture; every other value falls back to the
			// three-cornered one.
			if(angles==4)
				SetImage("GeomRes.dll", Config.localPath, "Pyramid4.gif");
			else
				SetImage("GeomRes.dll", Config.localPath, "Pyramid3.gif");

			// Sized 240 by 199 to cover the upper part of the 240 by 320 panel, above the label
			// that InitializeComponent places at y = 200.
			picPyramid = new PictureBox();
			picPyramid.Location =new Point(0, 0);
			picPyramid.Width = 240;
			picPyramid.Height = 199;
			this.Controls.Add(picPyramid);
			picPyramid.Image = MyImage;
			picPyramid.BringToFront();

			// The picture is brought forward first and the boxes afterwards, so the input column
			// at x = 172 stays visible on top of the image.
			aTB.BringToFront();
			hTB.BringToFront();
			gTB.BringToFront();
			dTB.BringToFront();
			lTB.BringToFront();
			bTB.BringToFront();
			tTB.BringToFront();
			pTB.BringToFront();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// MyImage is owned by this panel, so it is released only on an explicit dispose, not
			// on a finalizer pass.
			if (disposing && MyImage != null) MyImage.Dispose();
		}

			#region PanelAndUIInitialize
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent() {
				this.Pyramid = new System.Windows.Forms.PictureBox();
				aTB = new CustomTextBox();
				hTB = new CustomTextBox();
				gTB = new CustomTextBox();
				dTB = new CustomTextBox();
				lTB = new CustomTextBox();
				bTB = new CustomTextBox();
				tTB = new CustomTextBox();
				pTB = new CustomTextBox();
				this.lsurf = new System.Windows.Forms.Label();
				this.lvol = new System.Windows.Forms.Label();

				// ******************
				// Pyramid
				// 
				// ******************
				this.Pyramid.Location = new System.Drawing.Point(4, 14);
				this.Pyramid.Size = new System.Drawing.Size(128, 136);

				// **************************
				// aTB
				// 
				// **************************
				aTB.Location = new System.Drawing.Point(172, 3);
				aTB.Multiline = true;
				aTB.Size = new System.Drawing.Size(59, 15);
				aTB.BackColor = System.Drawing.Color.Black;
				aTB.ForeColor = System.Drawing.Color.White;
				aTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				aTB.GotFocus += new System.EventHandler(GotFocus);
				aTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				aTB.Text = "";					  
				aTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				aTB.TextChanged += new System.EventHandler(this.onTextChanged);

				// **************************
				// hTB
				// 
				// **************************
				hTB.Location = new System.Drawing.Point(172, 24);
				hTB.Multiline = true;
				hTB.Size = new System.Drawing.Size(59, 15);
				hTB.BackColor = System.Drawing.Color.Black;
				hTB.ForeColor = System.Drawing.Color.White;
				hTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				hTB.Text = "";
				hTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				hTB.GotFocus += new System.EventHandler(GotFocus);
				hTB.TextChanged += new System.EventHandler(this.onTextChanged);

				// **************************
				// gTB
				// 
				// **************************
				gTB.Location = new System.Drawing.Point(172, 45);
				gTB.Multiline = true;
				gTB.Size = new System.Drawing.Size(59, 15);
				gTB.BackColor = System.Drawing.Color.Black;
				gTB.ForeColor = System.Drawing.Color.White;
				gTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				gTB.Text = "";
				gTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				gTB.GotFocus += new System.EventHandler(GotFocus);
				gTB.TextChanged += new System.EventHandler(this.onTextChanged);

				// **************************
				// dTB
				// 
				// **************************
				dTB.Location = new System.Drawing.Point(172, 66);
				dTB.Multiline = true;
				dTB.Size = new System.Drawing.Size(59, 15);
				dTB.BackColor = System.Drawing.Color.Black;
				dTB.ForeColor = System.Drawing.Color.White;
				dTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				dTB.Text = "";
				dTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				dTB.GotFocus += new System.EventHandler(GotFocus);
				dTB.TextChanged += new System.EventHandler(this.onTextChanged);
				
				// **************************
				// lTB
				// 
				// **************************
				lTB.Location = new System.Drawing.Point(172, 87);
				lTB.Multiline = true;
				lTB.Size = new System.Drawing.Size(59, 15);
				lTB.BackColor = System.Drawing.Color.Black;
				lTB.ForeColor = System.Drawing.Color.White;
				lTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				lTB.Text = "";
				lTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				lTB.GotFocus += new System.EventHandler(GotFocus);
				lTB.TextChanged += new System.EventHandler(this.onTextChanged);
				
				// **************************
				// bTB
				// 
				// **************************
				bTB.Location = new System.Drawing.Point(172, 108);
				bTB.Multiline = true;
				bTB.Size = new System.Drawing.Size(59, 15);
				bTB.BackColor = System.Drawing.Color.Black;
				bTB.ForeColor = System.Drawing.Color.White;
				bTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				bTB.Text = "";
				bTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				bTB.GotFocus += new System.EventHandler(GotFocus);
				bTB.TextChanged += new System.EventHandler(this.onTextChanged);
				
				// **************************
				// tTB
				// 
				// **************************
				tTB.Location = new System.Drawing.Point(172, 129);
				tTB.Multiline = true;
				tTB.Size = new System.Drawing.Size(59, 15);
				tTB.BackColor = System.Drawing.Color.Black;
				tTB.ForeColor = System.Drawing.Color.White;
				tTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				tTB.Text = "";
				tTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				tTB.GotFocus += new System.EventHandler(GotFocus);
				tTB.TextChanged += new System.EventHandler(this.onTextChanged);
				
				// **************************
				// pTB
				// 
				// **************************
				pTB.Location = new System.Drawing.Point(172, 150);
				pTB.Multiline = true;
				pTB.Size = new System.Drawing.Size(59, 15);
				pTB.BackColor = System.Drawing.Color.Black;
				pTB.ForeColor = System.Drawing.Color.White;
				pTB.Font = new Font("Tahoma", 8,FontStyle.Regular);
				pTB.Text = "";
				pTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				pTB.GotFocus += new System.EventHandler(GotFocus);
				pTB.TextChanged += new System.EventHandler(this.onTextChanged);

				// ******************
				// selection Label
				// 
				// ******************
				lsurf.Font = new Font("Tahoma", 7,FontStyle.Regular) ;
				lsurf.Location = new System.Drawing.Point(4, 200);
				lsurf.Size = new System.Drawing.Size(214, 20);

				//************ 
				// ADD THE NEW CONTROLS 
				//
				// ************
				this.Controls.Add(lsurf);
				this.Controls.Add(this.lvol);
				
				// added all componets to the form
				this.Controls.Add(aTB);
				this.Controls.Add(hTB);
				this.Controls.Add(gTB);
				this.Controls.Add(dTB);
				this.Controls.Add(lTB);
				this.Controls.Add(bTB);
				this.Controls.Add(tTB);
				this.Controls.Add(pTB);
				this.Controls.Add(Pyramid);

				this.Size = new System.Drawing.Size(240, 320);

			}

			#endregion PanelAndUIInitialize

		/// <summary>
		/// A simple method that loads the image resource given by the 3rd parameter
		/// from the assembly given by the first two parameters
		/// </summary>
		private void SetImage(string asm, string namespc, string path) 
		{
			// Any empty argument skips loading entirely and leaves MyImage unchanged.
			if (path != "" && asm != "" && namespc != "") 
			{
				try {
					// The assembly path is namespc and asm joined by a backslash, and the resource
					// name is "GeomRes." plus path, so the constructor's calls read
					// GeomRes.Pyramid4.gif or GeomRes.Pyramid3.gif.
					MyImage = new Bitmap(System.Reflection.Assembly.LoadFrom(namespc+"\\" + asm).GetManifestResourceStream("GeomRes" +"."+ path));
				} catch(Exception) {
					// Any failure while loading the file, finding the resource or building the
					// bitmap ends here with a message, and MyImage keeps its previous value.
					MessageBox.Show("The application file "+asm+" is missing. Please reinstall the skin", "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}

		/// <summary>
		/// Each time a new value is put to a textBox the pyramid system of eq. is called to acknowledge
		/// the value as a given, and the valid textBoxes are marked accordingly. An entry of the pyramid
		/// array ("iValue" and "isValid") corresponds to each textBox.
		/// </summary>
		private void onTextChanged(object sender, EventArgs e)	
		{	
			// if Ok has been pushed do not validate butten values
			if(!butOkflag)
			{
				// Get values from input fields
				if (aTB.Text != string.Empty)
					MyPyramid.myArr[0].iValue = float.Parse(aTB.Text);
				else
					MyPyramid.myArr[0].iValue = 0.0f;
				// Every box is re-read on each change, not just the sender, so clearing any box
				// sets its slot to 0 and the whole input set is re-evaluated.
				if (hTB.Text != string.Empty)
					MyPyramid.myArr[1].iValue = float.Parse(hTB.Text);				
				else
					MyPyramid.myArr[1].iValue = 0.0f;			 

				if (gTB.Text != string.Empty)
					MyPyramid.myArr[2].iValue = float.Parse(gTB.Text);
				else
					MyPyramid.myArr[2].iValue = 0.0f;

				if (dTB.Text != string.Empty)
					MyPyramid.myArr[3].iValue = float.Parse(dTB.Text);
				else
					MyPyramid.myArr[3].iValue = 0.0f;

				if (lTB.Text != string.Empty)
					MyPyramid.myArr[4].iValue = float.Parse(lTB.Text);
				else
					MyPyramid.myArr[4].iValue = 0.0f;

				// Boxes map to myArr slots 0 to 4 and then 8 to 10; slots 5, 6 and 7 hold the
				// computed Sb, V and Sp that butOk_Click reads, and this handler never writes
				// them.
				if (bTB.Text != string.Empty)
					MyPyramid.myArr[8].iValue = float.Parse(bTB.Text);
				else
					MyPyramid.myArr[8].iValue = 0.0f;

				if (tTB.Text != string.Empty)
					MyPyramid.myArr[9].iValue = float.Parse(tTB.Text);
				else
					MyPyramid.myArr[9].iValue = 0.0f;

				if (pTB.Text != string.Empty)
					MyPyramid.myArr[10].iValue = float.Parse(pTB.Text);
				else
					MyPyramid.myArr[10].iValue = 0.0f;

				// Compare input fields with FormulaMethod to check what is missing and set button color
			
				int return_value = MyPyramid.FoundMethod();

				// A nonzero result from FoundMethod enables OK; zero disables it and turns every
				// box black.
				if (return_value!=0)
				{
					this.okBut.Enabled=true;

					// Only boxes that are non-empty and marked valid are recoloured; the rest keep
					// their colour, including the red set by a rejected OK.
					if (MyPyramid.myArr[0].isValid && aTB.Text != string.Empty)
						aTB.BackColor = MyPyramid.BView.isRdy ;
				
					if (MyPyramid.myArr[1].isValid && hTB.Text != string.Empty)
						hTB.BackColor = MyPyramid.BView.isRdy;

					if (MyPyramid.myArr[2].isValid && gTB.Text != string.Empty)
						gTB.BackColor = MyPyramid.BView.isRdy;

					if (MyPyramid.myArr[3].isValid && dTB.Text != string.Empty)
						dTB.BackColor = MyPyramid.BView.isRdy;
			
					if (MyPyramid.myArr[4].isValid && lTB.Text != string.Empty)
						lTB.BackColor = MyPyramid.BView.isRdy;
					
					if (MyPyramid.myArr[8].isValid && bTB.Text != string.Empty)
						bTB.BackColor = MyPyramid.BView.isRdy;

					if (MyPyramid.myArr[9].isValid && tTB.Text != string.Empty)
						tTB.BackColor = MyPyramid.BView.isRdy;

					if (MyPyramid.myArr[10].isValid && pTB.Text != string.Empty)
						pTB.BackColor = MyPyramid.BView.isRdy;
				}
				else
				{
					this.okBut.Enabled=false;
					aTB.BackColor = System.Drawing.Color.Black;
					hTB.BackColor = System.Drawing.Color.Black;
					gTB.BackColor = System.Drawing.Color.Black;
					dTB.BackColor = System.Drawing.Color.Black;
					lTB.BackColor = System.Drawing.Color.Black;
					bTB.BackColor = System.Drawing.Color.Black;
					tTB.BackColor = System.Drawing.Color.Black;
					pTB.BackColor = System.Drawing.Color.Black;
				}


			}
		}

		/// <summary>
		/// Event getFocus handler 
		/// in order for Keyboard Panel to target right child
		/// </summary>
		private void GotFocus(Object sender, EventArgs e)
		{
			((Geometry)(this.Parent)).keyB.txtBoxRef = (CustomTextBox)sender;    
		}

		/// <summary>
		/// Resets all attributes
		/// change back to the values used when Pyramid is created
		/// </summary>
		public void resetAll()
		{
			
			// Each Text assignment below fires onTextChanged while butOkflag is false, re-reading
			// the emptying boxes into myArr; the second ResetAll at the end leaves the pyramid
			// cleared after those passes.
			this.MyPyramid.ResetAll();
			
			aTB.Text = "";
			hTB.Text = "";
			gTB.Text = "";
			dTB.Text = "";
			lTB.Text = "";
			bTB.Text = "";
			tTB.Text = "";
			pTB.Text = "";
			
			aTB.BackColor = System.Drawing.Color.Black;
			hTB.BackColor = System.Drawing.Color.Black;
			gTB.BackColor = System.Drawing.Color.Black;
			dTB.BackColor = System.Drawing.Color.Black;
			lTB.BackColor = System.Drawing.Color.Black;
			bTB.BackColor = System.Drawing.Color.Black;
			tTB.BackColor = System.Drawing.Color.Black;
			pTB.BackColor = System.Drawing.Color.Black;

			// Labels go back to their captions: the localised area texts and the fixed Volume and
			// Total.
			this.lpsurf.Text = psurf;
			this.lsurf.Text = ssurf;
			this.lvol.Text = svol;
			this.ltotal.Text = stotal;

			// Set after the boxes are cleared, so it overrides any enabling that onTextChanged did
			// during the clearing.
			this.okBut.Enabled=false;

			MyPyramid.ResetAll();
		}

		/// <summary>
		/// A simple mehanism for changing the default angle accuracy in our application
		/// </summary>
		public int AccuracyGrad
		{
			// Plain wrapper over the public field with no range check; the value is the decimal
			// count passed to itemGetValue for the angle boxes.
			get
			{
				return accuracyGrad;
			}
			set
			{
				accuracyGrad = value;
			}
		}
		
		/// <summary>
		/// A simple mehanism for changing the default side accuracy in our application
		/// </summary>
		public int AccuracySide
		{
			// Same as AccuracyGrad, but for lengths, areas and volume.
			get
			{
				return accuracySide;
			}
			set
			{
				accuracySide = value;
			}
		}

		#region EventHandlers

		/// <summary>
		/// OK button click. Contains all input comparing algorithm and is also reading the computed values
		/// from the pyramid object. If a wrong value is found in a textbox
		/// that textbox is cleaned and a message box displayed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void butOk_Click(object sender, System.EventArgs e)
		{			
			// ***** BUTTON Click OK
			
			// flagging validation to false
			butOkflag = true;

			// butOkflag is already true here, so every Text assignment below skips onTextChanged.
			// gTB must lie in [0, 90): 90 or -1 is rejected, while 89.9 passes.
			if (gTB.Text != string.Empty)
				if (((float.Parse(gTB.Text))>=(float)90)||((float.Parse(gTB.Text))<(float)0)) 
				{
					
					
					// The slot is cleared by hand because the Text change below does not reach
					// onTextChanged while the flag is set; the flag is restored just before
					// returning.
					MyPyramid.myArr[2].iValue = 0.0f;
					MyPyramid.myArr[2].isValid = false;
			
					MessageBox.Show(this.MyPyramid.mBox4);	// eroare unghi 90
					gTB.Text = "";
					gTB.BackColor = System.Drawing.Color.Red;
					this.okBut.Enabled=false;
					butOkflag = false;
					return;
				}
			
			// bTB's range is [0, 180), the only angle allowed past 90.
			if (bTB.Text != string.Empty)
				if (((float.Parse(bTB.Text))>=(float)180)||((float.Parse(bTB.Text))<(float)0)) 
				{
					MyPyramid.myArr[8].iValue = 0.0f;
					MyPyramid.myArr[8].isValid = false;
				
					MessageBox.Show(this.MyPyramid.mBox5);	// eroare  180
					bTB.Text = "";
					bTB.BackColor = System.Drawing.Color.Red;
					this.okBut.Enabled=false;
					butOkflag = false;
					return;
				}
			
			// tTB shares gTB's [0, 90) range. The three angle checks run in order and the first
			// failure returns, so at most one angle box is cleared per click.
			if (tTB.Text != string.Empty)
				if (((float.Parse(tTB.Text))>=(float)90)||((float.Parse(tTB.Text))<(float)0)) 
				{
					MyPyramid.myArr[9].iValue = 0.0f;
					MyPyramid.myArr[9].isValid = false;
					
					MessageBox.Show(this.MyPyramid.mBox6);	//  unghi 90
					tTB.Text = "";
					tTB.BackColor = System.Drawing.Color.Red;
					this.okBut.Enabled=false;
					butOkflag = false;
					return;
				}
			// verificari de ordin mai mare 

			if ((MyPyramid.myArr[4].isValid)&&(MyPyramid.myArr[1].isValid) && (lTB.Text != string.Empty)&& (hTB.Text != string.Empty) && ((MyPyramid.myArr[4].iValue)<=(MyPyramid.myArr[1].iValue)))
			{
				// Reached when both slots are valid, both boxes are filled and l is not larger
				// than h, for example l = 5 with h = 5; both entries are cleared and marked red.
				MessageBox.Show(this.MyPyramid.msg1);	// lateral<inaltime
				MyPyramid.myArr[1].iValue = 0.0f;
				MyPyramid.myArr[1].isValid = false;
				hTB.Text = "";
				hTB.BackColor = System.Drawing.Color.Red;
				MyPyramid.myArr[4].iValue = 0.0f;
				MyPyramid.myArr[4].isValid = false;
				lTB.Text = "";
				lTB.BackColor = System.Drawing.Color.Red;
				this.okBut.Enabled=false;
				butOkflag = false;
				
			}
			else
				if ((MyPyramid.myArr[0].isValid) && (MyPyramid.myArr[4].isValid) && (aTB.Text != string.Empty) && (lTB.Text != string.Empty) && ((MyPyramid.myArr[4].iValue)<=(MyPyramid.myArr[0].iValue/2)))
				{
					// Rejects l at or below half of a, for example a = 6 with l = 3; this test
					// applies to either base shape.
					MessageBox.Show(this.MyPyramid.msg2);	// lateral<apoteme
					MyPyramid.myArr[0].iValue = 0.0f;
					MyPyramid.myArr[0].isValid = false;
					aTB.Text = "";
					aTB.BackColor = System.Drawing.Color.Red;
					MyPyramid.myArr[4].iValue = 0.0f;
					MyPyramid.myArr[4].isValid = false;
					lTB.Text = "";
					lTB.BackColor = System.Drawing.Color.Red;
					this.okBut.Enabled=false;
					butOkflag = false;
				}
				else
					if ((MyPyramid.myArr[10].isValid) && (MyPyramid.myArr[4].isValid) && (pTB.Text != string.Empty) && (lTB.Text != string.Empty) && ((MyPyramid.myArr[4].iValue)<=(MyPyramid.myArr[10].iValue)))
					{
						// Rejects l not larger than p, for example p = 4 with l = 4. These three
						// pair checks form one else-if chain, so only the first matching pair is
						// cleared, and the click then ends without writing results.
						MessageBox.Show(this.MyPyramid.msg3);	// lateral<proeictie
						MyPyramid.myArr[10].iValue = 0.0f;
						MyPyramid.myArr[10].isValid = false;
						pTB.Text = "";
						pTB.BackColor = System.Drawing.Color.Red;
						MyPyramid.myArr[4].iValue = 0.0f;
						MyPyramid.myArr[4].isValid = false;
						lTB.Text = "";
						lTB.BackColor = System.Drawing.Color.Red;
						this.okBut.Enabled=false;
						butOkflag = false;
					}
					else
					{
						// The remaining checks are separate ifs that each return on failure, so
						// the first failing pair stops the click; the d and l pair is tested only
						// when both are given.
						if ((MyPyramid.myArr[3].isValid) && (MyPyramid.myArr[4].isValid) && (dTB.Text != string.Empty) && (lTB.Text != string.Empty))
							if(baseAngles==4) 
							{
								// Square base: l must exceed d / 2, so d = 8 rejects any l up to
								// 4.
								if ((MyPyramid.myArr[4].iValue)<=(MyPyramid.myArr[3].iValue/2))
								{
									MessageBox.Show(this.MyPyramid.msg4_4);	// lateral<diagonal
									MyPyramid.myArr[3].iValue = 0.0f;
									MyPyramid.myArr[3].isValid = false;
									dTB.Text = "";
									dTB.BackColor = System.Drawing.Color.Red;
									MyPyramid.myArr[4].iValue = 0.0f;
									MyPyramid.myArr[4].isValid = false;
									lTB.Text = "";
									lTB.BackColor = System.Drawing.Color.Red;
									this.okBut.Enabled=false;
									butOkflag = false;
									return;
								}
							}
							else
							{
								// Other base: l must exceed two thirds of d, so d = 9 rejects any
								// l up to 6.
								if ((MyPyramid.myArr[4].iValue)<=(2*MyPyramid.myArr[3].iValue/3))
								{
									MessageBox.Show(this.MyPyramid.msg4_3);	// lateral<diagonal
									MyPyramid.myArr[3].iValue = 0.0f;
									MyPyramid.myArr[3].isValid = false;
									dTB.Text = "";
									dTB.BackColor = System.Drawing.Color.Red;
									MyPyramid.myArr[4].iValue = 0.0f;
									MyPyramid.myArr[4].isValid = false;
									lTB.Text = "";
									lTB.BackColor = System.Drawing.Color.Red;
									this.okBut.Enabled=false;
									butOkflag = false;
									return;
								}
							}

						if ((MyPyramid.myArr[0].isValid) && (MyPyramid.myArr[10].isValid) && (aTB.Text != string.Empty) && (pTB.Text != string.Empty) )
						{
						if(baseAngles==4)
						{
								// Square base: p must exceed a / 2, so a = 6 rejects any p up to
								// 3.
								if ((MyPyramid.myArr[10].iValue)<=(MyPyramid.myArr[0].iValue/2))
								{
									MessageBox.Show(this.MyPyramid.msg5_4);
									MyPyramid.myArr[0].iValue = 0.0f;
									MyPyramid.myArr[0].isValid = false;
									aTB.Text = "";
									aTB.BackColor = System.Drawing.Color.Red;
									MyPyramid.myArr[10].iValue = 0.0f;
									MyPyramid.myArr[10].isValid = false;
									pTB.Text = "";
									pTB.BackColor = System.Drawing.Color.Red;
									this.okBut.Enabled=false;
									butOkflag = false;
									return;
								}
						}
						else
						{
								// Other base: p must exceed a times sqrt(3) / 6; a = 6 gives about
								// 1.732, so p = 1.5 is rejected.
								if (MyPyramid.myArr[10].iValue<=MyPyramid.myArr[0].iValue*Math.Sqrt(3.0)/6.0)
								{
									MessageBox.Show(this.MyPyramid.msg5_3);
									MyPyramid.myArr[0].iValue = 0.0f;
									MyPyramid.myArr[0].isValid = false;
									aTB.Text = "";
									aTB.BackColor = System.Drawing.Color.Red;
									MyPyramid.myArr[10].iValue = 0.0f;
									MyPyramid.myArr[10].isValid = false;
									pTB.Text = "";
									pTB.BackColor = System.Drawing.Color.Red;
									this.okBut.Enabled=false;
									butOkflag = false;
									return;
								}
						}
							}

						// Compares p with hTB's text parsed again rather than the stored slot; a
						// failure clears both h and p, and because this is the last check no
						// return is needed.
						if ((MyPyramid.myArr[10].isValid) && (MyPyramid.myArr[1].isValid) && (hTB.Text != string.Empty) && (pTB.Text != string.Empty) && ((MyPyramid.myArr[10].iValue)<=(float.Parse(hTB.Text))))
						{
							MessageBox.Show(this.MyPyramid.msg6);	// proiectie<inaltime
							MyPyramid.myArr[1].iValue = 0.0f;
							MyPyramid.myArr[1].isValid = false;
							hTB.Text = "";
							hTB.BackColor = System.Drawing.Color.Red;
							MyPyramid.myArr[10].iValue = 0.0f;
							MyPyramid.myArr[10].isValid = false;
							pTB.Text = "";
							pTB.BackColor = System.Drawing.Color.Red;
							this.okBut.Enabled=false;
							butOkflag = false;
						}
						else
						{							
							// all is well
							
							this.aTB.Text = MyPyramid.itemGetValue(0,this.AccuracySide).ToString();
							// With every check passed, all eight boxes are overwritten from
							// itemGetValue, including values the user did not enter; angle slots
							// 2, 8 and 9 use AccuracyGrad and the rest AccuracySide.
							this.hTB.Text = MyPyramid.itemGetValue(1,this.AccuracySide).ToString();	
							this.gTB.Text = MyPyramid.itemGetValue(2,this.AccuracyGrad).ToString();
							this.dTB.Text = MyPyramid.itemGetValue(3,this.AccuracySide).ToString();	
							this.lTB.Text = MyPyramid.itemGetValue(4,this.AccuracySide).ToString();	
							this.bTB.Text = MyPyramid.itemGetValue(8,this.AccuracyGrad).ToString();	
							this.tTB.Text = MyPyramid.itemGetValue(9,this.AccuracyGrad).ToString();	
							this.pTB.Text = MyPyramid.itemGetValue(10,this.AccuracySide).ToString();
							// Slots 5, 6 and 7 feed only the Sb, V and Sp labels; no text box
							// shows them.
							this.lsurf.Text = "Sb = "+MyPyramid.itemGetValue(5,this.AccuracySide).ToString();
							this.lvol.Text = "V = "+MyPyramid.itemGetValue(6,this.AccuracySide).ToString();
							this.lpsurf.Text = "Sp = "+MyPyramid.itemGetValue(7,this.AccuracySide).ToString();
							// St is the sum of the two values after rounding, for example Sb = 16
							// and Sp = 48 give St = 64.
							this.ltotal.Text = "St = "+ (MyPyramid.itemGetValue(5,this.AccuracySide)+MyPyramid.itemGetValue(7,this.AccuracySide)).ToString();
							// Clearing the flag last lets the user's next edit run onTextChanged
							// again, after the result writes above have been kept out of it.
							butOkflag = false;
						}
					}
				
		}

		#endregion EventHandlers
	

	}
}
