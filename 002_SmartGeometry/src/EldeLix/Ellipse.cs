/*
 * Reads two text boxes as ellipse semi-axes a and b, since the area is computed as a·b·π, and
 * writes the rounded area and perimeter into two labels. It also decides whether both values are
 * present so a calculate button can be enabled, and colors the boxes by state. InitElemnets runs
 * in the constructor and again on each EnoughElements call, refreshing the stored boxes, labels
 * and parsed values that Validate and EllipseCalculate then read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EldeLix
{
	/// <summary>
	/// Summary description for Ellipse.
	/// </summary>
	public class Ellipse
	{
		#region public members
		/// <summary>
		/// Re-created by each InitElemnets call; holds both boxes only while both values are
		/// nonzero, which is how Validate picks the ready color.
		/// </summary>
		public TextBox[] arrTB;

		public float a;
		public float b;
		public float surf = 0.0f;
		public float perim = 0.0f;
		#endregion
		#region private members

		//accuracy for the results
		private int accuracyGrad = 2;
		private int accuracySide = 4;

		/// <summary>
		/// The two input boxes in a, b order; Validate walks these.
		/// </summary>
		private	TextBox[] arrElements   = new TextBox[2];

		//3D styles
		public Color   ready  = Color.DarkMagenta;
		public Color   notReady = Color.Plum;

		//if both tb are filled
		public bool isBlue=false;

		//to trigger the butOk button
		public bool butAktiv = false;

		//we have to re-new 
		public Label  surfaceL = new Label();
		public Label  perimeterL = new Label();
		#endregion

		public Ellipse(TextBox a,TextBox b,Label surf, Label circum)
		{
			
			InitElemnets(a,b,surf,circum);
		}


		#region propertys
		public int AccuracyGrad
		{
			get{ return accuracyGrad;}
			set{ accuracyGrad = value;}
		}
		public int AccuracySide
		{
			get{ return accuracySide;}
			set{ accuracySide = value;}
		}
		#endregion
		#region public methods

		/// <summary>
		/// store the input references
		/// </summary>
		public void InitElemnets(TextBox a, TextBox b, Label surf, Label circum)
		{
			try
			{
				arrElements[0]	= a;
				arrElements[1]	= b;
				surfaceL			= surf;
				perimeterL		= circum;
				
				// Empty text counts as zero; text that Double.Parse rejects lands in the catch,
				// which shows the message and zeroes both values.
				if(a.Text!=string.Empty)
					this.a	= (float)Double.Parse(a.Text);
				else
					this.a = 0.0f;

				if (b.Text!=string.Empty)
					this.b	= (float)Double.Parse(b.Text);
				else
					this.b = 0.0f;

				arrTB = new TextBox[2];
				

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				this.a = 0.0f;
				this.b = 0.0f;
			}

		}

		/// <summary>
		/// is there sufficient element in storage
		/// </summary>
		public void EnoughElements(TextBox a, TextBox b,Label surf, Label circum,bool bOkFlag)
		{
			bool flagB=false;

			InitElemnets(a,b,surf,circum);
			
			// Cleared before the test so neither box stays marked ready once a value drops back to
			// zero.
			for(int i=0; i<this.arrTB.Length;i++)
				arrTB[i] =null;

			// A zero in either box, typed or from empty text, keeps the button inactive.
			if(this.a!=0.0f && this.b!=0.0f)
			{	//all has been filled
				flagB=true;
				butAktiv=true;
                arrTB[0] = a;
				arrTB[1] = b;
			}
			else
			{
				flagB=false;
				butAktiv=false;
			}
			// With bOkFlag false the values are refreshed but the boxes are not recolored.
			if(bOkFlag)
				Validate(flagB);//true means at least two element is there
		}

		public void Validate(bool isBlue)
		{
			try
			{
                foreach (TextBox tb in arrElements)
				{
					// Empty or zero gives black, a nonzero value gives notReady, and a box listed
					// in arrTB is then switched to ready.
					if(tb.Text==string.Empty)
						tb.BackColor = Color.Black;

					else if(double.Parse(tb.Text)!=0)
						tb.BackColor = notReady;
					else
						tb.BackColor  = Color.Black;

					for(int i=0; i<arrTB.Length; i++)					//is this ready textbox?
					{

						if(tb == arrTB[i])
						{
							tb.BackColor	= ready;
							break;
						}
						if(!isBlue)
							tb.BackColor	= Color.Black;
					}
				}
			}
			catch(Exception ex)
			{
				 MessageBox.Show(ex.Message);
			}

		}
		/// <summary>
		/// Ellipse surf and perimeter
		/// </summary>
		public void EllipseCalculate()
		{
		
			surf  = (float)(a*b*Math.PI);
			// Ramanujan's second approximation; for a=3, b=1, h=0.25 and the perimeter is about
			// 13.3649, with area 3π ≈ 9.4248.
			float h = (a-b)*(a-b)/((a+b)*(a+b));
			perim = (float)((a+b)*Math.PI*(1+3*h/(10+Math.Sqrt(4-3*h))));
			// accuracySide sets the decimals for both results; accuracyGrad is not read here.
			this.surfaceL.Text			= "S = "+Math.Round(surf,accuracySide).ToString();	
			this.perimeterL.Text		= "C = "+Math.Round(perim,accuracySide).ToString();	
		}

		public bool ButAktivate()
		{
			return butAktiv;
		}

		#endregion
		
	}
}
