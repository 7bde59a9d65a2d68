/*
 * Solves a trapezoid from whichever inputs the user has filled in among thirteen WinForms text
 * boxes: base a, head b, height h, midline m, base angles alfa and beta, sides lr and rr, diagonal
 * angle tita, area S, perimeter P and diagonals d1 and d2. enoughElemnets first calls initElemnets
 * to parse every box into float fields. It then picks the first input group it recognises, stores
 * that group's number in sluchai and the group's boxes in arrTB, and can recolour the boxes
 * through validate. trapeciumCalculate handles case numbers 1–19 and trapeciumCalc handles 20–35.
 * Each derives the missing values with the area and midline formulas, the law of cosines and
 * degree-based trig helpers, and writes all thirteen values back through textBoxUpload. The case
 * number and the parsed values live in fields, so enoughElemnets must run before either
 * calculation method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartGeometry
{
	/// <summary>
	/// The object keeps its state between calls: references to one form's boxes and labels, the
	/// numbers parsed from them, and the case chosen for them.
	/// </summary>
	public class trapecium 
	{
		// Error messages 
		private string mMessage			= "Message";
		/// <summary>
		/// These are default texts that ChangeLanguage replaces during construction. The
		/// calculation code shows mBox1, mBox3, mBox4, mBox5 and mBox8, always with mMessage as the
		/// caption.
		/// </summary>
		private string mBox1			= "The Size of the smaller side is bigger than the base side";
		private string mBox2			= "It can not be drawn trapecium";
		private string mBox3			= "Angle Tita is bigger 180 grad";
		private string mBox4			= "Angle Alfa is bigger 90 grad.";
		private string mBox5			= "Angle Beta is bigger 90 grad.";
		private string mBox6			= "Angle Gama is bigger 180 grad";
		private string mBox6_1			= "Angle Gama is smaller 90 grad";
		private string mBox7			= "Angle Delta is bigger 180 grad";
		private string mBox7_1			= "Angle Delta is smaller 90 grad";
		private string mBox8			= "It can not be drawn trapecium";
		
		// размер округления значения угла
		private int accuracyGrad	= 2;
		// размер округления значения стороны
		private int accuracySide	= 4;
		
		/// <summary>
		/// The boxes are kept in a fixed order: 0 a, 1 b, 2 h, 3 m, 4 alfa, 5 beta, 6 lr, 7 rr, 8
		/// tita, 9 S, 10 P, 11 d1, 12 d2. textBoxUpload, the red marking in trapeciumCalc and
		/// diagonalCal all index by this order.
		/// </summary>
		private CustomTextBox[] arrElements = new CustomTextBox[13];

		/* Цвет фона text box, которых количество есть достаточно, чтобы нарисовать фигуру */
		public System.Drawing.Color ready = System.Drawing.Color.DarkMagenta;
		/* Цвет фона text box, которых количество не достаточно чтобы нарисовать фигуру  */
		public System.Drawing.Color notReady = System.Drawing.Color.Plum;
		/// <summary>
		/// This field is separate from the isBlue parameter of validate, which hides it inside that
		/// method.
		/// </summary>
		public bool isBlue =		false;
		/// <summary>
		/// enoughElemnets sets this to false at its start and to true once it recognises an input
		/// group; butAktivate reads it back.
		/// </summary>
		public bool butAktiv =		false;
		
		/// <summary>
		/// These hold the parsed numbers, with angles in degrees; the trig helpers convert to
		/// radians only internally. A zero means both "empty" and "entered as 0", since the case
		/// selection tests only for non-zero. surf is a separate area value read only by
		/// diagonalCal, while the calculation cases work with S.
		/// </summary>
		public float a, b, m, h, alfa, beta, lr, rr, tita, d1, d2, S, P, surf;
		// Массив сторон элементов текст бокса и елемент текст бокса которого мы нарисовали
		public CustomTextBox[] arrTB;
		// Случаи какие элементы подходят для того чтобы нарисовать трапецию
		private int sluchai = 0;
		
		// Показывает площадь фигуры
		public Label surfaceL = new System.Windows.Forms.Label();
		// Показывает периметр фигуры
		public Label perimL = new System.Windows.Forms.Label();

		// Конструктор 
		public trapecium(CustomTextBox a,CustomTextBox b,
			CustomTextBox h,CustomTextBox m,CustomTextBox tbAlfa,CustomTextBox tbBeta,
			CustomTextBox tbLr, CustomTextBox tbRr, CustomTextBox tbTita, CustomTextBox tbS,
			CustomTextBox tbP, CustomTextBox tbD1, CustomTextBox tbD2, Label surf, Label perimL, bool bOkFlag)
		{
			// Parsing once here means the fields hold values even before enoughElemnets runs.
			// sluchai is still 0 at this point, so both calculation methods fall to their default
			// branch and change nothing.
			initElemnets(a, b, h, m, tbAlfa, tbBeta,
				tbLr, tbRr, tbTita, tbS,
				tbP, tbD1, tbD2, surf, perimL);
			ChangeLanguage();
		}

		/// <summary>
		/// This is the number of decimal places for angles. Math.Round accepts only 0 to 15 digits
		/// and throws ArgumentOutOfRangeException for anything else, so the value set here must
		/// stay in that range for the calculations and textBoxUpload to work.
		/// </summary>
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
		/// <summary>
		/// This is the number of decimal places for lengths, area and perimeter, with the same 0 to
		/// 15 limit that Math.Round imposes.
		/// </summary>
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
		/// <summary>
		/// Binds the thirteen boxes and two labels, then rereads every box into its float field.
		/// enoughElemnets calls it again on each check, so the fields always reflect the current
		/// texts.
		/// </summary>
		public void initElemnets(CustomTextBox a, CustomTextBox b,
			CustomTextBox h, CustomTextBox m, CustomTextBox tbAlfa, CustomTextBox tbBeta,
			CustomTextBox tbLr, CustomTextBox tbRr, CustomTextBox tbTita, CustomTextBox tbS,
			CustomTextBox tbP, CustomTextBox tbD1, CustomTextBox tbD2, Label surf, Label perimL)
		{
			try
			{
				// The assignment order sets the indices that every other method uses to reach a
				// particular box.
				arrElements[0] = a;
				arrElements[1] = b;
				arrElements[2] = h;
				arrElements[3] = m;
				arrElements[4] = tbAlfa;
				arrElements[5] = tbBeta;
				arrElements[6] = tbLr;
				arrElements[7] = tbRr;
				arrElements[8] = tbTita;
				arrElements[9] = tbS;
				arrElements[10] = tbP;
				arrElements[11] = tbD1;
				arrElements[12] = tbD2;
				this.surfaceL = surf;
				this.perimL = perimL;

				// Only a truly empty string maps to 0. Any other text, including whitespace, goes
				// to Double.Parse with Globals.NFI, which throws on non-numeric input. The double
				// result is then narrowed to float.
				if(a.Text != string.Empty)
					this.a = (float)Double.Parse(a.Text, Globals.NFI);
				else
					this.a = 0.0f;
				if(b.Text != string.Empty)
					this.b = (float)Double.Parse(b.Text, Globals.NFI);
				else
					this.b = 0.0f;
				if(h.Text != string.Empty)
					this.h = (float)Double.Parse(h.Text, Globals.NFI);
				else
					this.h = 0.0f;
				if(m.Text != string.Empty)
					this.m = (float)Double.Parse(m.Text, Globals.NFI);
				else
					this.m = 0.0f;
				if(tbAlfa.Text != string.Empty)
					alfa = (float)Double.Parse(tbAlfa.Text, Globals.NFI);
				else
					alfa = 0.0f;
				if(tbBeta.Text != string.Empty)
					beta = (float)Double.Parse(tbBeta.Text, Globals.NFI);
				else
					beta = 0.0f;
				if(tbLr.Text != string.Empty)
					lr = (float)Double.Parse(tbLr.Text, Globals.NFI);
				else
					lr = 0.0f;
				if(tbRr.Text != string.Empty)
					rr = (float)Double.Parse(tbRr.Text, Globals.NFI);
				else
					rr = 0.0f;
				if(tbTita.Text != string.Empty)
					tita = (float)Double.Parse(tbTita.Text, Globals.NFI);
				else
					tita = 0.0f;
				if(tbS.Text != string.Empty)
					S = (float)Double.Parse(tbS.Text, Globals.NFI);
				else
					S = 0.0f;
				if(tbP.Text != string.Empty)
					P = (float)Double.Parse(tbP.Text, Globals.NFI);
				else
					P = 0.0f;
				if(tbD1.Text != string.Empty)
					d1 = (float)Double.Parse(tbD1.Text, Globals.NFI);
				else
					d1 = 0.0f;
				if(tbD2.Text != string.Empty)
					d2 = (float)Double.Parse(tbD2.Text, Globals.NFI);
				else
					d2 = 0.0f;
				// arrTB gets a fresh all-null array only when every parse above has succeeded.
				// After an exception it keeps the earlier array, or stays unassigned if no call
				// has ever succeeded.
				arrTB = new CustomTextBox[13];
			}
			catch(Exception ex)
			{
				// Parsing stops at the first bad box, and the fields of the boxes after it keep
				// their earlier values. The exception text is shown to the user and not rethrown.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Classifies the filled-in values into a case number. Groups are tried in a fixed priority
		/// and the first match wins. For example, if a, b, h and also d1, d2, tita are all filled,
		/// the result is case 1, not 35. The parameters a, b, h and m are text boxes, while this.a,
		/// this.b and so on are their parsed numbers.
		/// </summary>
		public void enoughElemnets(CustomTextBox a, CustomTextBox b, CustomTextBox h, CustomTextBox m,
			CustomTextBox tbAlfa, CustomTextBox tbBeta, CustomTextBox tbLr, CustomTextBox tbRr,
			CustomTextBox tbTita, CustomTextBox tbS, CustomTextBox tbP, CustomTextBox tbD1,
			CustomTextBox tbD2, Label surf, Label perimL, bool bOkFlag)
		{
			// This flag is handed to validate. When it is false, validate blacks out every box
			// outside arrTB.
			bool tmpIsBlue = false;
			butAktiv = false;

			//initialization of elements
			initElemnets(a, b, h, m, tbAlfa, tbBeta,
				tbLr, tbRr, tbTita, tbS,
				tbP, tbD1, tbD2, surf, perimL);
			
			// The array is cleared so that boxes chosen in an earlier call are not coloured as
			// ready now.
			for(int i = 0; i < arrTB.Length; i++)
				arrTB[i] = null;

			// base + head + height
			if(this.a != 0.0f && this.b != 0.0f && this.h != 0.0f)
			{
				arrTB[0] = a;
				arrTB[1] = b;
				arrTB[2] = h;
				tmpIsBlue = true;
				butAktiv = true;
				// Case 1 is a, b and h alone; from it only the area is derived.
				sluchai = 1;
				// A fourth value refines the case. Only the first non-zero one in the order alfa,
				// beta, lr, rr, d1, d2 is used. With both alfa and lr filled the case is 2, and lr
				// is later overwritten by a computed value.
				if(alfa != 0.0f || beta != 0.0f || lr != 0.0f || rr != 0.0f || d1 != 0.0f || d2 != 0.0f)
				{
					if(alfa != 0.0f)
					{
						arrTB[3] = tbAlfa;
						tmpIsBlue = true;
						butAktiv = true;
						sluchai = 2;
					}
					else if(beta != 0.0f)
					{
						arrTB[3] = tbBeta;
						tmpIsBlue = true;
						butAktiv = true;
						sluchai = 3;
					}
					else if(lr != 0.0f)
					{
						arrTB[3] = tbLr;
						tmpIsBlue = true;
						butAktiv = true;
						sluchai = 4;
					}
					else if(rr != 0.0f)
					{
						arrTB[3] = tbRr;
						tmpIsBlue = true;
						butAktiv = true;
						sluchai = 5;
					}
					else if(d1 != 0.0f)
					{
						arrTB[3] = tbD1;
						tmpIsBlue = true;
						butAktiv = true;
						sluchai = 6;
					}
					else
					{
						// This branch runs only when d2 is the sole non-zero value of the six,
						// because the outer test guarantees at least one of them is set.
						arrTB[3] = tbD2;
						tmpIsBlue = true;
						butAktiv = true;
						sluchai = 7;
					}
				}
			}
			// midline + height
			else if(this.m != 0.0f && this.h != 0.0f)
			{
				// This group is reached only when a, b and h are not all set. Since h is non-zero
				// here, a and b cannot both be non-zero, so at most one of the two blocks below
				// runs.
				arrTB[0] = m;
				arrTB[1] = h;
				tmpIsBlue = true;
				butAktiv = true;
				// Case 8 remains when no base is given, or when a base is given without a fourth
				// value. In that situation arrTB[2] holds the base, but the case still only
				// computes S = m·h.
				sluchai = 8;
				if(this.a != 0.0f || this.b != 0.0f)
				{
					// Cases 9–14 take the base a together with m and h, and use the same
					// first-non-zero order to pick the fourth value.
					if(this.a != 0.0f)
					{
						arrTB[2] = a;
						if(alfa != 0.0f || beta != 0.0f || lr != 0.0f || rr != 0.0f || d1 != 0.0f || d2 != 0.0f)
						{
							if(alfa != 0.0f)
							{
								arrTB[3] = tbAlfa;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 9;
							}
							else if(beta != 0.0f)
							{
								arrTB[3] = tbBeta;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 10;
							}
							else if(lr != 0.0f)
							{
								arrTB[3] = tbLr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 11;
							}
							else if(rr != 0.0f)
							{
								arrTB[3] = tbRr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 12;
							}
							else if(d1 != 0.0f)
							{
								arrTB[3] = tbD1;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 13;
							}
							else
							{
								arrTB[3] = tbD2;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 14;
							}
						}
					}
					// Cases 15–20 mirror 9–14 with the head b in place of a. Case 20 is solved by
					// trapeciumCalc, not by trapeciumCalculate.
					if(this.b != 0.0f)
					{
						arrTB[2] = b;
						if(alfa != 0.0f || beta != 0.0f || lr != 0.0f || rr != 0.0f || d1 != 0.0f || d2 != 0.0f)
						{
							if(alfa != 0.0f)
							{
								arrTB[3] = tbAlfa;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 15;
							}
							else if(beta != 0.0f)
							{
								arrTB[3] = tbBeta;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 16;
							}
							else if(lr != 0.0f)
							{
								arrTB[3] = tbLr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 17;
							}
							else if(rr != 0.0f)
							{
								arrTB[3] = tbRr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 18;
							}
							else if(d1 != 0.0f)
							{
								arrTB[3] = tbD1;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 19;
							}
							else
							{
								arrTB[3] = tbD2;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 20;
							}
						}
					}
				}
			}
			else
			{
				// surface + height + base or head
				if(S != 0.0f && this.h != 0.0f && (this.a != 0.0f || this.b != 0.0f))
				{
					// This group is reached only when m or h is missing for the earlier groups; a
					// non-zero h again rules out having both a and b. S and h are stored in arrTB
					// before the fourth-value test, so validate colours them ready even when no
					// case is set and butAktiv stays false.
					arrTB[0] = tbS;
					arrTB[1] = h;
					if(this.a != 0.0f)
					{
						// Cases 21–26 use the base a; cases 27–32 below use the head b.
						arrTB[2] = a;
						if(alfa != 0.0f || beta != 0.0f || lr != 0.0f || rr != 0.0f || d1 != 0.0f || d2 != 0.0f)
						{
							if(alfa != 0.0f)
							{
								arrTB[3] = tbAlfa;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 21;
							}
							else if(beta != 0.0f)
							{
								arrTB[3] = tbBeta;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 22;
							}
							else if(lr != 0.0f)
							{
								arrTB[3] = tbLr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 23;
							}
							else if(rr != 0.0f)
							{
								arrTB[3] = tbRr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 24;
							}
							else if(d1 != 0.0f)
							{
								arrTB[3] = tbD1;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 25;
							}
							else
							{
								arrTB[3] = tbD2;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 26;
							}
						}
					}
					if(this.b != 0.0f)
					{
						arrTB[2] = b;
						if(alfa != 0.0f || beta != 0.0f || lr != 0.0f || rr != 0.0f || d1 != 0.0f || d2 != 0.0f)
						{
							if(alfa != 0.0f)
							{
								arrTB[3] = tbAlfa;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 27;
							}
							else if(beta != 0.0f)
							{
								arrTB[3] = tbBeta;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 28;
							}
							else if(lr != 0.0f)
							{
								arrTB[3] = tbLr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 29;
							}
							else if(rr != 0.0f)
							{
								arrTB[3] = tbRr;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 30;
							}
							else if(d1 != 0.0f)
							{
								arrTB[3] = tbD1;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 31;
							}
							else
							{
								arrTB[3] = tbD2;
								tmpIsBlue = true;
								butAktiv = true;
								sluchai = 32;
							}
						}
					}
				}
					// base + head + left side + alfa
				else if(this.a != 0.0f && this.b != 0.0f && lr != 0.0f 
					&& alfa != 0.0f)
				{
					// This case can only be reached with h equal to zero, because a, b and h
					// together would have matched the first group. Case 33 then derives h from lr
					// and alfa.
					arrTB[0] = a;
					arrTB[1] = b;
					arrTB[2] = tbLr;
					arrTB[3] = tbAlfa;
					tmpIsBlue = true;
					butAktiv = true;
					sluchai = 33;
				}
					// base + head + right side + beta
				else if(this.a != 0.0f && this.b != 0.0f && rr != 0.0f 
					&& beta != 0.0f)
				{
					// This is the right-side counterpart of case 33: h comes from rr and beta.
					arrTB[0] = a;
					arrTB[1] = b;
					arrTB[2] = tbRr;
					arrTB[3] = tbBeta;
					tmpIsBlue = true;
					butAktiv = true;
					sluchai = 34;
				}
					// diagonal1 + diagonal2 + tita
				else if(d1 != 0.0f && d2 != 0.0f 
					&& tita != 0.0f)
				{
					// Case 35 only computes the area from the two diagonals and the angle between
					// them.
					arrTB[0] = tbD1;
					arrTB[1] = tbD2;
					arrTB[2] = tbTita;
					tmpIsBlue = true;
					butAktiv = true;
					sluchai = 35;
				}
			}

			// Colouring is optional, so a caller can classify the input without changing how the
			// boxes look.
			if(bOkFlag)
				validate(tmpIsBlue);
		}

		// Рисуем обозначение если у нас хватает данных
		public void validate(bool isBlue)
		{
			// Colours all thirteen boxes from their current text, not from the parsed fields. A
			// box in arrTB always ends up ready. Any other box is notReady when it holds a
			// non-zero number and black otherwise. The exception is when isBlue is false: then
			// every box outside arrTB turns black.
			try
			{
				foreach(CustomTextBox ob in arrElements)
				{
					// Double.Parse throws on non-numeric text. The catch below then ends the whole
					// loop, so the boxes after the bad one keep their old colours.
					if(ob.Text == string.Empty)
						ob.BackColor = System.Drawing.Color.Black;
					else if(Double.Parse(ob.Text, Globals.NFI) != 0)
						ob.BackColor = notReady;
						// if text box of double 0 don't color
					else
						ob.BackColor = System.Drawing.Color.Black;
					
					// Example with isBlue false and arrTB = {tbS, h, a, rest null}: for box b, i =
					// 0 does not match and sets it black, and no later entry matches, so b stays
					// black even though it holds a number. With isBlue true, b keeps notReady.
					// Null entries never equal a box.
					for(int i = 0; i < arrTB.Length; i++)
						if(ob == arrTB[i] )
						{
							ob.BackColor = ready;
							break;
						}
						else if(!isBlue)
							ob.BackColor = System.Drawing.Color.Black;
				}
			}
			catch(Exception ex)
			{
				// A parse failure is shown as a message and not rethrown.
				MessageBox.Show(ex.Message);
			}

		}

		/* Вычисления сторон и углов всех сторон */
		public void trapeciumCalc()
		{
			// Alfa
			if(alfa >= 180)
			{
				// These range checks only warn and mark the box red when it has text. They do not
				// stop the switch below, which still runs with the out-of-range value.
				MessageBox.Show(mBox4, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				if(arrElements[4].Text != string.Empty)
					arrElements[4].BackColor = Color.Red;
			}
			// Beta
			if(beta >= 180)
			{
				MessageBox.Show(mBox5, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				if(arrElements[5].Text != string.Empty)
					arrElements[5].BackColor = Color.Red;
			}
			// Tita
			if(tita >= 180)
			{
				MessageBox.Show(mBox3, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				if(arrElements[8].Text != string.Empty)
					arrElements[8].BackColor = Color.Red;
			}
			// A size  < B size
			if(a < b)
			{
				// The same applies when a is smaller than b: both boxes are marked red and the
				// case still runs. Equal bases pass this test.
				MessageBox.Show(mBox1, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				if(arrElements[0].Text != string.Empty)
					arrElements[0].BackColor = Color.Red;
				if(arrElements[1].Text != string.Empty)
					arrElements[1].BackColor = Color.Red;

			}
			// Only case numbers 20 to 35 are handled here; any other value, including 0 before
			// classification, does nothing. Each assignment is rounded at once, so later formulas
			// work with rounded values.
			switch(sluchai)
			{
				case 20:
					// The midline relation m = (a + b)/2 is solved for a. For example, m = 8 and b
					// = 6 give a = 10.
					a=(float)System.Math.Round((2*m-b), this.accuracySide);
					// sqrt(d2² − h²) is the horizontal run of d2; subtracting b leaves the run of
					// the right side, and Pythagoras with h gives rr. If d2 is shorter than h,
					// Math.Sqrt returns NaN.
					rr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d2*d2-h*h)-b)*Math.Abs(Math.Sqrt(d2*d2-h*h)-b))), this.accuracySide);
					// beta comes from sin(beta) = h/rr. asin only yields angles from 0 to 90°, so
					// this step can never give an obtuse beta.
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					// Law of cosines in the triangle formed by sliding the left side over to meet
					// the right one. Its sides are rr, lr and a − b: lr² = rr² + (a−b)² −
					// 2·rr·(a−b)·cos beta.
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+((a-b)*(a-b))-(2*rr*(a-b)*gradToCos(beta))), this.accuracySide);
					// alfa is the angle opposite rr in that same triangle, converted to degrees by
					// cosToGrad.
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					// d1 joins the left base corner to the right top corner, so it is the third
					// side of a and rr around the angle beta.
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					// The area formula S = d1·d2·sin(tita)/2 is solved for tita. asin returns the
					// acute angle between the diagonals, and a ratio above 1 gives NaN.
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					// The fields are passed in after updating, and every box is rewritten,
					// including values this case never computed.
					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 21:
					// The area formula is solved for b. For example, S = 32, h = 4 and a = 10 give
					// b = 6; S is then recomputed from the rounded b.
					b=(float)System.Math.Round((2*S/h-a), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					// The left side follows from the height, since h = lr·sin(alfa).
					lr=(float)System.Math.Round(h/gradToSin(alfa), this.accuracySide);
					// d2 joins the right base corner to the left top corner, so it is the third
					// side of a and lr around alfa.
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 22:
					b=(float)System.Math.Round((2*S/h-a), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					rr=(float)System.Math.Round(h/gradToSin(beta), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 23:
					b=(float)System.Math.Round((2*S/h-a), this.accuracySide);
					// This guard keeps h/lr below 1 for asin. When it stops the case, b has
					// already been changed in its field, but no box is rewritten.
					if(h >= lr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					// m is filled in here because cases 21–32 start without it.
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 24:
					b=(float)System.Math.Round((2*S/h-a), this.accuracySide);
					// This is the right-side twin of case 23: the guard checks rr, and beta then
					// comes from asin(h/rr).
					if(h >= rr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 25:
					b=(float)System.Math.Round((2*S/h-a), this.accuracySide);
					// The same construction as rr from d2, mirrored: the run of d1 minus b is the
					// run of the left side.
					lr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d1*d1-h*h)-b)*Math.Abs(Math.Sqrt(d1*d1-h*h)-b))), this.accuracySide);
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 26:
					b=(float)System.Math.Round((2*S/h-a), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d2*d2-h*h)-b)*Math.Abs(Math.Sqrt(d2*d2-h*h)-b))), this.accuracySide);
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					// In this branch alfa comes from asin(h/lr), so it is at most 90°.
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 27:
					// Cases 27–32 mirror 21–26, with b given and a solved from the area as a =
					// 2S/h − b.
					a=(float)System.Math.Round((2*S/h-b), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					lr=(float)System.Math.Round(h/gradToSin(alfa), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 28:
					a=(float)System.Math.Round((2*S/h-b), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					rr=(float)System.Math.Round(h/gradToSin(beta), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 29:
					a=(float)System.Math.Round((2*S/h-b), this.accuracySide);
					// As in case 23, a is already stored before this guard can stop the case.
					if(h >= lr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 30:
					a=(float)System.Math.Round((2*S/h-b), this.accuracySide);
					if(h >= rr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					// As in case 26, alfa here comes from asin(h/lr), not from the law of cosines.
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 31:
					a=(float)System.Math.Round((2*S/h-b), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d1*d1-h*h)-b)*Math.Abs(Math.Sqrt(d1*d1-h*h)-b))), this.accuracySide);
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 32:
					a=(float)System.Math.Round((2*S/h-b), this.accuracySide);
					// The head b is known, so the run of d2 minus b gives the run of the right
					// side, just as in case 20.
					rr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d2*d2-h*h)-b)*Math.Abs(Math.Sqrt(d2*d2-h*h)-b))), this.accuracySide);
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 33:
					// Example: lr = 5 and alfa = 30 give h = 5·0.5 = 2.5. With a = 10 and b = 6,
					// the area becomes 8·2.5 = 20.
					h=(float)System.Math.Round(lr*gradToSin(alfa), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2)*h, this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 34:
					// This is the right-side version of case 33: h = rr·sin(beta).
					h=(float)System.Math.Round(rr*gradToSin(beta), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2)*h, this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 35:
					// Example: d1 = 6, d2 = 8 and tita = 30 give S = 48·0.5/2 = 12. P, the sides
					// and the angles are not derived here and are written back exactly as they
					// were read.
					S=(float)System.Math.Round(((d1*d2)*gradToSin(tita)/2), this.accuracySide);
					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				default:
					break;
			}
		}
		
		/* Вычисления для случаев, выбранных по основанию, средней линии и высоте */
		public void trapeciumCalculate()
		{
			// Handles case numbers 1 to 19; every other value, including 20, reaches the default
			// branch and does nothing. These cases start from a, b and h, or from m and h, instead
			// of from the area.
			switch(sluchai)
			{
				case 1:
					// Case 1 derives only S. For example, a = 10, b = 6 and h = 4 give 8·4 = 32.
					// m, the sides, the angles and the diagonals are uploaded as read, so empty
					// ones show 0.
					if(a < b)
						MessageBox.Show(mBox1, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					else
					{
						S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
						textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					}
					break;
				case 2:
					// Cases 2 and 3 refuse to compute when a < b or when the given angle is at
					// least 180°. They show one message and upload nothing.
					if(a < b)
						MessageBox.Show(mBox1, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					else if(alfa >= 180)
						MessageBox.Show(mBox4, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					else
					{
						// Worked example with a = 10, b = 6, h = 4 and alfa = 90: S = 32, m = 8,
						// lr = 4, d2 = √116 ≈ 10.7703, rr = √32 ≈ 5.6569, beta = 45, d1 = √52 ≈
						// 7.2111, P ≈ 25.6569, and tita ≈ 55.49.
						S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
						m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
						lr=(float)System.Math.Round(h/gradToSin(alfa), this.accuracySide);
						d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
						rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
						// When a equals b the divisor here is zero. cosToGrad then receives either
						// an infinity, which gives NaN, or NaN, which gives 90.
						beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
						d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
						P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
						tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

						textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					}
					break;
				case 3:
					if(a < b)
						MessageBox.Show(mBox1, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					else if(beta >= 180)
						MessageBox.Show(mBox5, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					else
					{
						S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
						m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
						rr=(float)System.Math.Round(h/gradToSin(beta), this.accuracySide);
						d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
						lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
						alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
						d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
						P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
						tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

						textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					}
					break;
				case 4:
					// Cases 4 and 5 have no a < b check. The guard on h keeps the argument of asin
					// below 1.
					if(h >= lr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 5:
					if(h >= rr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					// beta comes from the right side, and the other values then follow in the same
					// chain as in case 3.
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 6:
					// Because d1 is given, only lr is solved from it, and d1 itself is uploaded as
					// read.
					lr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d1*d1-h*h)-b)*Math.Abs(Math.Sqrt(d1*d1-h*h)-b))), this.accuracySide);
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 7:
					// Because d2 is given, rr is solved from its horizontal run minus b, and d2 is
					// uploaded as read.
					rr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d2*d2-h*h)-b)*Math.Abs(Math.Sqrt(d2*d2-h*h)-b))), this.accuracySide);
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 8:
					// Case 8 is the area as midline times height. For example, m = 8 and h = 4
					// give 32.
					S=(float)System.Math.Round((m*h), this.accuracySide);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 9:
					// Cases 9–14 first set b = 2m − a (for example, m = 8 and a = 10 give b = 6),
					// then proceed as cases 2–7.
					b=(float)System.Math.Round((2*m-a), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					lr=(float)System.Math.Round(h/gradToSin(alfa), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 10:
					b=(float)System.Math.Round((2*m-a), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					rr=(float)System.Math.Round(h/gradToSin(beta), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 11:
					b=(float)System.Math.Round((2*m-a), this.accuracySide);
					// b is stored before this guard, so when the guard stops the case the field
					// has changed but the boxes are untouched.
					if(h >= lr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 12:
					b=(float)System.Math.Round((2*m-a), this.accuracySide);
					if(h >= rr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 13:
					b=(float)System.Math.Round((2*m-a), this.accuracySide);
					// With b just derived from m, the run of d1 minus b gives the run of the left
					// side.
					lr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d1*d1-h*h)-b)*Math.Abs(Math.Sqrt(d1*d1-h*h)-b))), this.accuracySide);
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 14:
					b=(float)System.Math.Round((2*m-a), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d2*d2-h*h)-b)*Math.Abs(Math.Sqrt(d2*d2-h*h)-b))), this.accuracySide);
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 15:
					// Cases 15–19 solve a = 2m − b instead, and then proceed as cases 2–7.
					a=(float)System.Math.Round((2*m-b), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					lr=(float)System.Math.Round(h/gradToSin(alfa), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 16:
					a=(float)System.Math.Round((2*m-b), this.accuracySide);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					rr=(float)System.Math.Round(h/gradToSin(beta), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 17:
					a=(float)System.Math.Round((2*m-b), this.accuracySide);
					// a is stored before the guard, the same way b is in case 11.
					if(h >= lr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 18:
					a=(float)System.Math.Round((2*m-b), this.accuracySide);
					if(h >= rr)
					{
						MessageBox.Show(mBox8, mMessage ,MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						break;
					}
					beta=(float)System.Math.Round(sinToGrad(h/rr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					m=(float)System.Math.Round(((a+b)/2), this.accuracySide);
					d1=(float)System.Math.Round(Math.Sqrt(a*a+rr*rr-2*a*rr*gradToCos(beta)), this.accuracySide);
					lr=(float)System.Math.Round(Math.Sqrt(rr*rr+(a-b)*(a-b)-2*rr*(a-b)*gradToCos(beta)), this.accuracySide);
					alfa=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(lr*lr)-(rr*rr))/(2*(a-b)*lr)), this.accuracyGrad);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				case 19:
					a=(float)System.Math.Round((2*m-b), this.accuracySide);
					// With a derived from m and b given, the run of d1 minus b again yields lr.
					lr=(float)System.Math.Round(Math.Sqrt(h*h+(Math.Abs(Math.Sqrt(d1*d1-h*h)-b)*Math.Abs(Math.Sqrt(d1*d1-h*h)-b))), this.accuracySide);
					alfa=(float)System.Math.Round(sinToGrad(h/lr), this.accuracyGrad);
					S=(float)System.Math.Round(((a+b)/2*h), this.accuracySide);
					d2=(float)System.Math.Round(Math.Sqrt(a*a+lr*lr-2*a*lr*gradToCos(alfa)), this.accuracySide);
					rr=(float)System.Math.Round(Math.Sqrt(lr*lr+(a-b)*(a-b)-2*lr*(a-b)*gradToCos(alfa)), this.accuracySide);
					beta=(float)System.Math.Round(cosToGrad(((a-b)*(a-b)+(rr*rr)-(lr*lr))/(2*(a-b)*rr)), this.accuracyGrad);
					P=(float)System.Math.Round((a+b+lr+rr), this.accuracySide);
					tita=(float)System.Math.Round(sinToGrad((2*S)/(d1*d2)), this.accuracyGrad);

					textBoxUpload(a, b, h, m, alfa, beta, lr, rr, tita, S, P, d1, d2);
					break;
				default:
					break;
			}
		}

		// Если кол. значений больше чем нужно
		public bool butAktivate()
		{
			// Returns what the last enoughElemnets call decided, and false before any call.
			return butAktiv;
		}

		// Вычисление диагоналей и угла между ними
		private void diagonalCal(float b, float bet1, float alf1, float rr,float lr)
		{
			// Both diagonals come from sideCos, using the parameters and not the matching fields:
			// d1 from b, lr and alf1, and d2 from rr, b and bet1. Each is written to its box
			// straight away.
			d1 = (float)System.Math.Round(sideCos(b, lr, alf1), accuracySide);
			arrElements[11].Text= d1.ToString(Globals.NFI);
			d2 = (float)System.Math.Round(sideCos(rr, b, bet1), accuracySide);
			arrElements[12].Text= d2.ToString(Globals.NFI);
			// The ratio 2·surf/(d1·d2) uses the surf field, not S. It is rounded to accuracyGrad
			// places before asin, and a ratio above 1 yields NaN.
			double calc = System.Math.Round(2*surf/(d1*d2),this.accuracyGrad);
			calc = System.Math.Asin(calc) * 180/Math.PI;
			tita = (float)calc ;
			arrElements[8].Text= tita.ToString(Globals.NFI);

		}

		/* ! 2 стороны с  углом между ними
		 variables:	b, c - side, alfa - angel  
		function counts the third side */
		public float sideCos(float b, float c, float alfa)
		{
			// Law of cosines with the angle in degrees. For example, b = 3, c = 4 and alfa = 90
			// give 5, since the cosine is only a tiny non-zero value there.
			double calcS = System.Math.Cos(alfa * Math.PI / 180);
			return (float)System.Math.Sqrt(b*b + c*c - 2*b*c*calcS);
		}

		
		public static float surface3A1S(float bet,float gam,float alf,float a)
		{
			// Triangle area from side a and the three angles, with a opposite alf:
			// a²·sin(bet)·sin(gam)/(2·sin(alf)). For example, a = 2 with all angles at 60 gives
			// about 1.732.
			return (a*a*gradToSin(bet)*gradToSin(gam)/(2*gradToSin(alf)));
		}

		public static float gradToSin(float alfa)
		{
			// Converts degrees to radians; for example, 30 becomes π/6, whose sine is 0.5.
			double Convert = (Math.PI * alfa) / 180;

			return (float)System.Math.Sin(Convert);
		}
		public static float gradToCos(float angle)
		{
			double convert  = (Math.PI * angle) / 180;

			// Exactly 90 returns 0, because Math.Cos(π/2) gives about 6e-17 instead of zero.
			if(angle != 90.0f)
				return (float)System.Math.Cos(convert);
			else
				return 0;
		}
		public static float sinToGrad(float angle)
		{
			// The input is a sine value and the output is in degrees from −90 to 90. Inputs
			// outside −1..1 give NaN.
			return (float)((Math.Asin(angle)*180)/Math.PI); 
		}

		public static float cosToGrad(double number)
		{
			// A negative input goes through acos(−x) and is subtracted from 180, so −0.5 gives 180
			// − 60 = 120, the same as acos(−0.5). An exact 0 returns 90, and NaN fails both tests
			// and also returns 90.
			if(number > 0)
			{
				return (float)((Math.Acos(number)*180)/Math.PI); 
			}
			else if(number < 0)
			{
				number = -number;
				return (float)(180.0 - (Math.Acos(number)*180)/Math.PI); 
			}
			else
				return 90;
		}

		// Загружает значения в текст бокс
		public void textBoxUpload(float a, float b, float h, float m, float alfa, float beta,
			float Lr, float Rr, float Tita, float S, float P, float D1, float D2)
		{
			// The parameters hide the fields of the same names, so the caller passes the values to
			// display. Sides round to accuracySide and the angles alfa, beta and tita to
			// accuracyGrad. Formatting with Globals.NFI matches the parsing in initElemnets, so
			// the next check reads the texts back in the same format.
			arrElements[0].Text = System.Math.Round(a, accuracySide).ToString(Globals.NFI);
			arrElements[1].Text = System.Math.Round(b, accuracySide).ToString(Globals.NFI);
			arrElements[2].Text = System.Math.Round(h, accuracySide).ToString(Globals.NFI);
			arrElements[3].Text = System.Math.Round(m, accuracySide).ToString(Globals.NFI);
			arrElements[4].Text = System.Math.Round(alfa, accuracyGrad).ToString(Globals.NFI);
			arrElements[5].Text = System.Math.Round(beta, accuracyGrad).ToString(Globals.NFI);
			arrElements[6].Text = System.Math.Round(Lr, accuracySide).ToString(Globals.NFI);
			arrElements[7].Text = System.Math.Round(Rr, accuracySide).ToString(Globals.NFI);
			arrElements[8].Text = System.Math.Round(Tita, accuracyGrad).ToString(Globals.NFI);
			arrElements[9].Text = System.Math.Round(S, accuracySide).ToString(Globals.NFI);
			arrElements[10].Text = System.Math.Round(P, accuracySide).ToString(Globals.NFI);
			arrElements[11].Text = System.Math.Round(D1, accuracySide).ToString(Globals.NFI);
			arrElements[12].Text = System.Math.Round(D2, accuracySide).ToString(Globals.NFI);
		}

		/// <summary>
		/// Load language file
		/// </summary>
		private void ChangeLanguage() 
		{
			// Each key is looked up in the "System" section for Config.currentLanguage. This runs
			// only from the constructor, so a later language change does not reach an existing
			// instance.
			mMessage		= Config.GetExternalValue("TmMessage", "System",    Config.currentLanguage);
			mBox1			= Config.GetExternalValue("TmBox1",    "System",	Config.currentLanguage);
			mBox2			= Config.GetExternalValue("TmBox2",    "System",	Config.currentLanguage);
			mBox3			= Config.GetExternalValue("TmBox3",    "System",	Config.currentLanguage);
			mBox4			= Config.GetExternalValue("TmBox4",    "System",	Config.currentLanguage);
			mBox5			= Config.GetExternalValue("TmBox5",    "System",	Config.currentLanguage);
			mBox6			= Config.GetExternalValue("TmBox6",    "System",	Config.currentLanguage);
			mBox6_1			= Config.GetExternalValue("TmBox6_1",  "System",	Config.currentLanguage);
			mBox7			= Config.GetExternalValue("TmBox7",    "System",	Config.currentLanguage);
			mBox7_1			= Config.GetExternalValue("TmBox7_1",  "System",	Config.currentLanguage);
			mBox8			= Config.GetExternalValue("TmBox8",    "System",	Config.currentLanguage);
		}



	}
}
