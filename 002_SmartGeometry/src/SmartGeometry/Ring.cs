/*
 * Holds the outer and inner radius of a ring, read from two text boxes, and writes its areas and
 * circumferences into labels handed over at construction. The constructor stores the boxes and
 * labels and parses the radii once. enParams reparses the boxes on each call and sets rdy only
 * when both radii are nonzero and the first is larger. Calculate uses whatever R1 and R2 currently
 * hold and overwrites the five label texts, so it belongs after enParams has reported ready.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartGeometry
{
    public class Ring
    {
        private int accuracyGrad = 2;
        private int accuracySide = 4;
        public string mMessage = "Message";
        public string mBox1 = "Radius R is smaller than radius r";
        /// <summary>
        /// Index 0 holds the outer-radius box and index 1 the inner one; both initElements
        /// overloads refill it.
        /// </summary>
        public CustomTextBox[] arrEl = new CustomTextBox[2];
        public float R1;
        public float R2;
        public float S;
        /// <summary>
        /// Set by enParams; the panel reads it to choose between the isRdy and notRdy colors.
        /// </summary>
        public bool rdy = false;
        public Color isRdy = Color.DarkMagenta;
        public Color notRdy = Color.Plum;
        public Label sL = new Label();
        public Label p1L = new Label();
        public Label p2L = new Label();
        public Label S1 = new Label();
        public Label S2 = new Label();

        public Ring(CustomTextBox r1, CustomTextBox r2, Label s, Label iS1, Label iS2, Label p1, Label p2)
        {
            initElements(r1, r2, s, iS1, iS2, p1, p2);
        }

        /// <summary>
        /// Reparse overload used by enParams: an empty box counts as 0, and any parse error shows
        /// its message and resets both radii to 0, which enParams then reports as not ready.
        /// </summary>
        private void initElements(CustomTextBox r1, CustomTextBox r2)
        {
            try
            {
                arrEl[0] = r1;
                arrEl[1] = r2;
                if (arrEl[0].Text != string.Empty)
                    this.R1 = (float)double.Parse(r1.Text, Globals.NFI);
                else
                    R1 = 0;
                if (arrEl[1].Text != string.Empty)
                    R2 = (float)double.Parse(r2.Text, Globals.NFI);
                else
                    R2 = 0;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); R1 = 0; R2 = 0; }
        }

        /// <summary>
        /// Unlike the two-argument overload, a parse error here only shows the message, so a radius
        /// not yet parsed keeps its prior value, which is 0 when called from the constructor.
        /// </summary>
        private void initElements(CustomTextBox r1, CustomTextBox r2, Label s, Label iS1, Label iS2, Label p1, Label p2)
        {
            try
            {
                arrEl[0] = r1;
                arrEl[1] = r2;
                this.sL = s;
                this.p1L = p1;
                this.p2L = p2;
                S1 = iS1;
                S2 = iS2;
                if (arrEl[0].Text != string.Empty)
                    R1 = (float)double.Parse(r1.Text, Globals.NFI);
                else
                    R1 = 0;
                if (arrEl[1].Text != string.Empty)
                    R2 = (float)double.Parse(r2.Text, Globals.NFI);
                else
                    R2 = 0;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        #region Properties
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

        #endregion Properties

        public int enParams(CustomTextBox r1, CustomTextBox r2)
        {
            initElements(r1, r2);
            // Example: R1 = 3, R2 = 2 returns 1; R1 = 2, R2 = 3, or either box empty, returns 0.
            if ((R1 != 0 && R2 != 0) && (R1 > R2))
            {
                rdy = true;
                return 1;
            }
            else
            {
                rdy = false;
                return 0;
            }
        }

        public void Calculate()
        {
            // The ring area is the outer disc minus the inner one: R1 = 3, R2 = 2 gives π·(9 − 4)
            // ≈ 15.708. S itself is not rounded.
            S = (float)Math.PI * (R1 * R1 - R2 * R2);
            // Circumferences are rounded to accuracySide decimals (default 4), so R1 = 3 gives
            // 18.8496.
            float c1 = (float)Math.Round(2 * Math.PI * R1,this.accuracySide);
            float c2 = (float)Math.Round(2 * Math.PI * R2,this.accuracySide);

            S1.Text = "S1 = " + Math.Round((Math.PI * R1 * R1), AccuracySide).ToString();
            S2.Text = "S2 = " + Math.Round((Math.PI * R2 * R2), AccuracySide).ToString();
            p1L.Text = "C1 = " + c1.ToString(Globals.NFI);
            p2L.Text = "C2 = " + c2.ToString(Globals.NFI);
            sL.Text = "S = " + S.ToString(Globals.NFI);
        }
    }
}
