/*
 * Solves a triangle from whatever sides and angles are typed into six WinForms text boxes, fills
 * in the missing values and writes surface and perimeter to two labels. The constructor reads the
 * boxes through InitElemnets and loads the message texts. EnoughElemnets then re-reads the boxes,
 * picks a case number from which values are nonzero, remembers the three given boxes in arrTB and
 * can color the boxes through Validate. TriangleCalculate switches on that case number, so it must
 * run after EnoughElemnets. It checks the angles or the triangle inequality, computes with the
 * static formulas and hands everything to TextBoxWrite. Angles are in degrees, and a value of zero
 * means the value was not entered.
 */
using System;
using System.Windows.Forms;
using CalcFormula;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Drawing.Drawing2D;
using System.Resources;

namespace EldeLix{
	public class Triangle{

		#region Fields
		/// <summary>
		/// The three boxes that EnoughElemnets picked as the given values. InitElemnets allocates a
		/// fresh array on each call, and Validate matches boxes against it by reference.
		/// </summary>
		public TextBox[] arrTB;
		/// <summary>
		/// Side a lies opposite angle alfa, b opposite beta and c opposite gama, because
		/// AngleCos(a, b, c) is stored into alfa. A value of 0 stands for an empty box.
		/// </summary>
		public float a, b, c, alfa, beta, gama, surf, perim;
		private string mMessage = "Message";
		private string mBox1 = "It can not be drawn a triangle";
		private string mBox2 = "Some of the angles are bigger 180 grad: gama = ";
		private string mBox3 = "Some of the angles are bigger 180 grad: alfa = ";
		private string mBox4 = "Some of the angles are bigger 180 grad: beta = ";
		private string mBox5 = "The sum of the angles is bigger 180 grad: alfa + beta = ";
		private string mBox6 = "The sum of the angles is bigger 180 grad";
		/// <summary>
		/// Decimal places used by Math.Round: accuracyGrad for angles, accuracySide for sides,
		/// surface and perimeter.
		/// </summary>
		private int accuracyGrad = 2, accuracySide = 4;
		/// <summary>
		/// Validate paints the chosen given boxes with ready and other boxes holding a nonzero
		/// value with notReady.
		/// </summary>
		public Color ready = Color.DarkMagenta, notReady = Color.Plum;
		public bool isBlue = false, butAktiv = false;
		/// <summary>
		/// Fixed order that the rest of the class relies on: indices 0–2 are sides a, b, c and
		/// indices 3–5 are angles alfa, beta, gama. The error paths color 3–5 red.
		/// </summary>
		public TextBox[] arrElements = new TextBox[6];
		/// <summary>
		/// Case number chosen by EnoughElemnets, from 1 to 13. While it is still 0,
		/// TriangleCalculate matches no case and does nothing.
		/// </summary>
		private int sluchai = 0;
		#endregion

		#region Constructor
		public Triangle(TextBox side1, TextBox side2, TextBox side3, TextBox angle1, 
			TextBox angle2, TextBox angle3, Label surf, Label perim){
			// The boxes are stored before the message strings are loaded. Stored values come from
			// Double.Parse under the current culture.
			InitElemnets(side1, side2, side3, angle1, angle2, angle3, surf,perim);
			ChangeLanguage();
		}
		#endregion

		#region Accuracy
		/// <summary>
		/// Math.Round accepts only 0 to 15 digits, so values outside that range make the rounding
		/// calls throw.
		/// </summary>
		public int AccuracyGrad{
			get{return accuracyGrad;}
			set{accuracyGrad = value;}
		}
		public int AccuracySide{
			get{return accuracySide;}
			set{accuracySide = value;}
		}
		#endregion

		#region Fields
		/// <summary>
		/// Replaced by the labels passed to InitElemnets. TriangleCalculate and TextBoxWrite write
		/// their results into these labels.
		/// </summary>
		public Label surfaceL = new Label();
		public Label perimeterL = new Label();
		#endregion

