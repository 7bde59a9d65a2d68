/*
 * Solves a trapezoid from whichever mix of bases, legs, height, midline, angles or diagonals the
 * user has typed into thirteen WinForms text boxes. It writes the derived values back into those
 * boxes and the area and perimeter into two labels. InitElements parses the box texts into float
 * fields, treating an empty box as 0. EnoughElemnets then picks a case number in sluchai from
 * which fields are nonzero, records the boxes it relies on in arrTB, and can recolour the boxes
 * through Validate. TrapeciumCalculate runs the solver for the stored case, so EnoughElemnets must
 * run after input changes and before each calculation. Angles are in degrees, and impossible input
 * is reported through message boxes rather than exceptions.
 */
using System;
using System.Windows.Forms;
using CalcFormula;
using System.Drawing;

namespace EldeLix
{
    public class Trapecium
    {
        //-----------------------------------------------------------
        public TextBox[] arrTB;

        /// <summary>
        /// Longer base, on which the base angles alfa and beta sit. TrapeciumCalculate refuses to
        /// run when b is larger and both are nonzero. In every numeric field, 0 means "not
        /// entered", so a typed 0 and an empty box are treated the same.
        /// </summary>
        public float a;
        /// <summary>
        /// Shorter base, parallel to a; the supplementary angles alf1 and bet1 sit on it.
        /// </summary>
        public float b;
        /// <summary>
        /// Height between the two bases. Cases 5, 6, 7, 10 to 13 and 16 compute it and write it
        /// back to box 2.
        /// </summary>
        public float h;
        /// <summary>
        /// Midline, always written as (a + b) / 2 once both bases are known; case 2 uses it as an
        /// input instead.
        /// </summary>
        public float m;

        /// <summary>
        /// Left leg, joining a and b on the side of the angles alfa (at a) and alf1 (at b). Several
        /// solvers derive it as h / sin(alfa).
        /// </summary>
        public float lr;        
        /// <summary>
        /// Right leg, on the side of beta (at a) and bet1 (at b). Several solvers derive it as h /
        /// sin(beta).
        /// </summary>
        public float rr;

        /// <summary>
        /// Angle between a and the left leg. Every solver rejects values above 90, so the
        /// horizontal projection of the left leg, lr·cos(alfa), is never negative.
        /// </summary>
        public float alfa;
        /// <summary>
        /// Angle between a and the right leg, in degrees; values above 90 are rejected like alfa.
        /// </summary>
        public float beta;
        /// <summary>
        /// DiagonalCal derives it through an arcsine, which yields at most 90; case 15 accepts a
        /// typed value only below 180.
        /// </summary>
        public float tita;      //Угол при вершине между диагоналями (diagonal)
        /// <summary>
        /// Joins the bottom-left corner to the top-right corner. It comes from the triangle formed
        /// by b, the left leg and the angle alf1 between them.
        /// </summary>
        public float d1;        //Diagonal1
        /// <summary>
        /// Joins the bottom-right corner to the top-left corner. It comes from the triangle formed
        /// by the right leg, b and the angle bet1 between them.
        /// </summary>
        public float d2;        //Diagonal2
        /// <summary>
        /// Angles at the shorter base. Because the bases are parallel they equal 180 - alfa and 180
        /// - beta, and the solvers accept them only in the range 90 up to but not including 180.
        /// </summary>
        public float alf1, bet1;

        /// <summary>
        /// Area. Each solver assigns it before calling DiagonalCal, which reads this field to
        /// recover tita.
        /// </summary>
        public float surf;
        //-----------------------------------------------------------
        string mMessage = "Message";
        string mBox1 = "The Size of the smaller side is bigger than the base side";
        string mBox2 = "It can not be drawn trapecium";
        string mBox3 = "Angle Tita is bigger 180 grad";
        string mBox4 = "Angle Alfa is bigger 90 grad.";
        string mBox5 = "Angle Beta is bigger 90 grad.";
        string mBox6 = "Angle Gama is bigger 180 grad";
        string mBox6_1 = "Angle Gama is smaller 90 grad";
        string mBox7 = "Angle Delta is bigger 180 grad";
        string mBox7_1 = "Angle Delta is smaller 90 grad";
        string mBox8 = "It can not be drawn trapecium";

        /// <summary>
        /// Number of decimal digits kept when angles are rounded with Math.Round.
        /// </summary>
        int accuracyGrad = 2;
        /// <summary>
        /// Number of decimal digits kept when lengths, the area and the perimeter are rounded.
        /// </summary>
        int accuracySide = 4;

        /// <summary>
        /// Fixed index map used by all writes back to the form: 0 a, 1 b, 2 h, 3 m, 4 alfa, 5 beta,
        /// 6 lr, 7 rr, 8 tita, 9 alf1, 10 bet1, 11 d1, 12 d2.
        /// </summary>
        TextBox[] arrElements = new TextBox[13];

        /// <summary>
        /// Colour for boxes the current case treats as input, and for a valid angle once a solver
        /// accepts it.
        /// </summary>
        public Color ready = Color.DarkMagenta;
        /// <summary>
        /// Colour Validate gives a box that holds a nonzero number but is not used by the selected
        /// case.
        /// </summary>
        public Color notReady = Color.Plum;

        /// <summary>
        /// butAktiv records whether EnoughElemnets found a solvable case and is read through
        /// ButAktivate. Validate takes a parameter named isBlue, which hides this field inside that
        /// method.
        /// </summary>
        public bool isBlue = false, butAktiv = false;
        /// <summary>
        /// Case number chosen by EnoughElemnets and dispatched by TrapeciumCalculate. It starts at
        /// 0, which matches no case, so calculating before any selection does nothing.
        /// </summary>
        int sluchai = 0;

        /// <summary>
        /// Placeholder labels; InitElements replaces both with the labels the form passes in.
        /// </summary>
        public Label surfaceL = new Label();
        public Label perimL = new Label();

        /// <summary>
        /// Stores the boxes and parses their current text right away, so the fields reflect the
        /// form at construction time.
        /// </summary>
        public Trapecium(TextBox a, TextBox b, TextBox h, TextBox m, TextBox tbAlfa, TextBox tbBeta, TextBox tbLr, TextBox tbRr, TextBox tbTita, TextBox tbAlf1, TextBox tbBet1, TextBox tbD1, TextBox tbD2, Label surf, Label perimL, Boolean bOkFlag)
        {
            // Parsing errors here are caught inside InitElements and shown in a message box, so
            // construction itself does not throw on bad text.
            InitElements(a, b, h, m, tbAlfa, tbBeta, tbLr, tbRr, tbTita, tbAlf1, tbBet1, tbD1, tbD2, surf, perimL);
        }

        //--------------------------------------------
        public int AccuracyGrad
        {
            get { return accuracyGrad; }
            // The value goes straight into Math.Round as a digit count; Math.Round accepts 0 to 15
            // digits and throws ArgumentOutOfRangeException for anything else at the next
            // rounding.
            set { accuracyGrad = value; }
        }

        public int AccuracySide
        {
            get { return accuracySide; }
            // Same digit rule as AccuracyGrad: outside 0 to 15, the next length rounding throws
            // ArgumentOutOfRangeException.
            set { accuracySide = value; }
        }
        //---------------------------------------------

