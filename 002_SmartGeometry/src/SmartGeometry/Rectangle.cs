/*
 * Holds two side lengths read from a pair of input boxes, decides whether both are present and
 * nonzero, colours the boxes to show that, and writes surface and perimeter into two labels. The
 * panel calls enoughElemnets on every text change, which re-reads the boxes through initElemnets
 * and then may recolour them in validate. butAktivate reports the outcome, and rectanguleCalculate
 * uses the values read by the latest check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SmartGeometry
{
	/// <summary>
	/// Summary description for Rectangle.
	/// </summary>
	public class Rectangle
	{
		public float a, b, surf, perim;
        private int accuracyGrad = 2;
        private int accuracySide = 4;
		/// <summary>
		/// Holds the boxes counted as complete; both slots are null unless both sides are nonzero.
		/// </summary>
		public CustomTextBox[] arrTB;
		private CustomTextBox[] arrElements=new CustomTextBox[2];
		/// <summary>
		/// The colour a box gets when it is listed in arrTB, that is, when both sides are usable.
		/// </summary>
		public Color ready = Color.DarkMagenta;
        public Color notReady = Color.Plum;

		public Label surfaceL = new Label();
		public Label perimeterL = new Label ();
		public bool isBlue = false;
		public bool butAktiv = false;
		
		public Rectangle(CustomTextBox a, CustomTextBox b,  Label surf, Label perim)
		{
            initElemnets(a, b, surf, perim);
			
			
		}
        public int AccuracyGrad
        {
            get { return accuracyGrad; }
            set { accuracyGrad = value; }
        }

        public int AccuracySide
        {
            get { return accuracySide; }
            set { accuracySide = value; }
        }

        /// <summary>
        /// Empty text reads as 0. A parse error is shown in a message box and skips the steps after
        /// it, so arrTB is not replaced that time.
        /// </summary>
        public void initElemnets(CustomTextBox a, CustomTextBox b, Label surf, Label perim)
        {
            try
            {
                this.arrElements[0] = a; this.arrElements[1] = b;                
                this.surfaceL = surf;
                this.perimeterL = perim;

                if (a.Text != string.Empty)
                    this.a = (float)(double.Parse(a.Text, Globals.NFI));
                else
                    this.a = 0;
                if (b.Text != string.Empty)
                    this.b = (float)(double.Parse(b.Text, Globals.NFI));
                else
                    this.b = 0;

                // A fresh two-slot array, all null, is made each time the inputs are re-read.
                this.arrTB = new CustomTextBox[2];
            }
            catch (Exception excMerge)
            {
                MessageBox.Show(excMerge.Message);
            }
        }

        public void enoughElemnets(CustomTextBox a,CustomTextBox b,
                        Label surf, Label perim,
                        bool bOkFlag)
		{
			bool bFlag = false;

            initElemnets(a, b, surf, perim);
            for (int i = 0; i < this.arrTB.Length; i++)
                this.arrTB[i] = null;
            // Negative values also pass this test; only an exact zero blocks it.
            if (this.a != 0 && this.b != 0)
            {
                bFlag = true;
                this.butAktiv = true;
                this.arrTB[0] = a; this.arrTB[1] = b;                
                
            }
            else
            {
                bFlag = false;
                this.butAktiv = false;
            }
			// With bOkFlag false the readiness flag still updates, but the box colours are left as
			// they were.
			if (bOkFlag)
				validate(bFlag);

			
		}
		public void validate(bool isBlue)
		{
			try
			{
			
                // Each box first gets black when empty or zero and notReady otherwise, then ready
                // when it is listed in arrTB. When isBlue is false, a box that is not listed goes
                // back to black. Example: with a = "3" and b = "", arrTB is all null, so the "3"
                // box turns notReady and then black.
                foreach (CustomTextBox tb in arrElements)
				{
                    if (tb.Text == string.Empty)
                        tb.BackColor = Color.Black;
                    else if (double.Parse(tb.Text, Globals.NFI) != 0)
                        tb.BackColor = notReady;
                    else
                        tb.BackColor = Color.Black;

					for (int i=0; i<arrTB.Length; i++)
					{
						if (tb == arrTB[i])
						{
							tb.BackColor = ready;
							break;
						}
						else 
						{
                            if (!isBlue)
                                tb.BackColor = Color.Black;
						}
                    }
                }
			}
			catch (Exception excMerge)
			{
				MessageBox.Show(excMerge.Message);
			}
				
		}

		public void rectanguleCalculate ()
		{
			
			surf = a*b;
			perim = 2*a+2*b;
            // Rounded to accuracySide decimals, and Math.Round accepts only 0 to 15 digits.
            // Example: a = 3 and b = 4.5 give S = 13.5 and P = 15.
            surfaceL.Text = "S = " + Math.Round(surf,accuracySide).ToString(Globals.NFI);
            perimeterL.Text = "P = " + Math.Round(perim,accuracySide).ToString(Globals.NFI);

		}

		public bool butAktivate()
		{
			return butAktiv;
		}
		
		
	}
}