		#region Init elements
		/// <summary>
		/// Empty text becomes 0. A parse failure is shown in a message box and skips every
		/// assignment after it, including the new arrTB.
		/// </summary>
		public void InitElemnets(TextBox side1, TextBox side2, TextBox side3, TextBox angle1,
			TextBox angle2, TextBox angle3, Label surf, Label perim)
		{
			try{
				arrElements[0] = side1; arrElements[1] = side2; arrElements[2] = side3; 
				arrElements[3] = angle1; arrElements[4] = angle2; arrElements[5] = angle3; 
				surfaceL = surf; perimeterL = perim;
				// Parsed as double, then narrowed to float, so very precise input loses digits.
				if (side1.Text != string.Empty) this.a = (float) Double.Parse(side1.Text); else this.a = 0f;
				if (side2.Text != string.Empty) this.b = (float) Double.Parse(side2.Text); else this.b = 0f;
				if (side3.Text != string.Empty) this.c = (float) Double.Parse(side3.Text); else this.c = 0f;
				if (angle1.Text != string.Empty) this.alfa = (float) Double.Parse(angle1.Text); else this.alfa = 0f;
				if (angle2.Text != string.Empty) this.beta = (float) Double.Parse(angle2.Text); else this.beta = 0f;
				if (angle3.Text != string.Empty) this.gama = (float) Double.Parse(angle3.Text); else this.gama = 0f;
				this.arrTB = new TextBox[3];
			}
			catch(Exception e){MessageBox.Show(e.Message);}
		}
		#endregion

		#region Calculations
		/// <summary>
		/// Tries the combinations in a fixed priority, and the first match wins: three sides, then
		/// side-angle-side with each included angle, then two angles plus any one side. For
		/// example, a=3, b=4, c=0, gama=90 gives case 2. Three nonzero sides always give case 1,
		/// whatever angles are typed.
		/// </summary>
		public void EnoughElemnets(TextBox side1, TextBox side2, TextBox side3, 
			TextBox angle1, TextBox angle2, TextBox angle3, Label surf, Label perim, bool bOkFlag){

		
			bool bEnough = false;
			InitElemnets(side1, side2, side3, angle1, angle2, angle3, surf, perim);
			for (int i = 0; i < this.arrTB.Length; i++) this.arrTB[i] = null;
			//SSS
			if ((a != 0) && (b != 0) && (c != 0)){
				sluchai = 1;
				bEnough = true;
				this.arrTB[0] = side1; this.arrTB[1] = side2; this.arrTB[2] = side3;
				butAktiv = true;
			}
				//SAS
			else if ((a != 0) && (b != 0) && (gama != 0)){
				sluchai = 2;
				bEnough = true;
				this.arrTB[0] = side1; this.arrTB[1] = side2; this.arrTB[2] = angle3; 
				butAktiv = true;
			}
				//two SAS
			else if ((b != 0) && (c != 0) && (alfa != 0)){
				sluchai = 3;
				bEnough = true;
				butAktiv = true;
				this.arrTB[0] = side3; this.arrTB[1] = side2; this.arrTB[2] = angle1;
			}
			else if ((c != 0) && (a != 0) && (beta != 0)){  
				sluchai = 4;
				bEnough = true;
				butAktiv = true;
				this.arrTB[0] = side3; this.arrTB[1] = side1; this.arrTB[2] = angle2;
			}
			else{
				//alfa beta
				if (alfa != 0 && beta != 0 && (a != 0 || b != 0 || c != 0)){
					// The third angle is derived and overwrites any typed value. For example,
					// alfa=50 and beta=60 give gama=70. A pair summing past 180 makes the result
					// negative, which TriangleCalculate later rejects.
					gama = 180f - (alfa + beta);
					if (a != 0 || b != 0 || c != 0){
						bEnough = true; butAktiv = true;
					//AAS
						if (a != 0){
							this.arrTB[0] = side1;
							sluchai = 5;
						}
						else if (b != 0){
							this.arrTB[0] = side2; 
							sluchai = 6;
						}
						else if (c != 0){
							this.arrTB[0] = side3; 
							sluchai = 7;
						}
						this.arrTB[1] = angle1; this.arrTB[2] = angle2; 
					}
				}

				//beta gama
				else if (beta != 0 && gama != 0 && (a != 0 || b != 0 || c != 0)){
					alfa = 180f - (gama + beta);
					if (a != 0 || b != 0 || c != 0){
						bEnough = true; butAktiv = true;
						//AAS
						if (a != 0){
							this.arrTB[0] = side1;
							sluchai = 8;
						}
						else if (b != 0){
							this.arrTB[0] = side2; 
							sluchai = 9;
						}
						else if (c != 0){
							this.arrTB[0] = side3; 
							sluchai = 10;
						}
						this.arrTB[1] = angle3; this.arrTB[2] = angle2; 
					}
				}
				//gama alfa
				else if (gama != 0 && alfa != 0 && (a != 0 || b != 0 || c != 0)){
					beta = 180f - (gama + alfa);
					if (a != 0 || b != 0 || c != 0){
						bEnough = true; butAktiv = true;
					//AAS
						if (a != 0){
							this.arrTB[0] = side1;
							sluchai = 11;
						}
						else if (b != 0){
							this.arrTB[0] = side2; 
							sluchai = 12;
						}
						else if (c != 0){
							this.arrTB[0] = side3; 
							sluchai = 13;
						}
						this.arrTB[1] = angle3; this.arrTB[2] = angle1; 
					}
				}

				else{
					// With too few values, ButAktivate reports false and, when validation runs,
					// Validate receives false.
					bEnough = false; butAktiv = false;
				}
			}
			// Coloring happens only when the caller asks for it. Whether enough values were found
			// becomes Validate's flag.
			if(bOkFlag) Validate(bEnough);
		}
		#endregion