        public void InitElements(TextBox a, TextBox b, TextBox h, TextBox m, TextBox tbAlfa, TextBox tbBeta, TextBox tbLr, TextBox tbRr, TextBox tbTita, TextBox tbAlf1, TextBox tbBet1, TextBox tbD1, TextBox tbD2, Label surf, Label perimL)
        {
            // Double.Parse uses the current culture and throws FormatException on text it cannot
            // read, including whitespace-only text. The catch shows the message, fields after the
            // failing box keep their earlier values, and arrTB is not recreated.
            try
            {
                // The slot order here is the one every other method relies on when it writes a
                // result back to the form.
                arrElements[0] = a;
                arrElements[1] = b;
                arrElements[2] = h;
                arrElements[3] = m;
                arrElements[4] = tbAlfa;
                arrElements[5] = tbBeta;
                arrElements[6] = tbLr;
                arrElements[7] = tbRr;
                arrElements[8] = tbTita;
                arrElements[9] = tbAlf1;
                arrElements[10] = tbBet1;
                arrElements[11] = tbD1;
                arrElements[12] = tbD2;
                // The labels are replaced on every call, so results always go to the labels of the
                // latest call.
                surfaceL = surf;
                this.perimL = perimL;

                // Each field gets either the parsed value or 0. Because 0 also stands for
                // "unknown", a side or angle typed as 0 is treated as missing by the selection
                // logic.
                if (a.Text != String.Empty) this.a = (float)Double.Parse(a.Text); else this.a = 0;
                if (b.Text != String.Empty) this.b = (float)Double.Parse(b.Text); else this.b = 0;
                if (h.Text != String.Empty) this.h = (float)Double.Parse(h.Text); else this.h = 0;
                if (m.Text != String.Empty) this.m = (float)Double.Parse(m.Text); else this.m = 0;
                if (tbAlfa.Text != String.Empty) this.alfa = (float)Double.Parse(tbAlfa.Text); else this.alfa = 0;
                if (tbBeta.Text != String.Empty) this.beta = (float)Double.Parse(tbBeta.Text); else this.beta = 0;
                if (tbLr.Text != String.Empty) this.lr = (float)Double.Parse(tbLr.Text); else this.lr = 0;
                if (tbRr.Text != String.Empty) this.rr = (float)Double.Parse(tbRr.Text); else this.rr = 0;
                if (tbTita.Text != String.Empty) this.tita = (float)Double.Parse(tbTita.Text); else this.tita = 0;
                if (tbAlf1.Text != String.Empty) this.alf1 = (float)Double.Parse(tbAlf1.Text); else this.alf1 = 0;
                if (tbBet1.Text != String.Empty) this.bet1 = (float)Double.Parse(tbBet1.Text); else this.bet1 = 0;
                if (tbD1.Text != String.Empty) this.d1 = (float)Double.Parse(tbD1.Text); else this.d1 = 0;
                if (tbD2.Text != String.Empty) this.d2 = (float)Double.Parse(tbD2.Text); else this.d2 = 0;

                // A fresh array on every call drops the box selection from the previous pass
                // before EnoughElemnets builds a new one.
                arrTB = new TextBox[13];
            }
            catch(Exception exc)
            {
                // A parse error only shows a message; execution continues in the caller with
                // whatever the fields hold.
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Re-reads all boxes and tests a fixed sequence of input patterns, where the first match
        /// sets sluchai, fills arrTB and sets butAktiv. Most matches call Validate and return at
        /// once; cases 7, 15, 3, 4, 1, 2 and "no match" fall through to the final Validate call.
        /// With bOkFlag false, only the selection is updated and no box is recoloured.
        /// </summary>
        public void EnoughElemnets(TextBox a, TextBox b, TextBox h, TextBox m, TextBox tbAlfa, TextBox tbBeta, TextBox tbLr,
            TextBox tbRr, TextBox tbTita, TextBox tbAlf1, TextBox tbBet1, TextBox tbD1, TextBox tbD2, Label surf, Label perimL, bool bOkFlag)
        {
            // Passed to Validate as its isBlue argument; true means a case was found and the
            // chosen boxes should be highlighted.
            bool returnValidate = false;

            InitElements(a, b, h, m, tbAlfa, tbBeta, tbLr, tbRr, tbTita, tbAlf1, tbBet1, tbD1, tbD2, surf, perimL);

            // Empties every slot so a pattern that fills only a few slots leaves no stale box
            // behind.
            for (int i = 0; i < arrTB.Length; i++)
                arrTB[i] = null;

            // Case 5 (both bases, right leg, a right-side angle) is tested first. So input that
            // also contains lr is still solved as case 5, and lr is recomputed from the other
            // values.
            if (this.a != 0 && this.b != 0 && this.rr != 0)
            {
                if (bet1 != 0 || beta != 0)
                {
                    returnValidate = true;
                    butAktiv = true;
                    sluchai = 5;
                    arrTB[0] = a; arrTB[1] = b;
                    // The two ifs are separate statements, so when both beta and bet1 are nonzero
                    // the bet1 box ends up in slot 2.
                    if (beta != 0) arrTB[2] = tbBeta; if (bet1 != 0) arrTB[2] = tbBet1;
                    arrTB[3] = tbRr;
                    if (bOkFlag) Validate(returnValidate);
                    return;
                }
            }

            // Case 6 mirrors case 5 on the left side: both bases, the left leg and alfa or alf1.
            if (this.a != 0 && this.b != 0 && this.lr != 0)
            {
                if (alfa != 0 || alf1 != 0)
                {
                    returnValidate = true;
                    butAktiv = true;
                    sluchai = 6;
                    arrTB[0] = a; arrTB[1] = b;
                    // As in case 5, alf1 wins slot 2 when both angle boxes hold a value.
                    if (alfa != 0) arrTB[2] = tbAlfa; if (alf1 != 0) arrTB[2] = tbAlf1;
                    arrTB[3] = tbLr; 
                    if (bOkFlag) Validate(returnValidate);
                    return;
                }
            }

            // Case 7 needs both bases and both legs and is reached only when no matching angle was
            // given with them. The else branch means every later pattern is tried only when these
            // four values are not all present.
            if(this.a != 0 && this.b != 0 && this.lr != 0 && this.rr != 0)
            {
                returnValidate = true;
                butAktiv = true;
                sluchai = 7;
                arrTB[0] = a; arrTB[1] = b; arrTB[2] = tbRr; arrTB[3] = tbLr;
            }
            else
            {
                // Cases 8 and 9 take both base angles, the height and one base.
                if((beta != 0 || bet1 != 0) && this.h != 0)
                {
                    if(alfa != 0 || alf1 != 0)
                    {
                        if(this.a != 0 || this.b != 0)
                        {
                            returnValidate = true;
                            butAktiv = true;

                            // With only a = 10 given, sluchai is 8 and a is the input. When a and
                            // b are both nonzero, the next line overwrites it with 9 and b, so b
                            // is the base kept.
                            if(this.a != 0) { arrTB[0] = a; sluchai = 8; } 
                            if(this.b != 0) { arrTB[0] = b; sluchai = 9; }

                            // The height box goes into slot 3; slots 1 and 2 receive the angle
                            // boxes below.
                            arrTB[3] = h;

                            if (alfa != 0) arrTB[1] = tbAlfa; if (alf1 != 0) arrTB[1] = tbAlf1;
                            if (beta != 0) arrTB[2] = tbBeta; if (bet1 != 0) arrTB[2] = tbBet1;
                            if (bOkFlag) Validate(returnValidate);
                            return;
                        }
                    }
                }

                // Cases 10 and 11 take both base angles, the right leg and one base. As above, b
                // overrides a when both are entered.
                if ((beta != 0 || bet1 != 0) && rr != 0)
                {
                    if (alfa != 0 || alf1 != 0)
                    {
                        if (this.a != 0 || this.b != 0)
                        {
                            returnValidate = true;
                            butAktiv = true;

                            if (this.a != 0) { arrTB[0] = a; sluchai = 10; }
                            if (this.b != 0) { arrTB[0] = b; sluchai = 11; }

                            arrTB[3] = tbRr;

                            if (alfa != 0) arrTB[1] = tbAlfa; if (alf1 != 0) arrTB[1] = tbAlf1;
                            if (beta != 0) arrTB[2] = tbBeta; if (bet1 != 0) arrTB[2] = tbBet1;
                            if (bOkFlag) Validate(returnValidate);
                            return;
                        }
                    }
                }

                // Case 16 takes both base angles and both bases. It is tested after the height and
                // right-leg patterns, so a form that also has h or rr is solved as case 9 or 11
                // instead.
                if (beta != 0 || bet1 != 0)
                {
                    if (alfa != 0 || alf1 != 0)
                    {
                        if (this.a != 0 && this.b != 0)
                        {
                            returnValidate = true;
                            butAktiv = true;

                            // Unlike the earlier patterns, else is used here, so the beta box is
                            // preferred over bet1 and the alfa box over alf1.
                            if (beta != 0) arrTB[0] = tbBeta; else arrTB[0] = tbBet1;
                            if (alfa != 0) arrTB[1] = tbAlfa; else arrTB[1] = tbAlf1;

                            arrTB[2] = a; arrTB[3] = b;
                            sluchai = 16;
                            if (bOkFlag) Validate(returnValidate);
                            return;
                        }
                    }
                }

                // Cases 12 and 13 take both base angles, the left leg and a base. Case 16 has
                // already returned when both bases are present, so only one base reaches this
                // point.
                if((beta != 0 || bet1 != 0) && this.lr != 0)
                {
                    if(alfa != 0 || alf1 != 0)
                    {
                        if(this.a != 0 || this.b != 0)
                        {
                            returnValidate = true;
                            butAktiv = true;

                            if(this.a != 0) { arrTB[0] = a; sluchai = 12; }
                            if(this.b != 0) { arrTB[0] = b; sluchai = 13; }

                            arrTB[3] = tbLr;

                            if (alfa != 0) arrTB[1] = tbAlfa; if (alf1 != 0) arrTB[1] = tbAlf1;
                            if (beta != 0) arrTB[2] = tbBeta; if (bet1 != 0) arrTB[2] = tbBet1;
                            if (bOkFlag) Validate(returnValidate);
                            return;
                        }
                    }
                }

                // Case 15 needs only the two diagonals and the angle between them, and it outranks
                // the base-and-height patterns below.
                if(d1 != 0 && d2 != 0 && tita != 0)
                {
                    returnValidate = true;
                    butAktiv = true;

                    sluchai = 15;
                    arrTB[0] = tbD1; arrTB[1] = tbD2; arrTB[2] = tbTita;
                    
                }
                else if(this.a != 0 && this.b != 0 && this.h != 0)
                {
                    // Both bases and the height select case 3 with a left-side angle, case 4 with
                    // a right-side angle, or case 1 with neither. If both kinds of angle are
                    // entered, the left side wins.
                    returnValidate = true;
                    butAktiv = true;
                    arrTB[0] = a; arrTB[1] = b; arrTB[2] = h;
                    if (alfa != 0 || alf1 != 0)
                    {
                        sluchai = 3;
                        // The left angle box goes into slot 4 while case 4 puts its angle in slot
                        // 3; Validate only checks membership, so the slot itself does not matter.
                        if (alfa != 0) arrTB[4] = tbAlfa; else if (alf1 != 0) arrTB[4] = tbAlf1;
                    }
                    else if (beta != 0 || bet1 != 0)
                    {
                        sluchai = 4;
                        if (beta != 0) arrTB[3] = tbBeta; else if (bet1 != 0) arrTB[3] = tbBet1;
                    }
                    else sluchai = 1;
                }
                else if(this.m != 0 && this.h != 0)
                {
                    returnValidate = true;
                    butAktiv = true;
                    // Midline and height alone select case 2. This test comes after the
                    // base-and-height test, so entering a and b as well selects case 1 instead.
                    sluchai = 2;
                    arrTB[0] = h; arrTB[1] = m;
                }
                else
                {
                    // No pattern matched: butAktiv is cleared but sluchai keeps its previous
                    // value. Validate is then called with false and paints all boxes black.
                    returnValidate = false;
                    butAktiv = false;
                }
            }

            // Reached only by the patterns that did not return early: case 7, 15, 1, 2, 3, 4 or no
            // match.
            if (bOkFlag) Validate(returnValidate);
        }

        /// <summary>
        /// Colours all thirteen boxes. A box listed in arrTB gets the ready colour; otherwise a box
        /// holding a nonzero number gets notReady, and an empty or zero box gets black. With isBlue
        /// false, every box not in arrTB is painted black.
        /// </summary>
        public void Validate(bool isBlue)
        {
            try
            {
                // Walks the fixed box list from InitElements rather than arrTB, so boxes outside
                // the chosen case are recoloured too.
                foreach (TextBox tb in arrElements)
                {
                    // Empty text is tested first because double.Parse would throw on it. A parse
                    // failure on any box jumps to the catch and leaves the remaining boxes with
                    // their old colours.
                    if (tb.Text == String.Empty) tb.BackColor = Color.Black;
                    else
                        if (double.Parse(tb.Text) != 0) tb.BackColor = notReady;
                        else tb.BackColor = Color.Black;


                    // The search stops at the first slot holding this box. Null slots never match,
                    // and each non-matching slot repaints the box black only when isBlue is false.
                    // Example: with arrTB holding a, b and h and the m box containing 8, a, b and
                    // h turn DarkMagenta, m turns Plum and empty boxes turn black.
                    for (int i = 0; i < arrTB.Length; i++) 
                    { 
                        if (tb == arrTB[i])
                        {
                            tb.BackColor = ready;
                            break;
                        }
                        else
                            if (!isBlue) tb.BackColor = Color.Black;
                    }

                }
            }
            catch (Exception e)
            {
                // Any exception ends the colouring pass after a message box.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Runs the solver for the case stored by the last EnoughElemnets call, using the numeric
        /// fields as parsed then. Derived values are written both to the fields and back into the
        /// boxes through arrElements, so a later InitElements sees them as entered values.
        /// </summary>
        public void TrapeciumCalculate()
        {
            // A smaller base larger than the base carrying the angles stops all cases, including
            // those that use neither base.
            if (((b != 0) && (a != 0)) && (b > a)) { MessageBox.Show(mBox1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1); }
            else
            {
                switch (sluchai)
                {
                    // Example: a = 10, b = 6, h = 4 gives area (16 · 4) / 2 = 32 and midline 8.
                    // Without the legs no perimeter can be found, so the perimeter label is
                    // cleared.
                    case 1: //is known (a, b, h, alfa or beta)
                        {
                            surf = (a + b) * h / 2;
                            m = (a + b) / 2;
                            // Slot 3 is the midline box, so the computed midline replaces whatever
                            // was shown there.
                            arrElements[3].Text = m.ToString();

                            surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();
                            perimL.Text = "";
                        }
                        break;
                    case 2:
                        {
                            // Area equals midline times height, since (a + b) / 2 is the midline:
                            // m = 8, h = 4 gives 32. The perimeter label is left unchanged.
                            surf = m * h;

                            // If a is known, b = 2m - a; the next line then finds b nonzero and
                            // recomputes a from it, which gives back a up to float rounding.
                            // Example: m = 8, a = 10 gives b = 6, then a = 16 - 6 = 10.
                            if (a != 0) { b = 2 * m - a; arrElements[1].Text = b.ToString(); }
                            if (b != 0) { a = 2 * m - b; arrElements[0].Text = a.ToString(); }

                            surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();
                        }
                        break;
                    case 3:
                        {
                            // Rejects alfa above 90, or a nonzero alf1 outside 90 to 180. The
                            // offending box turns red and no value is computed. When alfa is
                            // acceptable but alf1 is not, the alf1 message is shown.
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                            }
                            else
                            {
                                // The area needs only the bases and the height, so it is set
                                // before the angle work; DiagonalCal later reads it.
                                surf = (a + b) * h / 2;
                                float rightSide = 0;

                                if (alfa != 0)
                                {
                                    // Base angles and the angles at b on the same leg add up to
                                    // 180 because the bases are parallel. Whichever one was typed
                                    // fills the other, and its box is marked ready.
                                    alf1 = 180 - alfa;
                                    arrElements[9].Text = alf1.ToString();
                                    arrElements[4].BackColor = ready;
                                }
                                else
                                {
                                    alfa = 180 - alf1;
                                    arrElements[4].Text = alfa.ToString();
                                    arrElements[9].BackColor = ready;
                                }
                                // The height is the leg times sin(alfa), so the leg is h /
                                // sin(alfa). Example: a = 10, b = 4, h = 3, alfa = 45 gives about
                                // 4.2426.
                                float leftSide = (float)Math.Round((h / Math.Sin(alfa * (Math.PI / 180))), AccuracySide);
                                arrElements[6].Text = leftSide.ToString();

                                // The horizontal projection of the left leg, by Pythagoras:
                                // sqrt(4.2426² - 3²) is about 3 in the example.
                                float Cathetus2 = (float)Math.Round(Math.Sqrt(leftSide * leftSide - h * h), accuracySide);
                                // Whatever part of a is not covered by b and the left projection
                                // is the right leg's projection: 10 - (4 + 3) = 3. A negative
                                // value means the given angle and height cannot fit between these
                                // bases, so only the message is shown.
                                float Cathetus1 = a - (b + Cathetus2);
                                if (Cathetus1 < 0)
                                {
                                    MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    // Right leg from its projection and the height: sqrt(3² + 3²)
                                    // is about 4.2426. The legs stay in locals here, so the fields
                                    // lr and rr are not updated by this case.
                                    rightSide = (float)Math.Round(Math.Sqrt(Cathetus1 * Cathetus1 + h * h), accuracySide);
                                    arrElements[7].Text = rightSide.ToString();

                                    m = (a + b) / 2;
                                    arrElements[3].Text = m.ToString();

                                    // Arcsine of height over right leg, converted to degrees and
                                    // rounded with the side digit count. Arcsine returns at most
                                    // 90, so the result is always the acute base angle: asin(3 /
                                    // 4.2426) = 45.
                                    beta = (float)Math.Round((Math.Asin(h / rightSide) * 360) / (2 * Math.PI), accuracySide);
                                    arrElements[5].Text = beta.ToString();

                                    // The supplements are recomputed from the final angles and
                                    // rounded to the angle digit count before the diagonals use
                                    // them.
                                    bet1 = (float)Math.Round((180 - beta), AccuracyGrad);
                                    arrElements[10].Text = bet1.ToString();
                                    alf1 = (float)Math.Round((180 - alfa), AccuracyGrad);
                                    arrElements[9].Text = alf1.ToString();

                                    // Uses the area assigned above to derive tita, so this call
                                    // must stay after the area assignment.
                                    DiagonalCal(b, bet1, alf1, rightSide, leftSide);

                                    surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                    // Sum of both bases and both legs: 10 + 4 + 4.2426 + 4.2426
                                    // gives about 22.4853.
                                    float perimeter = (float)Math.Round((a + b + leftSide + rightSide), AccuracySide);
                                    perimL.Text = "P = " + perimeter.ToString();

                                }
                            }
                        }
                        break;
                    case 4:
                        {
                            // Same range check as case 3, applied to the right-side angles beta
                            // and bet1.
                            if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                            {
                                if (beta > 90)
                                {
                                    arrElements[5].BackColor = Color.Red;
                                    MessageBox.Show(mBox5, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[10].BackColor = Color.Red;
                                    if (bet1 < 90) MessageBox.Show(mBox6_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (bet1 >= 180) MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }

                            }
                            else
                            {
                                // The area depends only on the bases and the height, so it is
                                // fixed before the right-side angle is resolved.
                                surf = (a + b) * h / 2;

                                if (beta != 0)
                                {
                                    arrElements[5].BackColor = ready;
                                    bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                }
                                else
                                {
                                    arrElements[10].BackColor = ready;
                                    beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                }

                                // Right leg from the height: rr = h / sin(beta). Unlike case 3,
                                // the result is kept in the field rr.
                                rr = (float)Math.Round(h / Math.Sin(beta * (Math.PI / 180)), AccuracySide); arrElements[7].Text = rr.ToString();
                                // The right leg's projection comes first here, and the left
                                // projection is what remains of a after b and it.
                                float Cathetus1 = (float)Math.Round(Math.Sqrt(rr * rr - h * h), AccuracySide);
                                float Cathetus2 = a - (b + Cathetus1);
                                // A negative remainder means the projections overrun the longer
                                // base, so only the message is shown.
                                if (Cathetus2 < 0) MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                else
                                {
                                    lr = (float)Math.Round(Math.Sqrt(Cathetus2 * Cathetus2 + h * h), AccuracySide);
                                    arrElements[6].Text = lr.ToString();

                                    m = (a + b) / 2; arrElements[3].Text = m.ToString();

                                    // Left base angle from the left leg, in degrees, rounded to
                                    // the angle digit count.
                                    alfa = (float)Math.Round(Math.Asin(h / lr) * (180 / Math.PI), AccuracyGrad);
                                    arrElements[4].Text = alfa.ToString();

                                    bet1 = (float)Math.Round((180 - beta), AccuracyGrad); arrElements[10].Text = bet1.ToString();
                                    alf1 = (float)Math.Round((180 - alfa), AccuracyGrad); arrElements[9].Text = alf1.ToString();

                                    DiagonalCal(b, bet1, alf1, rr, lr);

                                    surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                    float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                    perimL.Text = "P = " + perimeter.ToString();
                                }
                            }
                        }
                        break;
                    case 5:
                        {
                            // Validates the right-side angle before anything is derived from the
                            // right leg.
                            if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                            {
                                if (beta > 90)
                                {
                                    arrElements[5].BackColor = Color.Red;
                                    MessageBox.Show(mBox5, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[10].BackColor = Color.Red;
                                    if (bet1 < 90) MessageBox.Show(mBox6_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (bet1 >= 180) MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }

                            }
                            else
                            {
                                if (beta != 0)
                                {
                                    arrElements[5].BackColor = ready;
                                    bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                }
                                else
                                {
                                    arrElements[10].BackColor = ready;
                                    beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                }

                                // Height from the given leg and angle: rr = 5 with beta about
                                // 53.13 gives h about 4.
                                h = (float)Math.Round(rr * Math.Sin(beta * (Math.PI / 180)), accuracySide);
                                arrElements[2].Text = h.ToString();

                                // Right projection: sqrt(5² - 4²) = 3. The left projection is then
                                // 10 - (4 + 3) = 3 when a = 10 and b = 4.
                                float Cathetus1 = (float)Math.Round(Math.Sqrt(rr * rr - h * h), AccuracySide);
                                float Cathetus2 = a - (b + Cathetus1);

                                // Without a nonnegative left projection no trapezoid exists with
                                // these values.
                                if (Cathetus2 < 0)
                                {
                                    MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    // Left leg from its projection and the height: sqrt(3² + 4²) =
                                    // 5.
                                    lr = (float)Math.Round(Math.Sqrt(Cathetus2 * Cathetus2 + h * h), AccuracySide);
                                    arrElements[6].Text = lr.ToString();

                                    m = (a + b) / 2;
                                    arrElements[3].Text = m.ToString();

                                    // Left base angle asin(4 / 5), about 53.13 in the example.
                                    alfa = (float)Math.Round(Math.Asin(h / lr) * (180 / Math.PI), AccuracyGrad);
                                    arrElements[4].Text = alfa.ToString();

                                    alf1 = 180 - alfa;
                                    arrElements[9].Text = alf1.ToString();

                                    // Assigned only here because the height was unknown until this
                                    // case computed it; it must come before DiagonalCal.
                                    surf = (a + b) * h / 2;

                                    DiagonalCal(b, bet1, alf1, rr, lr);

                                    surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                    float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                    perimL.Text = "P = " + perimeter.ToString();
                                }
                            }
                        }
                        break;
                    case 6:
                        {
                            // Mirror of case 5: the left-side angle is validated before the left
                            // leg is used.
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }

                            }
                            else
                            {
                                if (alfa != 0)
                                {
                                    alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                    arrElements[4].BackColor = ready;
                                }
                                else
                                {
                                    alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                                    arrElements[9].BackColor = ready;
                                }

                                // Height from the left leg and alfa.
                                h = (float)Math.Round(lr * Math.Sin(alfa * (Math.PI / 180)), AccuracySide);
                                arrElements[2].Text = h.ToString();

                                // The left projection comes first, and the right projection is
                                // what remains of a.
                                float Cathetus2 = (float)Math.Round((Math.Sqrt(lr * lr - h * h)), AccuracySide);
                                float Cathetus1 = a - (b + Cathetus2);

                                if (Cathetus1 < 0)
                                {
                                    MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    // Right leg from the remaining projection and the height, kept
                                    // in the field rr.
                                    rr = (float)Math.Round(Math.Sqrt(Cathetus1 * Cathetus1 + h * h), AccuracySide);
                                    arrElements[7].Text = rr.ToString();

                                    m = (a + b) / 2;
                                    arrElements[3].Text = m.ToString();

                                    // Right base angle from the right leg, in degrees.
                                    beta = (float)Math.Round((Math.Asin(h / rr) * (180 / Math.PI)), AccuracyGrad);
                                    arrElements[5].Text = beta.ToString();

                                    bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();

                                    surf = (a + b) * h / 2;

                                    DiagonalCal(b, bet1, alf1, rr, lr);

                                    surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                    float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                    perimL.Text = "P = " + perimeter.ToString();
                                }
                            }
                        }
                        break;
                    case 7:
                        {
                            float Cathetus1;
                            // The legs' projections add to a - b, and h² = rr² - x² = lr² - (a - b
                            // - x)². Solving gives x = (rr² - lr² + (a - b)²) / (2(a - b)), the
                            // expanded form written here. Example: a = 10, b = 4, lr = rr = 5
                            // gives x = 36 / 12 = 3. Equal bases would divide by zero, so x is set
                            // to 0.
                            if (a != b) Cathetus1 = ((float)(Math.Pow(rr,2) - Math.Pow(lr,2) + Math.Pow(a,2) + Math.Pow(b,2) - 2 * a * b)) / (2 * (a - b));
                            else Cathetus1 = 0;

                            if (Cathetus1 < 0)
                            {
                                MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                // The height is computed before its radicand is tested, but it is
                                // written to the form only after the test passes.
                                h = (float)Math.Sqrt(Math.Pow(rr,2) - Math.Pow(Cathetus1,2));

                                // A zero or negative radicand means the right leg is no longer
                                // than its projection, so no height exists.
                                if(Math.Pow(rr,2) - Math.Pow(Cathetus1,2) <= 0)
                                {
                                    MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[2].Text = h.ToString();

                                    // Left projection, 10 - (4 + 3) = 3 in the example, and it
                                    // must not be negative.
                                    float Cathetus2 = a - (b + Cathetus1);

                                    if (Cathetus2 < 0)
                                    {
                                        MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        m = (a + b) / 2;
                                        arrElements[3].Text = m.ToString();

                                        // asin(4 / 5) is about 53.13. A result that prints as NaN,
                                        // or lies outside 0 to 180, stops the case before the box
                                        // is written.
                                        beta = (float)Math.Round((Math.Asin(h / rr) * (180 / Math.PI)), AccuracyGrad);
                                        if (beta.ToString() == "NaN" || (beta >= 180 || beta <= 0))
                                        {
                                            MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                            return;
                                        }
                                        else arrElements[5].Text = beta.ToString();

                                        // The left angle gets the same guard; a rejected angle
                                        // returns before the supplements, area and diagonals are
                                        // computed.
                                        alfa = (float)Math.Round(Math.Asin(h / lr) * (180 / Math.PI), AccuracyGrad);
                                        if (alfa.ToString() == "NaN" || (alfa >= 180 || alfa <= 0))
                                        {
                                            MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                            return;
                                        }
                                        else arrElements[4].Text = alfa.ToString();

                                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();

                                        surf = (a + b) * h / 2;

                                        DiagonalCal(b, bet1, alf1, rr, lr);

                                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                        float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                        perimL.Text = "P = " + perimeter.ToString();
                                    }
                                }
                            }
                        }
                        break;
                    case 8:
                        {
                            // Both sides' angles are checked in turn, and only the first failure
                            // is reported and painted red.
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                            }
                            else
                                if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                                {
                                    if (beta > 90)
                                    {
                                        arrElements[5].BackColor = Color.Red;
                                        MessageBox.Show(mBox5, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = Color.Red;
                                        if (bet1 < 90) MessageBox.Show(mBox6_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        if (bet1 >= 180) MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }

                                }
                                else
                                {
                                    // The angles are resolved and marked ready on both sides
                                    // before the legs are derived from the height.
                                    if (alfa != 0)
                                    {
                                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                        arrElements[4].BackColor = ready;
                                    }
                                    else
                                    {
                                        alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                                        arrElements[9].BackColor = ready;
                                    }
                                    if (beta != 0)
                                    {
                                        arrElements[5].BackColor = ready;
                                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = ready;
                                        beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                    }

                                    // Each leg is the height over the sine of its base angle: h =
                                    // 4 with both angles at 45 gives about 5.6569 for each leg.
                                    rr = (float)Math.Round(h / Math.Sin(beta * (Math.PI / 180)), AccuracySide);
                                    arrElements[7].Text = rr.ToString();

                                    lr = (float)Math.Round(h / Math.Sin(alfa * (Math.PI / 180)), AccuracySide);
                                    arrElements[6].Text = lr.ToString();

                                    // Both projections come from the legs by Pythagoras; with the
                                    // example numbers each is about 4.
                                    float Cathetus2 = (float)Math.Round(Math.Sqrt((lr * lr) - (h * h)), AccuracySide);

                                    float Cathetus1 = (float)Math.Round(Math.Sqrt((rr * rr) - (h * h)), AccuracySide);
                                    
                                    // The shorter base is what remains of a after both
                                    // projections: 10 - (4 + 4) = 2. A negative result means the
                                    // two slopes overrun a.
                                    b = (float)Math.Round(a - (Cathetus2 + Cathetus1), AccuracySide);
                                    if (b < 0)
                                    {
                                        MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        arrElements[1].Text = b.ToString();

                                        m = (a + b) / 2;
                                        arrElements[3].Text = m.ToString();

                                        surf = (a + b) * h / 2;

                                        DiagonalCal(b, bet1, alf1, rr, lr);

                                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                        // Here the perimeter is shown without rounding, unlike the
                                        // other cases.
                                        float perimeter = a + b + lr + rr;
                                        perimL.Text = "P = " + perimeter.ToString();
                                    }
                                }
                        }
                        break;
                    case 9:
                        {
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    // The messages in this case are shown without the caption and
                                    // icon used elsewhere.
                                    MessageBox.Show(mBox4);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7);
                                }
                            }
                            else
                                if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                                {
                                    if (beta > 90)
                                    {
                                        arrElements[5].BackColor = Color.Red;
                                        MessageBox.Show(mBox5);
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = Color.Red;
                                        if (bet1 < 90) MessageBox.Show(mBox6_1);
                                        if (bet1 >= 180) MessageBox.Show(mBox6);
                                    }

                                }
                                else
                                {
                                    if (alfa != 0)
                                    {
                                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                        arrElements[4].BackColor = ready;
                                    }
                                    else
                                    {
                                        alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                                        arrElements[9].BackColor = ready;
                                    }
                                    if (beta != 0)
                                    {
                                        arrElements[5].BackColor = ready;
                                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = ready;
                                        beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                    }

                                    // Both legs come from the height, as in case 8.
                                    rr = (float)Math.Round(h / Math.Sin(beta * (Math.PI / 180)), AccuracySide); arrElements[7].Text = rr.ToString();
                                    lr = (float)Math.Round(h / Math.Sin(alfa * (Math.PI / 180)), AccuracySide); arrElements[6].Text = lr.ToString();

                                    // The projections are taken as leg times cosine of the base
                                    // angle, which equals the Pythagorean form used in case 8.
                                    float Cathetus2 = (float)Math.Round(lr * Math.Cos(alfa * (Math.PI / 180)), AccuracySide);
                                    float Cathetus1 = (float)Math.Round(rr * Math.Cos(beta * (Math.PI / 180)), AccuracySide);

                                    // The longer base is rebuilt from the shorter one: 2 + 4 + 4 =
                                    // 10 in the example. When both bases were entered, this value
                                    // replaces the typed a.
                                    a = (float)Math.Round((b + Cathetus2 + Cathetus1), AccuracySide);

                                    // Refuses when the rebuilt base comes out shorter than b.
                                    if (a < b) MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    else
                                    {
                                        arrElements[0].Text = a.ToString();

                                        m = (a + b) / 2;
                                        arrElements[3].Text = m.ToString();

                                        surf = (a + b) * h / 2;

                                        DiagonalCal(b, bet1, alf1, rr, lr);

                                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                        float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                        perimL.Text = "P = " + perimeter.ToString();
                                    }
                                }
                        }
                        break;
                    case 10:
                        {
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                            }
                            else
                                if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                                {
                                    if (beta > 90)
                                    {
                                        arrElements[5].BackColor = Color.Red;
                                        MessageBox.Show(mBox5, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = Color.Red;
                                        if (bet1 < 90) MessageBox.Show(mBox6_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        if (bet1 >= 180) MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }

                                }
                                else
                                {
                                    if (alfa != 0)
                                    {
                                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                        arrElements[4].BackColor = ready;
                                    }
                                    else
                                    {
                                        alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                                        arrElements[9].BackColor = ready;
                                    }
                                    if (beta != 0)
                                    {
                                        arrElements[5].BackColor = ready;
                                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = ready;
                                        beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                    }

                                    // Height from the given right leg and beta, as in case 5.
                                    h = (float)Math.Round(rr * Math.Sin(beta * (Math.PI / 180)), AccuracySide);
                                    arrElements[2].Text = h.ToString();

                                    // Left leg from the derived height and alfa.
                                    lr = (float)Math.Round(h / Math.Sin(alfa * (Math.PI / 180)), AccuracySide);
                                    arrElements[6].Text = lr.ToString();

                                    // Projections from the legs and their angles, as in case 9.
                                    float Cathetus2 = (float)Math.Round(lr * Math.Cos(alfa * (Math.PI / 180)), AccuracySide);
                                    float Cathetus1 = (float)Math.Round(rr * Math.Cos(beta * (Math.PI / 180)), AccuracySide);

                                    a = (float)Math.Round((b + Cathetus2 + Cathetus1), AccuracySide);

                                    if (a < b) MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    else
                                    {
                                        arrElements[0].Text = a.ToString();

                                        m = (a + b) / 2;
                                        arrElements[3].Text = m.ToString();

                                        surf = (a + b) * h / 2;

                                        DiagonalCal(b, bet1, alf1, rr, lr);

                                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                        float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                        perimL.Text = "P = " + perimeter.ToString();
                                    }
                                }
                        }
                        break;
                    case 11:
                        {
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                            }
                            else
                                if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                                {
                                    if (beta > 90)
                                    {
                                        arrElements[5].BackColor = Color.Red;
                                        MessageBox.Show(mBox5, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = Color.Red;
                                        if (bet1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        if (bet1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }

                                }
                                else
                                {
                                    if (alfa != 0)
                                    {
                                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                        arrElements[4].BackColor = ready;
                                    }
                                    else
                                    {
                                        alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                                        arrElements[9].BackColor = ready;
                                    }
                                    if (beta != 0)
                                    {
                                        arrElements[5].BackColor = ready;
                                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = ready;
                                        beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                    }

                                    // Example: b = 2, rr = 5.6569, alfa = beta = 45 gives h about
                                    // 4.
                                    h = (float)Math.Round(rr * Math.Sin(beta * (Math.PI / 180)), AccuracySide);
                                    arrElements[2].Text = h.ToString();

                                    // The left leg comes from the height: 4 / sin(45) is about
                                    // 5.6569.
                                    lr = (float)Math.Round(h / Math.Sin(alfa * (Math.PI / 180)), AccuracySide);
                                    arrElements[6].Text = lr.ToString();

                                    float Cathetus2 = (float)Math.Round(lr * Math.Cos(alfa * (Math.PI / 180)), AccuracySide);
                                    float Cathetus1 = (float)Math.Round(rr * Math.Cos(beta * (Math.PI / 180)), AccuracySide);

                                    // The longer base is b plus both projections: 2 + 4 + 4 = 10.
                                    a = (float)Math.Round((b + Cathetus2 + Cathetus1), AccuracySide);

                                    if (a < b) MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    else
                                    {
                                        arrElements[0].Text = a.ToString();

                                        m = (a + b) / 2;
                                        arrElements[3].Text = m.ToString();

                                        surf = (a + b) * h / 2;

                                        DiagonalCal(b, bet1, alf1, rr, lr);

                                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                        float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                        perimL.Text = "P = " + perimeter.ToString();
                                    }
                                }
                        }
                        break;
                    case 12:
                        {
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                            }
                            else
                                if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                                {
                                    if (beta > 90)
                                    {
                                        arrElements[5].BackColor = Color.Red;
                                        MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = Color.Red;
                                        if (bet1 < 90) MessageBox.Show(mBox6_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        if (bet1 >= 180) MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }

                                }
                                else
                                {
                                    if (alfa != 0)
                                    {
                                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                        arrElements[4].BackColor = ready;
                                    }
                                    else
                                    {
                                        alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                                        arrElements[9].BackColor = ready;
                                    }
                                    if (beta != 0)
                                    {
                                        arrElements[5].BackColor = ready;
                                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = ready;
                                        beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                    }

                                    // Height from the given left leg and alfa: 5.6569 · sin(45) is
                                    // about 4.
                                    h = (float)Math.Round(lr * Math.Sin(alfa * (Math.PI / 180)), AccuracySide);
                                    arrElements[2].Text = h.ToString();

                                    // Right leg from the derived height and beta.
                                    rr = (float)Math.Round(h / Math.Sin(beta * (Math.PI / 180)), AccuracySide);
                                    arrElements[7].Text = rr.ToString();

                                    float Cathetus2 = (float)Math.Round(lr * Math.Cos(alfa * (Math.PI / 180)), AccuracySide);
                                    float Cathetus1 = (float)Math.Round(rr * Math.Cos(beta * (Math.PI / 180)), AccuracySide);

                                    // Shorter base is a minus both projections: a = 10 with both
                                    // projections about 4 gives b = 2. A negative result means the
                                    // slopes overrun a.
                                    b = (float)Math.Round(a - (Cathetus2 + Cathetus1), AccuracySide);

                                    if (b < 0) MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    else
                                    {
                                        arrElements[1].Text = b.ToString();

                                        m = (a + b) / 2;
                                        arrElements[3].Text = m.ToString();

                                        surf = (a + b) * h / 2;

                                        DiagonalCal(b, bet1, alf1, rr, lr);

                                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                        float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                        perimL.Text = "P = " + perimeter.ToString();
                                    }
                                }
                        }
                        break;
                    case 13:
                        {
                            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
                            {
                                if (alfa > 90)
                                {
                                    arrElements[4].BackColor = Color.Red;
                                    MessageBox.Show(mBox4, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    arrElements[9].BackColor = Color.Red;
                                    if (alf1 < 90) MessageBox.Show(mBox7_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    if (alf1 >= 180) MessageBox.Show(mBox7, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                            }
                            else
                                if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                                {
                                    if (beta > 90)
                                    {
                                        arrElements[5].BackColor = Color.Red;
                                        MessageBox.Show(mBox5, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = Color.Red;
                                        if (bet1 < 90) MessageBox.Show(mBox6_1, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                        if (bet1 >= 180) MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    }

                                }
                                else
                                {
                                    if (alfa != 0)
                                    {
                                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                                        arrElements[4].BackColor = ready;
                                    }
                                    else
                                    {
                                        alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                                        arrElements[9].BackColor = ready;
                                    }
                                    if (beta != 0)
                                    {
                                        arrElements[5].BackColor = ready;
                                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                                    }
                                    else
                                    {
                                        arrElements[10].BackColor = ready;
                                        beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                                    }

                                    // Height from the left leg, then the right leg from that
                                    // height, as in case 12, but here b is the known base.
                                    h = (float)Math.Round(lr * Math.Sin(alfa * (Math.PI / 180)), AccuracySide);
                                    arrElements[2].Text = h.ToString();

                                    rr = (float)Math.Round(h / Math.Sin(beta * (Math.PI / 180)), AccuracySide);
                                    arrElements[7].Text = rr.ToString();

                                    float Cathetus2 = (float)Math.Round(lr * Math.Cos(alfa * (Math.PI / 180)), AccuracySide);
                                    float Cathetus1 = (float)Math.Round(rr * Math.Cos(beta * (Math.PI / 180)), AccuracySide);

                                    // The longer base is rebuilt from the known b plus both
                                    // projections.
                                    a = (float)Math.Round((b + Cathetus2 + Cathetus1), AccuracySide);

                                    if (a < b) MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    else
                                    {
                                        arrElements[0].Text = a.ToString();

                                        m = (a + b) / 2;
                                        arrElements[3].Text = m.ToString();

                                        surf = (a + b) * h / 2;

                                        DiagonalCal(b, bet1, alf1, rr, lr);

                                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                                        float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                                        perimL.Text = "P = " + perimeter.ToString();
                                    }
                                }
                        }
                        break;
                    case 15:
                        {
                            // A diagonal angle of 180 or more is rejected and its box turns red.
                            // Smaller values, including obtuse ones, are accepted.
                            if (tita >= 180)
                            {
                                arrElements[8].BackColor = Color.Red;
                                MessageBox.Show(mBox3, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                // Area from the diagonals and the angle between them: d1 = 6, d2 =
                                // 8, tita = 30 gives 6 · 8 · 0.5 / 2 = 12. The value is rounded
                                // before display.
                                surf = (float)Math.Round(d1 * d2 * Math.Sin(tita * (Math.PI / 180)) / 2, AccuracySide);
                                surfaceL.Text = "S = " + surf.ToString();
                                // The diagonals alone do not fix the sides, so the perimeter label
                                // is cleared.
                                perimL.Text = "";
                            }
                        }
                        break;
                    case 16:
                        {
                            // Both bases and both base angles are solved by the triangle method
                            // below.
                            BokaEnough();
                        }
                        break;
                    // Reached with sluchai still 0 or any value without a branch; nothing is
                    // computed or displayed.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reports whether the last EnoughElemnets call found a solvable input pattern.
        /// </summary>
        public bool ButAktivate()
        {
            return butAktiv;
        }

        //-------------------------------------------------------
        private void BokaEnough()
        {
            // Same validation as cases 8 to 13: the left-side angles are checked first, then the
            // right-side angles, and only the first failure is reported.
            if ((alfa != 0 && alfa > 90) || ((alf1 >= 180 || alf1 < 90) && alf1 != 0))
            {
                if (alfa > 90)
                {
                    arrElements[4].BackColor = Color.Red;
                    MessageBox.Show(mBox4);
                }
                else
                {
                    arrElements[9].BackColor = Color.Red;
                    if (alf1 < 90) MessageBox.Show(mBox7_1);
                    if (alf1 >= 180) MessageBox.Show(mBox7);
                }
            }
            else
                if ((beta != 0 && beta > 90) || ((bet1 >= 180 || bet1 < 90) && bet1 != 0))
                {
                    if (beta > 90)
                    {
                        arrElements[5].BackColor = Color.Red;
                        MessageBox.Show(mBox5);
                    }
                    else
                    {
                        arrElements[10].BackColor = Color.Red;
                        if (bet1 < 90) MessageBox.Show(mBox6_1);
                        if (bet1 >= 180) MessageBox.Show(mBox6);
                    }

                }
                else
                {
                    if (alfa != 0)
                    {
                        alf1 = 180 - alfa; arrElements[9].Text = alf1.ToString();
                        arrElements[4].BackColor = ready;
                    }
                    else
                    {
                        alfa = 180 - alf1; arrElements[4].Text = alfa.ToString();
                        arrElements[9].BackColor = ready;
                    }
                    if (beta != 0)
                    {
                        arrElements[5].BackColor = ready;
                        bet1 = 180 - beta; arrElements[10].Text = bet1.ToString();
                    }
                    else
                    {
                        arrElements[10].BackColor = ready;
                        beta = 180 - bet1; arrElements[5].Text = beta.ToString();
                    }

                    // Extending both legs past the bases forms two similar triangles, one on a and
                    // one on b, sharing the base angles alfa and beta. gamma is their apex angle.
                    float gamma = 180 - (alfa + beta);

                    // Area of the triangle on base b with adjacent angles beta and alfa. Twice the
                    // area divided by the base gives that triangle's height, s1. Example: alfa =
                    // beta = 45, b = 2, gamma = 90 gives area 4 · 0.5 / 2 = 1 and s1 = 1.
                    float Surface1 = Surface3A1S(beta, alfa, gamma, b);
                    float s1 = (Surface1 * 2) / b;

                    // The same for base a: a = 10 gives area 100 · 0.5 / 2 = 25 and s2 = 5.
                    float Surface2 = Surface3A1S(beta, alfa, gamma, a);
                    float s2 = (Surface2 * 2) / a;
                    
                    // The trapezoid is the large triangle minus the small one, so its height is
                    // the difference of their heights: 5 - 1 = 4. A non-positive difference means
                    // no trapezoid, and the method returns before anything is written.
                    h = s2 - s1;
                    if (h <= 0)
                    {
                        MessageBox.Show(mBox8, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    arrElements[2].Text = h.ToString();
                    
                    // Legs from the height and base angles: both about 5.6569 in the example.
                    rr = (float)Math.Round(h / Math.Sin(beta * (Math.PI / 180)), AccuracySide); arrElements[7].Text = rr.ToString();//rr
                    lr = (float)Math.Round(h / Math.Sin(alfa * (Math.PI / 180)), AccuracySide); arrElements[6].Text = lr.ToString();//lr

                    float Cathetus2 = (float)Math.Round(lr * Math.Cos(alfa * (Math.PI / 180)), AccuracySide);
                    float Cathetus1 = (float)Math.Round(rr * Math.Cos(beta * (Math.PI / 180)), AccuracySide);

                    // Repeats the base-order test; TrapeciumCalculate has already rejected b > a
                    // before calling this method.
                    if (a < b) MessageBox.Show(mBox2, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    else
                    {
                        // Writes the entered a back to its box unchanged, then derives the
                        // midline, area, diagonals and perimeter from the computed height and
                        // legs.
                        arrElements[0].Text = a.ToString();

                        m = (a + b) / 2;
                        arrElements[3].Text = m.ToString();

                        // Set before DiagonalCal, which reads the area to find tita.
                        surf = (a + b) * h / 2;

                        DiagonalCal(b, bet1, alf1, rr, lr);

                        surfaceL.Text = "S = " + Math.Round(surf, AccuracySide).ToString();

                        float perimeter = (float)Math.Round((a + b + lr + rr), AccuracySide);
                        perimL.Text = "P = " + perimeter.ToString();
                    }

                }
        }

        /// <summary>
        /// Finds both diagonals with the law of cosines, using b, each leg and the angle between
        /// them at the shorter base, then tita from the area. Example: b = 2, legs 5.6569, alf1 =
        /// bet1 = 135 gives each diagonal sqrt(4 + 32 + 16) = sqrt(52), about 7.2111. The caller
        /// must already have set surf.
        /// </summary>
        private void DiagonalCal(float b, float bet1, float alf1, float rr, float lr)
        {
            // The triangle with b and the left leg meeting at alf1 has d1 as its third side.
            d1 = (float)Math.Round(SideCos(b, lr, alf1), AccuracySide);
            arrElements[11].Text = d1.ToString();

            // The triangle with the right leg and b meeting at bet1 has d2 as its third side.
            d2 = (float)Math.Round(SideCos(rr, b, bet1), AccuracySide);
            arrElements[12].Text = d2.ToString();

            double s;
            // Area = d1 · d2 · sin(tita) / 2 is solved for sin(tita), and the ratio is rounded to
            // the angle digit count before the arcsine. Example: 2 · 24 / 52 = 0.923 rounds to
            // 0.92.
            s = Math.Round((2 * surf / (d1 * d2)), AccuracyGrad);
            // Arcsine gives radians in the range -90 to 90 degrees after conversion, so tita is
            // the acute angle between the diagonals: asin(0.92) is about 66.9. A rounded ratio
            // above 1 makes the result NaN.
            s = Math.Asin(s) * (180 / Math.PI);
            tita = (float)s;
            arrElements[8].Text = tita.ToString();
        }
        /// <summary>
        /// Law of cosines: the third side of a triangle with sides b and c enclosing the angle alfa
        /// in degrees. Example: b = 3, c = 4, alfa = 90 gives 5.
        /// </summary>
        public float SideCos(float b, float c, float alfa)
        { 
            double d = Math.Cos(alfa * (Math.PI / 180)); 
            return (float)Math.Sqrt(b * b + c * c - 2 * b * c * d); 
        }
        /// <summary>
        /// Area of a triangle from side a and the angles at both ends of it, a² · sin(bet) ·
        /// sin(gam) / (2 · sin(alf)), where alf is the angle opposite a. BokaEnough passes the two
        /// base angles first and the apex angle third.
        /// </summary>
        public static float Surface3A1S(float bet, float gam, float alf, float a)
        {
            return (a * a * GradToSin(bet) * GradToSin(gam)) / (2 * GradToSin(alf));
        }
        /// <summary>
        /// Converts degrees to radians and returns the sine as a float.
        /// </summary>
        public static float GradToSin(float alfa)
        {
            double doubleAlfa = Math.PI * alfa / 180;
            return (float)Math.Sin(doubleAlfa);
        }
        //---------------------------------------------------------------
        void ChangeLanguage()
        {
            // Every key is this prefix followed by the field's name, for example the prefix plus
            // "mBox1".
            string keyPrefix = "GY-4-";
            // The folder of the running assembly; the next line moves one level up to its parent
            // folder.
            string appPath = System.IO.Path.GetDirectoryName(System.Reflection.
                                Assembly.GetExecutingAssembly().Location);
            appPath = System.IO.Path.GetDirectoryName(appPath);

            // The Languages folder under that parent directory is handed to the string-table
            // reader.
            Languages getString = new Languages(appPath+"\\Languages\\");
            // Each message field is overwritten with the text looked up under its key, including
            // mBox8, which differs from mBox2 only by key.
            mMessage = getString.GetFromStringTable(keyPrefix + "mMessage");
            mBox1 = getString.GetFromStringTable(keyPrefix + "mBox1");
            mBox2 = getString.GetFromStringTable(keyPrefix + "mBox2");
            mBox3 = getString.GetFromStringTable(keyPrefix + "mBox3");
            mBox4 = getString.GetFromStringTable(keyPrefix + "mBox4");
            mBox5 = getString.GetFromStringTable(keyPrefix + "mBox5");
            mBox6 = getString.GetFromStringTable(keyPrefix + "mBox6");
            mBox6_1 = getString.GetFromStringTable(keyPrefix + "mBox6_1");
            mBox7 = getString.GetFromStringTable(keyPrefix + "mBox7");
            mBox7_1 = getString.GetFromStringTable(keyPrefix + "mBox7_1");
            mBox8 = getString.GetFromStringTable(keyPrefix + "mBox8");
        }
    }
}
