using System;
using System.Drawing;
using System.Windows.Forms;

namespace EldeLix
{
    /// <summary>
    /// Summary description for Circle.
    /// </summary>
    public class Circle
    {
        private int accuracyGrad = 2;
        private int accuracySide = 4;
        private TextBox[] arrElements = new TextBox[2];
        public TextBox[] arrTB;
        public float r;
        public float d;
        public float surf;
        public float perim;
        public Color ready = Color.DarkMagenta;
        public Color notReady = Color.Plum;
        public bool isBlue = false;
        public bool butAktiv = false;
        private int sluchai = 0;
        public Label surfaceL = new Label();
        public Label perimeterL = new Label();

        public Circle(TextBox r, TextBox d, Label surf, Label perim)
        {
            InitElemnets(r, d, surf, perim);
        }

        public int AccuracyGrad
        {
            get
            {
                return accuracyGrad;
            }
            set
            {
                accuracyGrad = value;
            }
        }

        public int AccuracySide
        {
            get
            {
                return accuracySide;
            }
            set
            {
                accuracySide = value;
            }
        }

        public void InitElemnets(TextBox r, TextBox d, Label surf, Label perim)
        {
            try
            {
                arrElements[0] = r;
                arrElements[1] = d;
                surfaceL = surf;
                perimeterL = perim;
                // An empty box counts as 0. Non-numeric text throws, and the catch shows the
                // message and resets both values to 0.
                if (r.Text != string.Empty)
                    this.r = (float)double.Parse(r.Text);
                else this.r = 0;
                if (d.Text != string.Empty)
                    this.d = (float)double.Parse(d.Text);
                else this.d = 0;
                arrTB = new TextBox[2];
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                this.r = 0;
                this.d = 0;
            }
        }

        public void EnoughElements(TextBox r, TextBox d, Label surf, Label perim, bool bOkFlag)
        {
            bool blue = false;
            InitElemnets(r, d, surf, perim);
            for (int i = 0; i < arrTB.Length; i++)
                arrTB[i] = null;
            // The radius wins when both boxes are filled. The diameter is used only when the
            // radius is 0 or empty.
            if (this.r != 0)
            {
                // sluchai selects the case in CircleCalculate: 1 derives from the radius, 2 from
                // the diameter.
                sluchai = 1;
                blue = true;
                butAktiv = true;
                arrTB[0] = r;
            }
            else if (this.d != 0)
            {
                sluchai = 2;
                blue = true;
                butAktiv = true;
                arrTB[1] = d;
            }
            else
            {
                blue = false;
                butAktiv = false;
            }
            // bOkFlag is false while CircleCalculate writes the derived box, so that write does
            // not recolour the boxes.
            if (bOkFlag) Validate(blue);
        }

        public void Validate(bool isBlue)
        {
            try
            {
                foreach (TextBox T in arrElements)
                {
                    if (T.Text == string.Empty) T.BackColor = Color.Black;
                    else if (double.Parse(T.Text) != 0)
                        T.BackColor = notReady;
                    else T.BackColor = Color.Black;

                    // Only the box chosen as input gets the ready colour. When nothing is usable,
                    // the others are forced black.
                    for (int i = 0; i < arrTB.Length; i++)
                    {
                        if (T == arrTB[i])
                        {
                            T.BackColor = ready;
                            break;
                        }
                        else
                            if (!isBlue) T.BackColor = Color.Black;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Does nothing when sluchai is 0, i.e. before any nonzero value was entered.
        /// </summary>
        public void CircleCalculate()
        {
            switch (sluchai)
            {
                case 1:
                    {
                        // Example: r = 2 gives d = 4, S = 12.5664 and C = 12.5664 at 4 decimals.
                        d = 2 * r;
                        surf = (float)(r * r * Math.PI);
                        perim = (float)(2 * r * Math.PI);
                        // Writing the diameter box raises TextChanged again. The radius is still
                        // nonzero, so case 1 stays selected.
                        arrElements[1].Text = d.ToString();
                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();
                        perimeterL.Text = "C = " + Math.Round(perim, AccuracySide).ToString();
                        break;
                    }
                case 2:
                    {
                        r = d / 2;
                        surf = (float)(r * r * Math.PI);
                        perim = (float)(2 * r * Math.PI);
                        arrElements[0].Text = r.ToString();
                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();
                        perimeterL.Text = "C = " + Math.Round(perim, AccuracySide).ToString();
                        break;
                    }
            }
        }

        public bool ButAktivate()
        {
            return butAktiv;
        }
    }
}