		#region Validation
		/// <summary>
		/// For each box, it first picks a color from its content: black if the box is empty or
		/// zero, notReady otherwise. A box found in arrTB is then repainted ready. When the flag is
		/// false, every comparison that misses arrTB paints the box black. A parse failure shows
		/// its message and leaves the later boxes unchanged.
		/// </summary>
		public void Validate(bool isBlue){
			try{
				foreach (TextBox tb in arrElements){
					if (tb.Text == string.Empty) tb.BackColor = Color.Black;
					else if (Double.Parse(tb.Text) != 0) tb.BackColor = notReady;
					else tb.BackColor = Color.Black;
					for (int i = 0; i < this.arrTB.Length; i++)
						if (tb == this.arrTB[i]){
							tb.BackColor = ready; 
							break;
						}
						else if (isBlue == false) tb.BackColor = Color.Black;
				}
			}
			catch(Exception e){MessageBox.Show(e.Message);}
		}
		#endregion

		#region Calculations
		/// <summary>
		/// Half the product of two sides times the sine of the angle between them. For example, 3,
		/// 4 and 90° give 6.
		/// </summary>
		public static float Surface2S1A(float b, float a, float gama){
			return a*b*GradToSin(gama)/2;
		}
		/// <summary>
		/// Heron's formula with semi-perimeter p. For example, 3, 4, 5 gives p=6 and
		/// sqrt(6·3·2·1)=6. Sides that break the triangle inequality make the product negative and
		/// the result NaN, which is why case 1 checks first.
		/// </summary>
		public static float Surface3S(float a, float b, float c){
			double p = (a + b + c)/2;
			return (float) Math.Sqrt(p*(p-a)*(p-b)*(p-c));
		}
		/// <summary>
		/// Area from one side and all three angles: a²·sin(bet)·sin(gam)/(2·sin(alf)), where alf
		/// must be the angle opposite a. For example, a=3, alf≈36.87, bet≈53.13, gam=90 gives
		/// 9·0.8·1/1.2=6.
		/// </summary>
		public static float Surface3A1S(float bet, float gam, float alf, float a){
			return a*a*GradToSin(bet)*GradToSin(gam)/(2*GradToSin(alf));
		}
		/// <summary>
		/// Converts degrees to radians before Math.Sin. For example, 30 gives 0.5.
		/// </summary>
		public static float GradToSin(float alfa){
			double al = (Math.PI * alfa) / 180;
			return (float) Math.Sin(al);
		}
		public static float Perimeter(float a, float b, float c){
			return a + b + c;
		}
		/// <summary>
		/// Law of cosines, returning in degrees the angle opposite the first argument. For example,
		/// (5, 3, 4) gives cos=(9+16−25)/24=0, so 90. A cosine outside −1..1 makes Math.Acos return
		/// NaN.
		/// </summary>
		public static float AngleCos(float a, float b, float c){
			double cos = (double)(b * b + c * c - a * a)/(2 * b * c);
			return (float) (Math.Acos(cos) * 180 / Math.PI);
		}
		/// <summary>
		/// Law of cosines for the side opposite the included angle. For example, 3, 4 and 90° give
		/// 5.
		/// </summary>
		public static float SideCos(float b, float c, float alfa){
			double alfaInRad = alfa * (Math.PI / 180);
			double a2 = b*b + c*c - 2f * b * c * Math.Cos(alfaInRad);
			return (float) Math.Sqrt(a2);
		}
		/// <summary>
		/// Inverts S = ½·side·x·sin(angleS), so angleS must be the angle between side and the
		/// returned side. For example, S=6, side=3, angle=90 gives 4.
		/// </summary>
		public static float SideSurf(float S, float side, float angleS)
		{
			float angle = GradToSin(angleS);
			return 2 * S / (side * angle);
		}
		public bool ButAktivate()
		{
			// Reflects the most recent EnoughElemnets call.
			return butAktiv;
			}
		/// <summary>
		/// Each case first checks its input. On failure it turns the offending angle boxes red and
		/// shows a localized message, and nothing is written back. Otherwise it fills the unknown
		/// values and calls TextBoxWrite.
		/// </summary>
		public void TriangleCalculate(){
			switch (this.sluchai){
				case 1:
					// Equality also rejects, so a flat triangle such as 1, 2, 3 (1+2<=3) is
					// refused.
					if ((a + b <= c) || (b + c <= a) || (a + c <= b))
						MessageBox.Show(this.mBox1, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
					else{
						surf = (float) Math.Round(Triangle.Surface3S(a, b, c),accuracySide);
						// These label texts are overwritten by TextBoxWrite with the "S = " and "P
						// = " prefixes.
						surfaceL.Text = "Surface = " + surf.ToString();
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						perimeterL.Text = "Perimeter = " + perim.ToString();
						alfa = (float) Math.Round(Triangle.AngleCos(a, b, c),accuracyGrad);
						// beta and gama stay unrounded here, and TextBoxWrite rounds them for
						// display.
						beta = Triangle.AngleCos(b, c, a);
						gama = Triangle.AngleCos(c, a, b);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
					}
					break;
				case 2:
					// The included angle must be under 180 or no triangle exists.
					if (gama >= 180){
						this.arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox2 + gama.ToString(), this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface2S1A(a, b, gama);
						// c is rounded before the two angles are derived from it, so the angles
						// reflect the rounded side.
						c = (float) Math.Round(Triangle.SideCos(a, b, gama),accuracySide);
						alfa = (float) Math.Round(Triangle.AngleCos(a, b, c),accuracyGrad);
						beta = (float) Math.Round(Triangle.AngleCos(b, c, a),accuracyGrad);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 3 :
					if (alfa >= 180)
					{
						this.arrElements[3].BackColor = Color.Red;
						MessageBox.Show(this.mBox3 + alfa.ToString(), this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface2S1A(b, c, alfa);
						a = (float) Math.Round(Triangle.SideCos(b, c, alfa),accuracySide);
						beta = (float) Math.Round(Triangle.AngleCos(b, c, a),accuracyGrad);
						gama = (float) Math.Round(Triangle.AngleCos(c, a, b),accuracyGrad);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 4:
					if (beta >= 180)
					{
					this.arrElements[4].BackColor = Color.Red;
					MessageBox.Show(this.mBox4 + beta.ToString(), this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else{
						surf = Surface2S1A(c, a, beta);
						b = (float) Math.Round(Triangle.SideCos(c, a, beta),accuracySide);
						alfa = (float) Math.Round(Triangle.AngleCos(a, b, c),accuracyGrad);
						gama = (float) Math.Round(Triangle.AngleCos(c, a, b),accuracyGrad);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 5:
					// alfa+beta of 180 or more would leave gama at zero or below. Rounding to 2
					// places absorbs float noise, so 100+80 is rejected.
					if ((float) Math.Round(alfa+beta, 2) >= 180){
						this.arrElements[4].BackColor = Color.Red;
						this.arrElements[3].BackColor = Color.Red;
						MessageBox.Show(this.mBox5 + ((double)(alfa+beta)).ToString() , this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface3A1S(beta, gama, alfa, a);
						// gama is the angle between a and b and beta the one between a and c, as
						// SideSurf requires.
						b = (float) Math.Round(SideSurf(surf, a, gama),accuracySide);
						c = (float) Math.Round(SideSurf(surf, a, beta),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 6:
					// The derived angle makes the sum about 180, so the ≤0 tests catch an
					// oversized typed pair. For example, alfa=120 and gama=70 give beta=−10. Only
					// boxes with text are colored red.
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 ||  alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox6, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						// The known side b goes last and its opposite angle beta third, matching
						// Surface3A1S's layout.
						surf = Surface3A1S(alfa, gama, beta, b);
						a = (float) Math.Round(Triangle.SideSurf(surf, b, gama),accuracySide);
						c = (float) Math.Round(SideSurf(surf, b, alfa),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
					}
					break;
				case 7:
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 || alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox6, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						// The given side c pairs with its opposite angle gama. Cases 10 and 13
						// repeat this formula, just as 8 and 11 repeat case 5 and 9 and 12 repeat
						// case 6.
						surf = Surface3A1S(alfa, beta, gama, c);
						// alfa lies between c and b, and beta lies between c and a.
						b = (float) Math.Round(Triangle.SideSurf(surf, c, alfa),accuracySide);
						a = (float) Math.Round(Triangle.SideSurf(surf, c, beta),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 8:
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 || alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox6, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface3A1S(beta, gama, alfa, a);
						b = (float) Math.Round(Triangle.SideSurf(surf, a, gama),accuracySide);
						c = (float) Math.Round(Triangle.SideSurf(surf, a, beta),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 9:
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 || alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(mBox6, mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface3A1S(alfa, gama, beta, b);
						a = (float) Math.Round(Triangle.SideSurf(surf, b, gama),accuracySide);
						c = (float) Math.Round(Triangle.SideSurf(surf, b, alfa),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 10:
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 || alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox6, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface3A1S(alfa, beta, gama, c);
						b = (float) Math.Round(Triangle.SideSurf(surf, c, alfa),accuracySide);
						a = (float) Math.Round(Triangle.SideSurf(surf, c, beta),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 11:
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 || alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox6, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface3A1S(beta, gama, alfa, a);
						b = (float) Math.Round(Triangle.SideSurf(surf, a, gama),accuracySide);
						c = (float) Math.Round(Triangle.SideSurf(surf, a, beta),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 12:
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 || alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox6, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface3A1S(alfa, gama, beta, b);
						a = (float) Math.Round(Triangle.SideSurf(surf, b, gama),accuracySide);
						c = (float) Math.Round(Triangle.SideSurf(surf, b, alfa),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
				case 13 :
					if ((float) Math.Round(alfa+beta+gama, 2) > 180 || alfa <= 0 || beta <= 0 || gama <= 0){
						if (arrElements[3].Text != string.Empty) arrElements[3].BackColor = Color.Red;
						if (arrElements[4].Text != string.Empty) arrElements[4].BackColor = Color.Red;
						if (arrElements[5].Text != string.Empty) arrElements[5].BackColor = Color.Red;
						MessageBox.Show(this.mBox6, this.mMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					else{
						surf = Surface3A1S(alfa, beta, gama, c);
						b = (float) Math.Round(Triangle.SideSurf(surf, c, alfa),accuracySide);
						a = (float) Math.Round(Triangle.SideSurf(surf, c, beta),accuracySide);
						perim = (float) Math.Round(Triangle.Perimeter(a, b, c),accuracySide);
						TextBoxWrite(surf, perim, a, b, c, alfa, beta, gama);
						}
					break;
			}
		}
		/// <summary>
		/// Overwrites all six boxes and both labels. Sides, surface and perimeter use accuracySide,
		/// angles use accuracyGrad. ToString follows the current culture, matching how InitElemnets
		/// parses the boxes back.
		/// </summary>
		public void TextBoxWrite(float surf, float perim,
			float a, float b, float c ,float alfa, float beta, float gama){
			surfaceL.Text = "S = " + Math.Round(surf, accuracySide).ToString();
			perimeterL.Text = "P = " + Math.Round(perim,accuracySide).ToString();
			arrElements[0].Text = Math.Round(a, accuracySide).ToString();
			arrElements[1].Text = Math.Round(b, accuracySide).ToString();
			arrElements[2].Text = Math.Round(c, accuracySide).ToString();
			arrElements[3].Text = Math.Round(alfa, accuracyGrad).ToString();
			arrElements[4].Text = Math.Round(beta, accuracyGrad).ToString();
			arrElements[5].Text = Math.Round(gama, accuracyGrad).ToString();
			}
		#endregion

		#region Language
		/// <summary>
		/// Replaces the English default messages with the strings that GetFromStringTable returns
		/// for keys made of "GY-2-" plus each field name.
		/// </summary>
		private void ChangeLanguage(){
			string lab = "GY-2-" ;
			string Prog_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location );
			// Goes one folder above the assembly's own folder. If the assembly sits in X\bin, the
			// table path becomes X\Languages\.
			Prog_path = Path.GetDirectoryName(Prog_path);
			Languages languages = new Languages (Prog_path + "\\Languages\\");
			mMessage = languages.GetFromStringTable(lab+"mMessage");
			mBox1 = languages.GetFromStringTable(lab+"mBox1");
			mBox2 = languages.GetFromStringTable(lab+"mBox2");
			mBox3 = languages.GetFromStringTable(lab+"mBox3");
			mBox4 = languages.GetFromStringTable(lab+"mBox4");
			mBox5 = languages.GetFromStringTable(lab+"mBox5");
			mBox6 = languages.GetFromStringTable(lab+"mBox6");

		}
		#endregion
	}
}
