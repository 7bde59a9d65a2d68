/*
 * Solves a parallelogram from nine text boxes and writes every derived side, height, angle,
 * diagonal, area and perimeter back into them. enoughElemnets re-reads the boxes into the float
 * fields, counting a blank box as zero. It picks the first known combination of non-zero inputs,
 * stores its case in sluchai and the boxes used in arrTB, and can colour the boxes through
 * validate. parallelogramCalculate works only from sluchai and the fields, so enoughElemnets must
 * run after each edit; while sluchai is still 0 it does nothing. All angles are in degrees.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace SmartGeometry
{
    public class parallel
    {
        #region Elements from Xml
        
        /// <summary>
        /// Fallback texts; the constructor replaces all six with values from Config for the current
        /// language.
        /// </summary>
        string mMessage = "Message";
        string mBox1 = "Angle alfa is bigger 180 grad.";
        string mBox2 = "Some of the angles are bigger 180 grad.";
        string mBox3 = "Angle tita is bigger 180 grad";
        string mBox4 = "Angle alfa is bigger 180 grad";
        string mBox5 = "Angle beta is bigger 180 grad";


        #endregion


        //за округлување на резултати
        int accuracyGrad = 2;
        /// <summary>
        /// Decimal places for lengths, heights, diagonals, area and perimeter; accuracyGrad is used
        /// for angles.
        /// </summary>
        int accuracySide = 3;

        /// <summary>
        /// Boxes the chosen case reads from, compared by reference in validate. initElemnets
        /// recreates it with three null slots once all nine boxes have parsed.
        /// </summary>
        public CustomTextBox[] arrTB;

        /// <summary>
        /// Filled from the boxes by initElemnets and overwritten by parallelogramCalculate. The
        /// code uses ha as the height to side a (surf = ha * a), hb as the height to b, and tita as
        /// the angle between the diagonals.
        /// </summary>
        public float a;
        public float b;
        public float ha;
        public float hb;
        public float d1;
        public float d2;
        public float alfa;
        public float beta;
        public float tita;

        //толку елементи колку има 
        CustomTextBox[] arrElements = new CustomTextBox[9];

        /// <summary>
        /// Results of the last calculation; they are shown in the labels, never read back from the
        /// form.
        /// </summary>
        public float surf;
        public float perim;

        //бои
        public Color ready = Color.DarkMagenta;
        /// <summary>
        /// ready marks the boxes in arrTB, notReady every other non-zero box.
        /// </summary>
        public Color notReady = Color.Plum;
        
        public bool isBlue = false;

        //копчето е активен
        public bool butAktiv = false;

        //кој случај
        int sluchai = 0;

        //resultat Label
        public Label surfaceL = new Label();
        public Label perimeterL = new Label();

      //rounding accuracy of the results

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

        //конструктор 
        public parallel(CustomTextBox a, CustomTextBox ha, CustomTextBox b, CustomTextBox hb, CustomTextBox alfa, CustomTextBox beta, CustomTextBox d1, CustomTextBox d2, CustomTextBox tita, Label surf, Label perim)
        {
            
          // Parses the boxes at once, so the fields hold the form's values before any case is
          // chosen.
          this.initElemnets(a, ha, b, hb, alfa, beta, d1, d2, tita, surf, perim);
          this.ChangeLanguage();

        }


        //init new textbox elemnts
        public  void initElemnets(CustomTextBox a, CustomTextBox ha, CustomTextBox b, CustomTextBox hb, CustomTextBox alfa, CustomTextBox beta, CustomTextBox d1, CustomTextBox d2, CustomTextBox tita, Label surf, Label perim)
        {
          try
          {
              // textboxes
              arrElements[0] = a;
              // The index order (0 a, 1 ha, 2 b, 3 hb, 4 alfa, 5 beta, 6 d1, 7 d2, 8 tita) is
              // relied on by textBoxWrite and by the red highlighting of angles 4, 5 and 8.
              arrElements[1] = ha;
              arrElements[2] = b;
              arrElements[3] = hb;
              arrElements[4] = alfa;
              arrElements[5] = beta;
              arrElements[6] = d1;
              arrElements[7] = d2;
              arrElements[8] = tita;
            
            //surface & perimetar labels
              surfaceL = surf;
              perimeterL = perim;
              
              
              // A blank box becomes 0, so blank and an entered 0 both mean "not given". A box that
              // fails to parse jumps to the catch, leaving it and the boxes after it at their
              // earlier values and arrTB not recreated.
              if (a.Text != string.Empty) this.a = (float)double.Parse(a.Text, Globals.NFI); else this.a = 0;
              if (ha.Text != string.Empty) this.ha = (float)double.Parse(ha.Text, Globals.NFI); else this.ha = 0;
              if (b.Text != string.Empty) this.b = (float)double.Parse(b.Text, Globals.NFI) ; else this.b = 0;
              if (hb.Text != string.Empty) this.hb = (float)double.Parse(hb.Text, Globals.NFI); else this.hb = 0;
              if (alfa.Text != string.Empty) this.alfa = (float)double.Parse(alfa.Text, Globals.NFI); else this.alfa = 0;
              if (beta.Text != string.Empty) this.beta = (float)double.Parse(beta.Text, Globals.NFI); else this.beta = 0;
              if (d1.Text != string.Empty) this.d1 = (float)double.Parse(d1.Text, Globals.NFI); else this.d1 = 0;
              if (d2.Text != string.Empty) this.d2 = (float)double.Parse(d2.Text, Globals.NFI); else this.d2 = 0;
              if (tita.Text != string.Empty) this.tita = (float)double.Parse(tita.Text, Globals.NFI) ; else this.tita = 0;


              //declaration, if is not null error
              arrTB = new CustomTextBox[3];
            
              
          }
          catch (Exception ex)
          {
              MessageBox.Show(ex.Message);
          }

        }

        //колку елемене има знае се дали можи за пресметување
        #region Enough Elements
        /*settings
         * bOkFlag==true => полињата се обојуваат според внесените елементи
         * bOkFlag==false => полињата не се обојуваат
         */ 
        public void enoughElemnets(CustomTextBox a, CustomTextBox ha, CustomTextBox b, CustomTextBox hb, CustomTextBox alfa, CustomTextBox beta, CustomTextBox d1, CustomTextBox d2, CustomTextBox tita, Label surf, Label perim, bool bOkFlag)
        {
            // Branches are tried in order and the first match wins. With a, b, alfa and beta all
            // entered, case 1 is chosen and beta is later recomputed as 180 - alfa. Pairs of
            // branches share a case number because parallelogramCalculate handles both inputs
            // alike.
            bool isEnough = false;

            initElemnets(a, ha, b, hb, alfa, beta, d1, d2, tita, surf, perim);

            // Cleared first because case 8 fills only two slots and the no-match branch fills
            // none; stale boxes would otherwise still be coloured as used.
            for (int i = 0; i < arrTB.Length; i++) arrTB[i] = null;

            //1
            if (this.a != 0 && this.b != 0 && this.alfa != 0)
            {
                isEnough = true;
                butAktiv = true;
                sluchai = 1;

                arrTB[0] = a;
                arrTB[1] = b;
                arrTB[2] = alfa;
            }
            else if (this.a != 0 && this.b != 0 && this.beta != 0)
            {
            
                isEnough = true;
                butAktiv = true;
                sluchai = 2;

                arrTB[0] = a;
                arrTB[1] = b;
                arrTB[2] = beta;
            }
            else if (this.d1 != 0 && this.d2 != 0 && this.tita != 0)
            {
              
                isEnough = true;
                butAktiv = true;
                sluchai = 3;

                arrTB[0] = d1;
                arrTB[1] = d2;
                arrTB[2] = tita;
            }
            else if (this.a != 0 && this.ha != 0 && this.alfa != 0)
            {
            
                isEnough = true;
                butAktiv = true;
                // Either angle with a and ha goes to case 4, which derives whichever angle is
                // missing.
                sluchai = 4;

                arrTB[0] = a;
                arrTB[1] = ha;
                arrTB[2] = alfa;
            }
            else if (this.a != 0 && this.ha != 0 && this.beta != 0)
            {
             isEnough = true;
             butAktiv = true;
             sluchai = 4;


             arrTB[0] = a;
             arrTB[1] = ha;
             arrTB[2] = beta;
            }
            else if (this.b != 0 && this.hb != 0 && this.alfa != 0)
            {
                isEnough = true;
                butAktiv = true;
                sluchai = 5;


                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = alfa;
            }
            else if (this.b != 0 && this.hb != 0 && this.beta != 0)
            {
                isEnough = true;
                butAktiv = true;
                sluchai = 5;

                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = beta;
            }
            else if (this.a != 0 && this.ha != 0 && this.b != 0)
            {
                isEnough = true;
                butAktiv = true;
                // Case 6 takes a and ha plus either b or hb; the calculation tells them apart by
                // which is non-zero.
                sluchai = 6;

                arrTB[0] = a;
                arrTB[1] = ha;
                arrTB[2] = b;
            }
            else if (this.a != 0 && this.ha != 0 && this.hb != 0)
            {
                isEnough = true;
                butAktiv = true;
                sluchai = 6;


                arrTB[0] = a;
                arrTB[1] = ha;
                arrTB[2] = hb;
            }
            else if (this.b != 0 && this.hb != 0 && this.ha != 0)
            {
                isEnough = true;
                butAktiv = true;
                // Case 7 mirrors case 6: b and hb plus either ha or a.
                sluchai = 7;

                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = ha;
            }
            else if (this.b != 0 && this.hb != 0 && this.a != 0)
            {
                isEnough = true;
                butAktiv = true;
                sluchai = 7;

                arrTB[0] = b;
                arrTB[1] = hb;
                arrTB[2] = a;
            }
            else if (this.a != 0 && this.ha != 0)
            {
                isEnough = true;
                butAktiv = true;
                // Only a side and its height, enough for the area alone; arrTB[2] stays null.
                sluchai = 8;

                arrTB[0] = ha;
                arrTB[1] = a;
            }
            else if (this.b != 0 && this.hb != 0)
            {
                isEnough = true;
                butAktiv = true;
                sluchai = 8;

                arrTB[0] = b;
                arrTB[1] = hb;
            }

            else
            {
                // No match leaves sluchai at its previous value, so a later parallelogramCalculate
                // still runs the last matched case. Only butAktiv reports the inputs as
                // insufficient.
                isEnough = false;
                butAktiv = false;
            }

            // The case is chosen either way; boxes are only recoloured when bOkFlag is true.
            if (bOkFlag) validate(isEnough);
        }

        #endregion

        #region Validate Information
        /// <summary>
        /// Colours all nine boxes: black when blank or zero, notReady when non-zero, and ready when
        /// the box is in arrTB. The parameter hides the field of the same name.
        /// </summary>
        public void validate(bool isBlue)
        {
            try
            {
             
                 // A non-numeric box makes double.Parse throw, and the empty catch then skips
                 // colouring for it and every box after it.
                 foreach (CustomTextBox tb in arrElements)
                {

                    if (tb.Text == string.Empty) tb.BackColor = Color.Black;
                    else if (double.Parse(tb.Text, Globals.NFI) != 0) tb.BackColor = this.notReady;
                    else tb.BackColor = Color.Black;

                    // When isBlue is false, a box that differs from the slot being compared turns
                    // black before the next slot is tried, but a later match still sets ready.
                    // After a failed enoughElemnets every slot is null, so every box ends black.
                    for (int i = 0; i < this.arrTB.Length; i++)
                   {
                       if (tb==this.arrTB[i]) 
                           {
                                tb.BackColor = this.ready;
                                break;
                           }
                       else if (!isBlue) 
                       {
                           tb.BackColor = Color.Black;
                           continue;
                       }

                   }

                }

            }
            catch (Exception ) 
            {
            }
        }
        #endregion

        //колку случаи што се можни
        public void parallelogramCalculate()
        {
            // Uses sluchai from the last enoughElemnets; 0 or any unlisted value matches no case
            // and nothing changes.
            switch (this.sluchai)
            {

                //случај 1
                case 1:
                    // Case 1 (a, b, alfa): d2 faces alfa and d1 faces beta, and tita comes from
                    // the triangle of side b and the two half diagonals. Example: a = 4, b = 3,
                    // alfa = 90 gives surf = 12, ha = 3, hb = 4, d1 = d2 = 5, tita about 73.74 and
                    // perim = 14.
                    if (this.alfa < 180)
                    {
                        this.beta = 180 - this.alfa;
                        this.surf = this.b * this.a * gradToSin(this.alfa);
                        this.ha = (float)Math.Round((this.surf / this.a), this.accuracySide);
                        this.hb = (float)Math.Round((this.surf / this.b),this.accuracySide);
                        this.ha = (float)Math.Round((this.surf / this.a),this.accuracySide);
                        this.d2 =  (float)Math.Round((sideCos(this.b,this.a, this.alfa)),this.accuracySide);
                        this.d1 = (float)Math.Round((sideCos(this.b, this.a, this.beta)),this.accuracySide);
                        this.tita = (float)Math.Round((angleCos(this.b, this.d1 / 2, this.d2 / 2)),this.accuracyGrad);
                        this.perim = 2 * this.a + 2 * this.b;
                        textBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);

                    }
                    else
                    {
                        // An angle of 180 or more is rejected: its box turns red and no field
                        // changes.
                        arrElements[4].BackColor = Color.Red;
                        MessageBox.Show(this.mBox1, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                break;

                //случај 2
                case 2:
                    if (this.beta < 180)
                    {
                        // Case 2 (a, b, beta) follows case 1 with the angles swapped. It keeps
                        // full precision in the fields, rounding only when textBoxWrite shows
                        // them.
                        this.perim = 2 * this.a + 2 * this.b;
                        this.alfa = 180 - this.beta;
                        this.surf = this.b * this.a * gradToSin(this.alfa);
                        this.hb = this.surf / this.b;
                        this.ha = this.surf / this.a;
                        this.d2 = sideCos(this.b, this.a, this.alfa);
                        this.d1 = sideCos(this.b, this.a, this.beta);
                        this.tita = angleCos(this.b, this.d1 / 2, this.d2 / 2);

                        textBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);

                    }
                    else
                    {
                        arrElements[5].BackColor = Color.Red;
                        MessageBox.Show(this.mBox2, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }


                    break;

                //случај 3
                case 3:

                    if (this.tita < 180)
                    {
                        // Case 3 (d1, d2, tita): the diagonals halve each other, so each side
                        // comes from two half diagonals, b facing tita and a facing 180 - tita.
                        // alfa is the angle facing d2 in triangle a, b, d2. Example: d1 = 8, d2 =
                        // 6, tita = 90 gives surf = 24, a = b = 5 and alfa about 73.74.
                        this.surf = (float)Math.Round(((this.d1 * this.d2 * gradToSin(this.tita)) / 2),this.accuracySide);
                        this.b = (float)Math.Round((sideCos(this.d2 / 2, this.d1 / 2, this.tita)),this.accuracySide);
                        this.a = (float)Math.Round((sideCos(this.d1 / 2, this.d2 / 2, 180 - this.tita)),this.accuracySide);
                        this.alfa = (float)Math.Round((angleCos(this.d2, this.b, this.a)),this.accuracyGrad);
                        this.hb = (float)Math.Round((this.surf / this.b),this.accuracySide);
                        this.ha = (float)Math.Round((this.surf / this.a),this.accuracySide);
                        this.beta = 180-this.alfa;
                        this.perim = 2 * this.a + 2 * this.b;
                        textBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    }
                    else
                    {
                        arrElements[8].BackColor = Color.Red;
                        MessageBox.Show(this.mBox3, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    break;

                //случај 4 
                case 4:
                    // Cases 4 and 5 check both angles because either may be the one entered.
                    if (this.alfa >= 180)
                    {
                        arrElements[4].BackColor = Color.Red;
                        MessageBox.Show(this.mBox4, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (this.beta >= 180)
                    {
                        arrElements[5].BackColor = Color.Red;
                        MessageBox.Show(this.mBox5, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // If both angles are non-zero, alfa wins and beta is recomputed. b follows
                        // from ha = b * sin(alfa). Example: a = 5, ha = 3, alfa = 30 gives surf =
                        // 15, b = 6, hb = 2.5 and perim = 22.
                        if (this.alfa != 0) this.beta = 180 - this.alfa;
                        else this.alfa = 180 - this.beta;

                        this.surf = this.ha * this.a;
                        this.b = this.ha / gradToSin(this.alfa);
                        this.perim = 2 * this.a + 2 * this.b;
                        this.hb = this.surf / this.b;
                        this.d2 = sideCos(this.b, this.a, this.alfa);
                        this.d1 = sideCos(this.b, this.a, this.beta);
                        this.tita = angleCos(this.b, this.d1 / 2, this.d2 / 2);

                        textBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    }
                    break;

                //случај 5
                case 5:
                    if (this.alfa >= 180)
                    {
                        arrElements[4].BackColor = Color.Red;
                        MessageBox.Show(this.mBox4, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (this.beta >= 180)
                    {
                        arrElements[5].BackColor = Color.Red;
                        MessageBox.Show(this.mBox5, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        if (this.alfa != 0) this.beta = 180 - this.alfa;
                        else this.alfa = 180 - this.beta;

                        this.surf = this.hb * this.b;
                        // Case 5 mirrors case 4 for b and hb: a follows from hb = a * sin(alfa).
                        this.a = this.hb / gradToSin(this.alfa);
                        this.perim = 2 * this.a + 2 * this.b;
                        this.ha = this.surf / this.a;
                        this.d2 = sideCos(this.b, this.a, this.alfa);
                        this.d1 = sideCos(this.b, this.a, this.beta);
                        this.tita = angleCos(this.b, this.d1 / 2, this.d2 / 2);

                        textBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    }

                    break;

                //случај 6
                case 6:
                    // Case 6: acos(ha / b) in degrees is 90 minus the acute angle, so beta comes
                    // out obtuse and alfa acute. Example: a = 5, ha = 3, b = 6 gives beta = 150,
                    // alfa = 30, surf = 15, hb = 2.5. A ratio above 1 makes Math.Acos return NaN,
                    // which spreads to every derived value.
                    if (this.b != 0) this.beta = 90 + (cosToGrad(this.ha / this.b));
                    // Runs whenever hb is non-zero, so an entered hb overrides the beta from b.
                    if (this.hb != 0) this.beta = 90 + cosToGrad(this.hb / this.a);
                    this.alfa = 180 - this.beta;
                    this.surf = this.ha * this.a;
                    // When only b was given, hb is filled here and the next step rebuilds b from
                    // the rounded hb. When only hb was given, this is skipped and b is derived
                    // next.
                    if (this.b != 0) this.hb = (float)Math.Round((this.surf / this.b), this.accuracySide);
                    if (this.hb != 0) this.b = (float)Math.Round((this.surf / this.hb),this.accuracySide);
                    this.d2 = (float)Math.Round((sideCos(this.b, this.a, this.alfa)),this.accuracySide);
                    this.d1 = (float)Math.Round((sideCos(this.b, this.a, this.beta)),this.accuracySide);
                    this.tita = (float)Math.Round((angleCos(this.b, this.d1 / 2, this.d2 / 2)),this.accuracyGrad);
                    this.perim = 2 * this.a + 2 * this.b;
                    textBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    break;

                //случај 7
                case 7:
                    // Case 7: beta first comes from ha / b and is overwritten from hb / a whenever
                    // a is non-zero. Whichever of a and ha is zero is then derived from the area.
                    if (this.ha != 0) this.beta = 90 + (cosToGrad(this.ha / this.b));
                    if (this.a != 0) this.beta = 90 + (cosToGrad(this.hb / this.a));
                    this.alfa = 180 - this.beta;
                    this.surf = this.hb * this.b;
                    if (this.a == 0) this.a = this.surf / this.ha;
                    if (this.ha == 0) this.ha = this.surf / this.a;
                    this.d2 = (float)Math.Round((sideCos(this.b, this.a, this.alfa)),this.accuracySide);
                    this.d1 = (float)Math.Round((sideCos(this.b, this.a, this.beta)),this.accuracySide);
                    this.tita = (float)Math.Round((angleCos(this.b, this.d1 / 2, this.d2 / 2)),this.accuracyGrad);
                    this.perim = 2 * this.a + 2 * this.b;
                    textBoxWrite(this.a, this.ha, this.b, this.hb, this.alfa, this.beta, this.d1, this.d2, this.tita, this.surf, this.perim);
                    break;

               //случај 8
                case 8:
                    // a is non-zero only when the a/ha branch matched, because b, hb and a
                    // together would have chosen case 7.
                    if (this.a != 0) this.surf = this.a * this.ha;
                    else this.surf = this.b * this.hb;
                    this.perim =0 ;
                    textBoxWrite(this.surf);
                break;

            }

        }

        //за печатење резултат
        #region Textbox Results
        public void textBoxWrite(float a, float ha, float b, float hb, float alfa, float beta, float d1, float d2, float tita, float surf, float perim)
        {
            // Rounds each value to the side or angle accuracy and writes it to its box in
            // arrElements order, replacing what was typed. It formats with Globals.NFI, the format
            // initElemnets parses with.
            arrElements[0].Text = Math.Round(a, this.accuracySide).ToString(Globals.NFI);
            arrElements[1].Text = Math.Round(ha, this.accuracySide).ToString(Globals.NFI);
            arrElements[2].Text = Math.Round(b, this.accuracySide).ToString(Globals.NFI);
            arrElements[3].Text = Math.Round(hb, this.accuracySide).ToString(Globals.NFI);
            arrElements[4].Text = Math.Round(alfa , this.accuracyGrad).ToString(Globals.NFI);
            arrElements[5].Text = Math.Round(beta,this.accuracyGrad).ToString(Globals.NFI);
            arrElements[6].Text = Math.Round(d1, this.accuracySide).ToString(Globals.NFI);
            arrElements[7].Text = Math.Round(d2, this.accuracySide).ToString(Globals.NFI);
            arrElements[8].Text = Math.Round(tita, this.accuracyGrad).ToString(Globals.NFI);

            surfaceL.Text = "S = " + Math.Round(surf, this.accuracySide).ToString(Globals.NFI);
            perimeterL.Text = "P = " + Math.Round(perim, this.accuracySide).ToString(Globals.NFI);

        }

        public void textBoxWrite(float surf)
        {
            // Clears the angle and diagonal boxes; side and height boxes keep what was typed, and
            // the perimeter label is emptied because case 8 leaves it unknown.
            arrElements[4].Text = "";
            arrElements[5].Text = "";
            arrElements[6].Text = "";
            arrElements[7].Text = "";
            arrElements[8].Text = "";
            

            surfaceL.Text = "S = " + Math.Round(surf, this.accuracySide).ToString(Globals.NFI);
            perimeterL.Text = "";

        }

        #endregion

        #region Sinus
        public static float gradToSin(float alfa)
        {
            // Degrees to radians before the sine; 30 gives 0.5 within float precision.
            double radian = (Math.PI * alfa / 180.0);

            return (float)Math.Sin(radian); ;

        }

        #endregion

        //косинусова теориа 
        #region Kosinusova Teorija
        public static float sideCos(float b, float c, float alfa)
        {
            // Law of cosines: the side facing angle alfa between sides b and c, rounded to 2
            // places whatever accuracySide says. Example: b = 3, c = 4, alfa = 90 gives 5.
            double cosAlfa = Math.Cos(alfa * (Math.PI / 180));
            double a = Math.Sqrt((b * b) + (c * c) - (2 * b * c * cosAlfa));
            return (float)Math.Round(a, 2);
        }


        public static float angleCos(float a, float b, float c)
        {
            // Law of cosines solved for the angle facing side a, in degrees rounded to 2 places.
            // Example: a = 3, b = c = 2.5 gives a cosine of 0.28 and about 73.74.
            double cosAlfa = ((double)((b * b) + (c * c) - (a * a)) / (double)(2 * b * c));
            double alfa = Math.Acos(cosAlfa);
            return (float)Math.Round(alfa * (180 / Math.PI), 2); ;
        }


        public static float cosToGrad(float cosU)
        {
            // Input outside -1 to 1 gives NaN, returned as NaN.
            double gradovi = Math.Acos(cosU);
            return (float)Math.Round(gradovi * (180 / Math.PI), 2);
        }
        #endregion

        //дали се активни копчетата
        #region Boolean аktive

        public bool butAktivate()
        {
            // True when the last enoughElemnets matched any case.
            return this.butAktiv;
        }
        #endregion

        //промена на јазик
        #region  Language
        private void ChangeLanguage()
        {
            // Each message is looked up in the "System" group for Config.currentLanguage,
            // overwriting its fallback.
            mMessage = Config.GetExternalValue("ParmMessage", "System", Config.currentLanguage);
            mBox1 = Config.GetExternalValue("ParmBox1", "System", Config.currentLanguage);
            mBox2 = Config.GetExternalValue("ParmBox2", "System", Config.currentLanguage);
            mBox3 = Config.GetExternalValue("ParmBox3", "System", Config.currentLanguage);
            mBox4 = Config.GetExternalValue("ParmBox4", "System", Config.currentLanguage);
            mBox5 = Config.GetExternalValue("ParmBox5", "System", Config.currentLanguage);

        }
        #endregion
    }
}
