/*
 * Binds nine text boxes (sides a and b, heights ha and hb, angles alfa and beta, diagonals d1 and
 * d2, diagonal angle tita) and two labels for area and perimeter, and fills in the missing values
 * of a parallelogram from whichever ones the user typed. InitElemnets parses every box into a
 * float field, with empty text read as 0. EnoughElements re-reads the boxes, picks the first known
 * combination of nonzero inputs, stores its number in sluchai and its boxes in arrTB, and can
 * recolor the boxes through Validate. ParallelogramCalculate switches on sluchai, so
 * EnoughElements must run first; it derives the rest with the degree-based trigonometry helpers
 * and writes results back through TextBoxWrite.
 */
using System;
using System.Windows.Forms;
using CalcFormula;
using System.Drawing;
using System.Reflection;


namespace EldeLix
{
    public class Parallelogram
    {
        /// <summary>
        /// Boxes chosen as inputs by EnoughElements; recreated with length 3 by each successful
        /// InitElemnets, and a slot stays null when a case needs only two inputs.
        /// </summary>
        public TextBox[] arrTB;
        /// <summary>
        /// Each field mirrors one text box; 0 means "not given", so a typed 0 and an empty box are
        /// treated alike by every selection test.
        /// </summary>
        public float a = 0;
        public float b = 0;
        public float ha = 0;
        public float hb = 0;
        public float d1 = 0;
        public float d2 = 0;
        public float alfa = 0;
        public float beta = 0;
        public float tita = 0;
        public float surf = 0;
        public float perim = 0;

        /// <summary>
        /// Default message texts; ChangeLanguage overwrites them with entries from the language
        /// string table.
        /// </summary>
        string mMessage = "Message";
        string mBox1 = "Angle alfa is bigger 180 grad.";
        string mBox2 = "Some of the angles are bigger 180 grad.";
        string mBox3 = "Angle tita is bigger 180 grad";
        string mBox4 = "Angle alfa is bigger 180 grad";
        string mBox5 = "Angle beta is bigger 180 grad";

        /// <summary>
        /// Decimal places passed to Math.Round: accuracyGrad for angles, accuracySide for lengths,
        /// area and perimeter.
        /// </summary>
        int accuracyGrad = 2;
        int accuracySide = 3;

        /// <summary>
        /// Index order is fixed: 0 a, 1 ha, 2 b, 3 hb, 4 alfa, 5 beta, 6 d1, 7 d2, 8 tita.
        /// TextBoxWrite and the error branches that paint index 4, 5 or 8 red depend on it.
        /// </summary>
        TextBox[] arrElements = new TextBox[9];

        /// <summary>
        /// ready marks boxes used as inputs; notReady marks other boxes that hold a nonzero value.
        /// </summary>
        public Color ready = Color.DarkMagenta;
        public Color notReady = Color.Plum;
        public bool isBlue = false;
        /// <summary>
        /// Set by EnoughElements when some input combination matched and returned by ButAktivate.
        /// </summary>
        public bool butAktiv = false;

        /// <summary>
        /// Case number 1 to 8 chosen by EnoughElements; while it is 0, ParallelogramCalculate
        /// matches no case and does nothing.
        /// </summary>
        int sluchai = 0;

        public Label surfaceL = new Label();
        public Label perimeterL = new Label();


        /// <summary>
        /// Stores the controls and parses their current text straight away, so the fields reflect
        /// the form from construction on.
        /// </summary>
        public Parallelogram(TextBox a, TextBox ha, TextBox b, TextBox hb, TextBox alfa, TextBox beta, TextBox d1, TextBox d2, TextBox tita,
            Label surf, Label perim)
        {
            InitElemnets(a, ha, b, hb, alfa, beta, d1, d2, tita, surf, perim);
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
        /// A non-numeric text makes Double.Parse throw; the exception message is shown, fields
        /// parsed before it keep their new values, later ones keep earlier values, and arrTB is not
        /// recreated.
        /// </summary>
        public void InitElemnets(TextBox a, TextBox ha, TextBox b, TextBox hb, TextBox alfa, TextBox beta, TextBox d1, TextBox d2, TextBox tita,
            Label surf, Label perim)
        {
            try
            {
                arrElements[0] = a;
                arrElements[1] = ha;
                arrElements[2] = b;
                arrElements[3] = hb;
                arrElements[4] = alfa;
                arrElements[5] = beta;
                arrElements[6] = d1;
                arrElements[7] = d2;
                arrElements[8] = tita;

                // Replaces the labels created by the field initializers, so results go to the
                // caller's labels.
                this.surfaceL = surf;
                this.perimeterL = perim;

                // Parsing goes through double and is narrowed to float; the same empty-means-zero
                // pattern repeats for all nine boxes.
                if (a.Text != String.Empty)
                    this.a = (float)System.Double.Parse(a.Text);
                else
                    this.a = 0;
                if (ha.Text != String.Empty)
                    this.ha = (float)System.Double.Parse(ha.Text);
                else
                    this.ha = 0;
                if (b.Text != String.Empty)
                    this.b = (float)System.Double.Parse(b.Text);
                else
                    this.b = 0;
                if (hb.Text != String.Empty)
                    this.hb = (float)System.Double.Parse(hb.Text);
                else
                    this.hb = 0;
                if (alfa.Text != String.Empty)
                    this.alfa = (float)System.Double.Parse(alfa.Text);
                else
                    this.alfa = 0;
                if (beta.Text != String.Empty)
                    this.beta = (float)System.Double.Parse(beta.Text);
                else
                    this.beta = 0;
                if (d1.Text != String.Empty)
                    this.d1 = (float)System.Double.Parse(d1.Text);
                else
                    this.d1 = 0;
                if (d2.Text != String.Empty)
                    this.d2 = (float)System.Double.Parse(d2.Text);
                else
                    this.d2 = 0;
                if (tita.Text != String.Empty)
                    this.tita = (float)System.Double.Parse(tita.Text);
                else
                    this.tita = 0;

                // A fresh array per call keeps inputs chosen by an earlier call from leaking into
                // the next selection.
                arrTB = new TextBox[3];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Branches are tested in order and the first match wins. Example: a=5, b=3, alfa=60 and
        /// ha=2 all given picks case 1 with a, b, alfa, and ha is then overwritten by the
        /// calculation. bOkFlag decides whether the boxes are recolored.
        /// </summary>
        public void EnoughElements(TextBox a, TextBox ha, TextBox b, TextBox hb, TextBox alfa, TextBox beta, TextBox d1, TextBox d2, TextBox tita,
            Label surf, Label perim, bool bOkFlag)
        {
            bool bRet = false;

            InitElemnets(a, ha, b, hb, alfa, beta, d1, d2, tita, surf, perim);

            // Clears slots so that a two-input case leaves arrTB[2] null rather than a previous
            // box.
            for (int i = 0; i < this.arrTB.Length; i++)
                arrTB[i] = null;

            if (this.a != 0 && this.b != 0 && this.alfa != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 1;
                arrTB[0] = a;
                arrTB[1] = b;
                arrTB[2] = alfa;
            }
            else if (this.a != 0 && this.b != 0 && this.beta != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 2;
                arrTB[0] = a;
                arrTB[1] = b;
                arrTB[2] = beta;
            }
            else if (this.d1 != 0 && this.d2 != 0 && this.tita != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 3;
                arrTB[0] = d1;
                arrTB[1] = d2;
                arrTB[2] = tita;
            }
            else if (this.a != 0 && this.ha != 0 && this.alfa != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 4;
                arrTB[0] = a;
                arrTB[1] = ha;
                arrTB[2] = alfa;
            }
            else if (this.a != 0 && this.ha != 0 && this.beta != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 4;
                arrTB[0] = a;
                arrTB[1] = ha;
                arrTB[2] = beta;
            }
            else if (this.b != 0 && this.hb != 0 && this.alfa != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 5;
                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = alfa;
            }
            else if (this.b != 0 && this.hb != 0 && this.beta != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 5;
                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = beta;
            }
            else if (this.a != 0 && this.ha != 0 && this.b != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 6;
                arrTB[0] = a;
                arrTB[1] = ha;
                arrTB[2] = b;
            }
            else if (this.a != 0 && this.ha != 0 && this.hb != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 6;
                arrTB[0] = a;
                arrTB[1] = ha;
                arrTB[2] = hb;
            }
            else if (this.b != 0 && this.hb != 0 && this.ha != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 7;
                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = ha;
            }
            else if (this.b != 0 && this.hb != 0 && this.a != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 7;
                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = a;
            }
            else if (this.a != 0 && this.ha != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 8;
                arrTB[0] = ha;
                arrTB[1] = a;
            }
            else if (this.b != 0 && this.hb != 0)
            {
                bRet = true;
                this.butAktiv = true;
                sluchai = 8;
                arrTB[0] = b;
                arrTB[1] = hb;
            }
            else
            {
                // No combination matched, so the calculate action is reported as not available.
                bRet = false;
                this.butAktiv = false;

            }

            // bRet is passed as Validate's isBlue, so a failed match leaves other nonzero boxes
            // tinted notReady instead of blacking them out.
            if (bOkFlag)
                Validate(bRet);
        }

        /// <summary>
        /// Each box first gets black when empty or zero and notReady when nonzero; then any box
        /// found in arrTB becomes ready. With isBlue false, every other box ends black, because
        /// each non-matching arrTB slot repaints it before a match can break the loop.
        /// </summary>
        public void Validate(bool isBlue)
        {
            try
            {
                foreach (TextBox tb in arrElements)
                {
                    // A non-numeric box makes double.Parse throw; the empty catch stops the loop,
                    // so boxes after it keep their old colors.
                    if (tb.Text == String.Empty)
                        tb.BackColor = Color.Black;

                    else if (double.Parse(tb.Text) != 0)
                        tb.BackColor = notReady;

                    else
                        tb.BackColor = Color.Black;

                    for (int i = 0; i < arrTB.Length; i++)
                    {
                        if (tb == this.arrTB[i])
                        {
                            tb.BackColor = ready;
                            break;
                        }
                        else if (!isBlue)
                            tb.BackColor = Color.Black;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Each case writes results only when its angle checks pass; on failure it paints the
        /// offending box red and shows a localized message.
        /// </summary>
        public void ParallelogramCalculate()
        {
            switch (sluchai)
            {
                // Case 1: a, b, alfa. Example a=4, b=3, alfa=30: beta=150, surf=12·0.5=6, ha=1.5,
                // hb=2, d2=√(25−24·cos30)≈2.05, d1≈6.77, tita about 59.6, perimeter 14.
                case 1:
                    if (this.alfa < 180)
                    {
                        this.beta = 180 - alfa;
                        this.surf = b * a * GradToSin(this.alfa);
                        this.ha = ((float)Math.Round((this.surf / a), accuracySide));
                        this.hb = ((float)Math.Round((this.surf / b), accuracySide));
                        ha = ((float)Math.Round((this.surf / a), accuracySide));
                        // The short diagonal d2 faces alfa and the long diagonal d1 faces beta;
                        // tita is the angle between the half diagonals opposite side b.
                        this.d2 = (float)Math.Round((SideCos(b, a, this.alfa)), accuracySide);
                        this.d1 = (float)Math.Round((SideCos(b, a, this.beta)), accuracySide);
                        this.tita = (float)Math.Round((AngleCos(b, d1 / 2, d2 / 2)), accuracyGrad);
                        this.perim = 2 * a + 2 * b;

                        TextBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    }
                    else
                    {
                        // An angle of 180 or more gives no parallelogram, so nothing is computed
                        // and the alfa box is flagged.
                        arrElements[4].BackColor = Color.Red;
                        MessageBox.Show(this.mBox1, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    break;

                // Case 2 mirrors case 1 from a, b and beta; intermediate values are not rounded
                // here, only when TextBoxWrite displays them.
                case 2:
                    if (this.beta < 180)
                    {
                        this.perim = 2 * a + 2 * b;
                        this.alfa = 180 - this.beta;
                        this.surf = b * a * GradToSin(alfa);
                        this.hb = surf / b;
                        this.ha = surf / a;
                        d2 = SideCos(b, a, this.alfa);
                        d1 = SideCos(b, a, this.beta);
                        tita = AngleCos(b, d1 / 2, d2 / 2);

                        TextBoxWrite(this.a,this.ha,this.b,this.hb,this.alfa,this.beta,this.d1,this.d2,this.tita,this.surf,this.perim);
                    }
                    else
                    {
                        this.arrElements[5].BackColor = Color.Red;
                        MessageBox.Show(this.mBox2, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    break;

                // Case 3 works from the diagonals. Example d1=6, d2=8, tita=90: surf=24,
                // b=√(16+9)=5, a=5, alfa=acos((25+25−64)/50)≈106.26, beta≈73.74.
                case 3:
                    if (this.tita < 180)
                    {
                        this.surf = (float)Math.Round((d1 *d2* GradToSin(tita) / 2),accuracySide);
                        this.b = (float)Math.Round((SideCos(d2 / 2, d1 / 2, tita)),accuracySide);
                        // Side a faces the supplementary angle 180−tita in the other triangle
                        // formed by the half diagonals.
                        this.a = (float)Math.Round((SideCos(d1 / 2, d2 / 2, (180 - tita))), accuracySide);
                        alfa = (float)Math.Round((AngleCos(d2, b, a)),accuracyGrad);
                        this.hb = (float)Math.Round((surf / b),accuracySide);
                        this.ha = (float)Math.Round((surf / a),accuracySide);
                        this.beta = 180 - alfa;
                        this.perim = 2 * a + 2 * b;

                        TextBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    }
                    else
                    {
                        this.arrElements[8].BackColor = Color.Red;
                        MessageBox.Show(this.mBox3, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    break;

                // Case 4: a, ha and one angle. Since ha = b·sin(alfa), b = ha/sin(alfa). Example
                // a=5, ha=3, alfa=30: surf=15, b=6, hb=2.5, perimeter 22.
                case 4:
                    if (this.alfa >= 180)
                    {
                        arrElements[4].BackColor = Color.Red;
                        MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else if (this.beta >= 180)
                    {
                        arrElements[5].BackColor = Color.Red;
                        MessageBox.Show(mBox5, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        // Whichever angle was typed fixes the other; alfa takes precedence when
                        // both are nonzero.
                        if (alfa != 0)
                            beta = 180 - alfa;
                        else
                            alfa = 180 - beta;

                        surf = ha * a;
                        b = ha / GradToSin(alfa);
                        perim = 2 * a + 2 * b;
                        hb = surf / b;
                        d2 = SideCos(b, a, alfa);
                        d1 = SideCos(b, a, beta);
                        tita = AngleCos(b, d1 / 2, d2 / 2);

                        TextBoxWrite(a, ha, b, hb, alfa, beta, d1, d2, tita, surf, perim);
                    }
                    break;

                // Case 5 mirrors case 4 with b and hb: a = hb/sin(alfa), and ha follows from the
                // area.
                case 5:
                    if (this.alfa >= 180)
                    {
                        arrElements[4].BackColor = Color.Red;
                        MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else if (this.beta >= 180)
                    {
                        arrElements[5].BackColor = Color.Red;
                        MessageBox.Show(this.mBox5, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        if (alfa != 0)
                            beta = 180 - alfa;
                        else
                            alfa = 180- beta;

                        this.surf = this.hb * this.b;
                        this.a = this.hb / GradToSin(this.alfa);
                        this.perim = (2 * this.a + 2 * this.b);
                        this.ha = this.surf / this.a;
                        this.d2 = SideCos(this.b, this.a, this.alfa);
                        this.d1 = SideCos(this.b, this.a, this.beta);
                        this.tita = AngleCos(this.b, this.d1 / 2, this.d2 / 2);

                        TextBoxWrite (this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    }
                    break;

                // Case 6 gets the obtuse angle as 90 plus the angle whose cosine is ha/b;
                // Math.Acos returns NaN when the ratio lies outside −1 to 1, for example ha larger
                // than b.
                case 6:
                    if (this.b != 0)
                        this.beta = 90 + CosToGrad(this.ha / this.b);
                    if (this.hb != 0)
                        this.beta = 90 + CosToGrad(this.hb / a);
                    this.alfa = (180 - beta);
                    this.surf = (this.ha * this.a);
                    // Whichever of b and hb was given yields the other from the area; when b was
                    // given, b is then recomputed from the rounded hb.
                    if (this.b != 0)
                        this.hb = (float)Math.Round(this.surf / this.b, this.accuracySide);
                    if (this.hb != 0)
                        this.b = (float)Math.Round(this.surf / this.hb, this.accuracySide);
                    this.d2 = (float)Math.Round(SideCos(this.b, this.a, this.alfa), this.accuracySide);
                    this.d1 = (float)Math.Round(SideCos(this.b, this.a, this.beta), this.accuracySide);
                    this.tita = (float)Math.Round(AngleCos(this.b, this.d1 / 2, this.d2 / 2), this.accuracyGrad);
                    this.perim = (2 * this.a + 2 * this.b);

                    TextBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    break;

                // Case 7 uses b and hb plus ha or a, in the same way as case 6.
                case 7:
                    if (this.ha != 0)
                        this.beta = 90 + CosToGrad(this.ha / this.b);
                    if (this.a != 0)
                        this.beta = 90 + CosToGrad(this.hb / this.a);
                    this.alfa = (180 - beta);
                    this.surf = (this.hb * this.b);
                    // Only the missing one of a and ha is filled from the area surf = hb·b.
                    if (this.a == 0)
                        this.a = (this.surf / this.ha);
                    if (this.ha == 0)
                        this.ha = (this.surf / this.a);
                    this.d2 = (float)Math.Round(SideCos(this.b, this.a, this.alfa), this.accuracySide);
                    this.d1 = (float)Math.Round(SideCos(this.b, this.a, this.beta), this.accuracySide);
                    this.tita = (float)Math.Round(AngleCos(this.b, this.d1 / 2, this.d2 / 2), this.accuracyGrad);
                    this.perim = (2 * this.a + 2 * this.b);

                    TextBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    break;

                // Case 8: area only, from whichever side/height pair was typed; the perimeter
                // cannot be derived, so it is set to 0 and the short TextBoxWrite overload is
                // used.
                case 8:
                    if (this.a != 0)
                        this.surf = this.a * this.ha;
                    else
                        this.surf = this.b * this.hb;
                    this.perim = 0;

                    TextBoxWrite(this.surf);
                    break;
            }
        }


        /// <summary>
        /// Writes all nine boxes and both labels, rounding lengths to accuracySide and angles to
        /// accuracyGrad places; any user text is replaced by the computed values.
        /// </summary>
        public void TextBoxWrite(float a, float ha, float b, float hb, float alfa, float beta, float d1, float d2, float tita, float surf, float perim)
        {
            arrElements[0].Text = Math.Round(a, accuracySide).ToString();
            arrElements[1].Text = Math.Round(ha, accuracySide).ToString();
            arrElements[2].Text = Math.Round(b, accuracySide).ToString();
            arrElements[3].Text = Math.Round(hb, accuracySide).ToString();
            arrElements[4].Text = Math.Round(alfa, accuracyGrad).ToString();
            arrElements[5].Text = Math.Round(beta, accuracyGrad).ToString();
            arrElements[6].Text = Math.Round(d1, accuracySide).ToString();
            arrElements[7].Text = Math.Round(d2, accuracySide).ToString();
            arrElements[8].Text = Math.Round(tita, accuracyGrad).ToString();
            surfaceL.Text = "S = " + (Math.Round(surf, accuracySide)).ToString();
            perimeterL.Text = "P = " + (Math.Round(perim, accuracySide)).ToString();
        }

        /// <summary>
        /// Area-only output: angle and diagonal boxes (indexes 4 to 8) and the perimeter label are
        /// cleared, while side and height boxes keep what the user typed.
        /// </summary>
        public void TextBoxWrite(float surf)
        {
            arrElements[4].Text = ("");
            arrElements[5].Text = ("");
            arrElements[6].Text = ("");
            arrElements[7].Text = ("");
            arrElements[8].Text = ("");
            surfaceL.Text = (" = " + Math.Round(surf, accuracySide).ToString());
            perimeterL.Text = ("");
        }

        /// <summary>
        /// Converts degrees to radians before Math.Sin; sin(30) gives about 0.5.
        /// </summary>
        public static float GradToSin(float alfa)
        {

            double alfaInRad = (Math.PI * alfa) / 180;
            return (float)Math.Sin(alfaInRad);
        }

        /// <summary>
        /// Law of cosines: length of the side opposite angle alfa between sides b and c, always
        /// rounded to 2 places whatever accuracySide is. Example b=3, c=4, alfa=90 gives 5.
        /// </summary>
        public static float SideCos(float b, float c, float alfa)
        {
            double cosus = Math.Cos(alfa * (Math.PI / 180));
            return (float)Math.Round((Math.Sqrt((b * b) + (c * c) - 2 * b * c * cosus)), 2);
        }

        /// <summary>
        /// Inverse law of cosines: angle in degrees opposite side a in a triangle with sides a, b,
        /// c, rounded to 2 places. Example (5, 3, 4) gives 90; a cosine outside −1 to 1 yields NaN.
        /// </summary>
        public static float AngleCos(float a, float b, float c)
        {
            double cosus = ((double)((b * b) + (c * c) - (a * a)) / (2 * b * c));
            return (float)Math.Round((Math.Acos(cosus) * (180 / Math.PI)), 2);
        }

        /// <summary>
        /// Arc cosine in degrees, rounded to 2 places; 0.5 gives 60.
        /// </summary>
        public static float CosToGrad(float cosU)
        {
            return (float)Math.Round((Math.Acos(cosU) * (180 / Math.PI)), 2);
        }

        /// <summary>
        /// Reports the result of the last EnoughElements call.
        /// </summary>
        public bool ButAktivate()
        {
            return butAktiv;
        }

        /// <summary>
        /// Loads the message texts from a Languages folder, using keys formed by the prefix plus
        /// the field name, such as GY-3-mBox1.
        /// </summary>
        private void ChangeLanguage()
        {
            string keyPrefix = @"GY-3-";
            string appPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The second GetDirectoryName moves one level above the assembly's folder, so the
            // Languages folder is looked up beside that folder.
            appPath = System.IO.Path.GetDirectoryName(appPath);
            Languages lang = new Languages(appPath + @"\Languages\");

            mMessage = lang.GetFromStringTable(@"" + keyPrefix + "mMessage");
            mBox1 = lang.GetFromStringTable(@"" + keyPrefix + "mBox1");
            mBox2 = lang.GetFromStringTable(@"" + keyPrefix + "mBox2");
            mBox3 = lang.GetFromStringTable(@"" + keyPrefix + "mBox3");
            mBox4 = lang.GetFromStringTable(@"" + keyPrefix + "mBox4");
            mBox5 = lang.GetFromStringTable(@"" + keyPrefix + "mBox5");
        }


    }
}
